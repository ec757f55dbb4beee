using System;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Device;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View;
using Xunit;

namespace WirelessManager.Tests
{
    /// <summary>
    /// A PresenterCore with the real ViewCore on a card stand-in that is started and unlocked as
    /// PresenterCore.Start would start it (without its main and tray windows).
    /// </summary>
    public class PresentedCard : IDisposable
    {
        public readonly CardCore Card;
        public readonly PresenterCore Core;

        public PresentedCard()
        {
            Card = new CardCore(new DeviceGcxx(), new Ras(), new GpsDevice());
            Core = new PresenterCore(Card, new ViewCore(), false);
            Card.SetUcs2State(true);
            Card.SetConnectionType(true);
            Card.Start();
            CardCoreTests.Until(() => Card.Hardware.Lock.IsValid && Card.Hardware.Lock.Lock == LockType.Sim, 30);
            Card.Hardware.Unlock("1234");
            CardCoreTests.Until(() => Card.Hardware.Lock.Lock == LockType.Ready, 30);
        }

        public void Dispose()
        {
            Card.Stop();
        }
    }

    /// <summary>
    /// The secondary views as the presenters open them through ViewCore, driven through their
    /// controls. The card answers from other threads through Invoke, so waits pump messages.
    /// </summary>
    public class ViewTests : IClassFixture<PresentedCard>
    {
        private const string OwnNumber = "+4740001234";
        private readonly PresenterCore myCore;

        public ViewTests(PresentedCard presented)
        {
            myCore = presented.Core;
        }

        private static void Pump(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        [Fact]
        public void TerminalSendsTypedCommandAndShowsTheAnswer()
        {
            Form view = (Form)myCore.StartTerminalPresenter();
            try
            {
                TextBox command = Find<TextBox>(view, "textBoxCommand");
                Button send = Find<Button>(view, "buttonSend");
                TextBox response = Find<TextBox>(view, "txtResponse");

                // Without "show all" the box shows only the reply to the command sent.
                Find<CheckBox>(view, "checkBoxShowAll").Checked = false;
                Assert.False(send.Enabled);
                command.Text = "AT+CGMI";
                Assert.True(send.Enabled);
                send.PerformClick();

                Assert.Equal(string.Empty, command.Text);
                Pump(() => response.Text.Contains("Ericsson"), 30);
            }
            finally
            {
                view.Close();
            }
            Assert.Null(myCore.TermPresenter.View);
        }

        [Fact]
        public void MessageWrittenToTheOwnNumberArrivesAndShowsInTheReadView()
        {
            string text = "Views " + DateTime.Now.Ticks;
            Form write = (Form)myCore.StartWriteMessagePresenter(new PhonebookCacheCollection());
            Find<TextBox>(write, "textBoxAddress").Text = OwnNumber;
            Button send = Find<Button>(write, "buttonSend");
            Assert.False(send.Enabled);
            Find<TextBox>(write, "textBoxBody").Text = text;
            Assert.NotEqual(string.Empty, Find<Label>(write, "labelCharacters").Text);
            Assert.True(send.Enabled);
            send.PerformClick();
            Assert.True(write.IsDisposed);

            TextMessage received = null;
            Pump(() => (received = Received(text)) != null, 60);

            ReadMessagePresenter read = new ReadMessagePresenter(myCore, received, MessageFolder.SimInbox);
            read.Start();
            Form view = (Form)read.View;
            try
            {
                Assert.Equal(text, Find<TextBox>(view, "textBoxBody").Text);
                Assert.EndsWith(OwnNumber.TrimStart('+'), Find<TextBox>(view, "textBoxAddress").Text);
            }
            finally
            {
                view.Close();
            }
            Assert.Null(read.View);
        }

        private TextMessage Received(string text)
        {
            foreach (MessageFolder folder in new MessageFolder[] { MessageFolder.SimInbox, MessageFolder.Received })
            {
                for (int i = 0; i < myCore.MessageCenter.ListCount(folder); i++)
                {
                    TextMessage message = myCore.MessageCenter.GetMessage(folder, i);
                    if (message.Text == text)
                    {
                        return message;
                    }
                }
            }
            return null;
        }

        [Fact]
        public void SettingsTreeHostsTheRatPageAndItsOkStoresTheChoice()
        {
            Form view = (Form)myCore.StartSettingsPresenter();
            try
            {
                TreeView tree = Find<TreeView>(view, "treeViewSettings");
                Panel host = Find<Panel>(view, "panelPage");
                StatusStrip strip = Find<StatusStrip>(view, "statusStripSettings");
                Assert.IsType<ToolStripStatusLabel>(strip.Items[0]);
                Assert.IsType<ToolStripProgressBar>(strip.Items[1]);

                // The first node opens on start; choosing another replaces the hosted page.
                Pump(() => host.Controls.Count == 1, 10);
                Assert.Equal("Profiles", tree.SelectedNode.Name);
                tree.SelectedNode = tree.Nodes["RAT"];
                Pump(() => host.Controls.Count == 1 && host.Controls[0] is SettingsRatView, 10);
                SettingsRatView page = (SettingsRatView)host.Controls[0];
                Assert.False(page.TopLevel);
                Assert.Same(strip, ((ISettingsSubView)page).SettingsViewStatusStrip);

                ComboBox rat = Find<ComboBox>(page, "comboBoxSelectAccessTechnologies");
                Assert.Equal(3, rat.Items.Count);
                rat.SelectedItem = Gardetix.TeldaLor.Pcsw.Card.Resources.MiscStrings.RatType_GprsEdgeOnly;
                Find<Button>(page, "buttonOk").PerformClick();

                Assert.True(view.IsDisposed);
                Assert.True(page.IsDisposed);
                Assert.Equal(CardInterface.CFUN_GPRS_2G_ONLY, myCore.UserSettings.GetRAT(myCore.CardCore.Subscriber.Sim.SimTechnology));
                Pump(() => myCore.CardCore.LastCfunSent == CardInterface.CFUN_GPRS_2G_ONLY, 30);
            }
            finally
            {
                if (!view.IsDisposed)
                {
                    view.Close();
                }
            }
        }
    }
}
