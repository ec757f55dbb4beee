/*
 * Drives the settings window through its real controls on the started program that the xUnit class
 * fixture shares across all tests in this class. Each test asks Page for a tree node: Page opens
 * the settings window when none is open and otherwise reuses it, then waits until that node's page
 * is hosted. The test then sets controls, presses buttons through PerformClick and checks
 * UserSettings or the card's data. Work the card does in the background is awaited with
 * PresenterTests.Pump on a condition. Modal boxes, which block PerformClick, are answered by
 * WinForms timers that tick inside the modal loop. Operator, radio and lock state carry over
 * between tests, so the tests that change them set them back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View;
using Xunit;

namespace WirelessManager.Tests
{
    /// <summary>
    /// The settings pages as PresenterCore opens them in SettingsView, on the started program
    /// (StartedProgram: SIM unlocked, radio on), driven through their controls.
    /// </summary>
    public class SettingsJobTests : IClassFixture<StartedProgram>
    {
        /// <summary>
        /// Set from the fixture. xUnit builds a new instance of this class for each test but passes
        /// every instance the same StartedProgram.
        /// </summary>
        private readonly PresenterCore myCore;
        private readonly CardCore myCard;
        /// <summary>
        /// The open settings window. It is null at the start of each test, because each test gets a
        /// new instance. Tests close it themselves, so Page also checks IsDisposed.
        /// </summary>
        private Form mySettings;

        public SettingsJobTests(StartedProgram program)
        {
            myCore = program.Core;
            myCard = program.Card;
        }

        /// <summary>
        /// Searches every nested child under root and takes the first match. An unknown name throws
        /// at [0], and a control of another type throws at the cast.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Opens the settings window (if not open) on the page of the given tree node.
        /// </summary>
        private Form Page(string node)
        {
            // A Form that was closed by OK or Close is disposed and cannot be shown again, so a
            // new window is started.
            if (mySettings == null || mySettings.IsDisposed)
            {
                mySettings = (Form)myCore.StartSettingsPresenter();
            }
            Panel host = Find<Panel>(mySettings, "panelPage");
            // Remembers the page that is hosted now, so the wait below can tell when the new
            // selection has replaced it.
            Control old = host.Controls.Count > 0 ? host.Controls[0] : null;
            TreeView tree = Find<TreeView>(mySettings, "treeViewSettings");
            // Waits until the tree has its first selection. The assignment below is then a real
            // change, and the first page has already been placed in the host.
            PresenterTests.Pump(() => tree.SelectedNode != null);
            tree.SelectedNode = tree.Nodes[node];
            // Waits for exactly one hosted page that is not the old one. When the wanted node is
            // the first node, its page may already be shown, so the same control is accepted;
            // without that case the wait would never end.
            PresenterTests.Pump(() => host.Controls.Count == 1 && (host.Controls[0] != old || tree.Nodes[node] == tree.Nodes[0]));
            // Each page is a Form placed inside the panel, so the result can be searched with Find
            // and cast to its view type.
            return (Form)host.Controls[0];
        }

        private static void Click(Form page, string button)
        {
            Button b = Find<Button>(page, button);
            // PerformClick does nothing on a disabled button, so this assert turns a click that
            // would be lost into a failure that names the button.
            Assert.True(b.Enabled, button + " disabled");
            b.PerformClick();
        }

        [Fact]
        public void NewUserProfileBecomesTheActiveProfile()
        {
            SettingsProfileView page = (SettingsProfileView)Page("Profiles");
            Assert.True(page.CheckBoxAutoConfigure.Checked);
            page.ClickCheckBoxLetWirelessManagerChoose();
            Click(page, "buttonNew");
            page.TextBoxName.Text = "Mine";
            page.TextBoxApn.Text = "my.apn";
            // OK saves the profile and closes the window. The checks below need the new profile to
            // be active and also first in the stored profile list.
            page.ButtonOk.PerformClick();

            Assert.True(mySettings.IsDisposed);
            Assert.Equal("Mine", myCore.ConnectionProfileManager.ActiveProfile.Name);
            Assert.Equal("my.apn", myCore.ConnectionProfileManager.ActiveProfile.Apn);
            Assert.Equal("Mine", myCore.UserSettings.GetProfile(0).Name);
        }

        [Fact]
        public void PreferencesAndMessageSettingsAreStoredOnOk()
        {
            Form page = Page("Preferences");
            Find<CheckBox>(page, "checkBoxHideToTray").Checked = true;
            Find<CheckBox>(page, "checkBoxConfirmExit").Checked = true;
            // OK copies the two check boxes into UserSettings during the click, so the asserts
            // need no wait.
            Click(page, "buttonOk");
            Assert.True(myCore.UserSettings.HideToTray);
            Assert.True(myCore.UserSettings.ConfirmExit);

            // Only read messages move: the SIM's unread welcome stays. Once it is read, the
            // new-message number (unread SIM messages) is hidden, though Received holds an unread one.
            page = Page("Messages");
            // Waits until the SIM's unread welcome message is counted, so the count of 1 is known
            // before the move.
            PresenterTests.Pump(() => myCore.MessageCenter.GetSimInboxUnreadSimMessageCount() == 1);
            // An unread message added to Received is not counted by
            // GetSimInboxUnreadSimMessageCount. Later it shows that NewMessage follows unread SIM
            // messages only.
            myCore.MessageCenter.AddMessage(MessageFolder.Received, new TextMessage("+4790000200", "unread") { Opened = false });
            Find<CheckBox>(page, "checkBoxMoveInbox").Checked = true;
            Click(page, "buttonOk");
            Assert.True(myCore.UserSettings.MoveFromInbox);
            // The count is still 1, so the unread SIM message was not moved.
            Assert.Equal(1, myCore.MessageCenter.GetSimInboxUnreadSimMessageCount());
            Form messages = (Form)myCore.StartMessagesPresenter();
            myCore.MessagesPresenter.ClickTreeNode("NodeInbox");
            // Selects every inbox row and opens them, which marks them read. The view the open
            // returns and the messages window are both closed before the count is checked.
            myCore.MessagesPresenter.SelectRows(Find<DataGridView>(messages, "dataGridViewMessages").Rows.Cast<DataGridViewRow>().ToList());
            ((Form)myCore.MessagesPresenter.ClickButtonOpen()).Close();
            messages.Close();
            Assert.Equal(0, myCore.MessageCenter.GetSimInboxUnreadSimMessageCount());
            // Received still holds the unread message added above, yet NewMessage is false.
            Assert.False(myCore.MainPresenter.NewMessage);
        }

        [Fact]
        public void ScanSetsAManualOperatorAndAutomaticReturns()
        {
            // Unchecking Auto allows manual selection, and Retrieve starts an operator scan on the
            // card.
            Form page = Page("CurrentNetworks");
            Find<CheckBox>(page, "checkBoxAuto").Checked = false;
            Click(page, "buttonRetrieve");
            ListBox list = Find<ListBox>(page, "listBoxNetworks");
            // Waits until the scan has listed more than one operator and the set button has become
            // enabled.
            PresenterTests.Pump(() => list.Items.Count > 1 && Find<Button>(page, "buttonSetOperator").Enabled);
            // Chooses the entry by its display text, not by its position, because the order
            // depends on the scan.
            list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains("Lor Net"));
            Click(page, "buttonSetOperator");
            // Registration on the chosen operator happens in the background. It is done when the
            // card's service data reports the long name "Lor Net".
            PresenterTests.Pump(() => myCard.Network.Service.LongOperatorName == "Lor Net");
            Click(page, "buttonApply");
            // Apply stores the unchecked Auto box as false.
            Assert.False(myCore.UserSettings.AutoCheckedOperator);

            // On the next visit, automatic with OK hands the choice back to the network.
            page = Page("Preferences");
            // Visiting Preferences first makes the tree selection change, so CurrentNetworks is
            // built again from what was stored.
            page = Page("CurrentNetworks");
            Find<CheckBox>(page, "checkBoxAuto").Checked = true;
            Click(page, "buttonOk");
            // OK with Auto checked sends the card back to the network's own choice. The wait ends
            // when the home operator "Telda Mobile" is registered again, the state that later
            // tests expect.
            PresenterTests.Pump(() => myCard.Network.Service.LongOperatorName == "Telda Mobile");
            Assert.True(myCore.UserSettings.AutoCheckedOperator);
        }

        [Fact]
        public void PreferredListTakesAnOperatorFromTheAddDialogLosesOneAndIsWrittenToTheSim()
        {
            // In the preferred-network grid, rows map to entries of the card's
            // PreferredNetworkCache.
            Form page = Page("PreferredNetworks");
            DataGridView grid = Find<DataGridView>(page, "dataGridViewNetworks");
            PreferredNetworkData data = myCard.Network.PreferredNetData;
            // Waits until the SIM's preferred list has been read and is shown as one row; the
            // expected list below starts from that single entry.
            PresenterTests.Pump(() => data.PreferredNetworkState == PrefNetState.Ready && grid.Rows.Count == 1);

            // The add dialog is modal: a timer picks the third operator of the list and presses OK.
            Timer pick = new Timer { Interval = 100 };
            // Click on Add blocks in the modal dialog, so this handler runs inside the dialog's
            // message loop. It stops the timer before it clicks, so it acts only once.
            pick.Tick += (s, e) =>
            {
                // Only a visible dialog is taken, so a hidden instance still listed in OpenForms
                // is passed over.
                Form add = Application.OpenForms.OfType<SettingsPreferredAddView>().FirstOrDefault(f => f.Visible);
                if (add != null)
                {
                    pick.Stop();
                    DataGridView copn = Find<DataGridView>(add, "dataGridViewCOPN");
                    copn.ClearSelection();
                    // Selects row index 2, the third operator in the dialog's list; its PLMN is
                    // the one appended below.
                    copn.Rows[2].Selected = true;
                    Find<Button>(add, "buttonOK").PerformClick();
                }
            };
            pick.Start();
            Click(page, "buttonAdd");
            // Click returns only after the dialog has closed, so the timer can be disposed here.
            pick.Dispose();
            // The original entry "00102" is followed by the added "00103", in that order.
            Assert.Equal(new[] { "00102", "00103" }, data.PreferredNetworkCache.Select(n => n.Plmn));

            // Removing the first row rebinds the shortened list.
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            // OnCellContentClick is protected, so it is called through reflection. This raises
            // CellContentClick for column 0 of row 0, as a user's click on that cell would.
            typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
            Click(page, "buttonRemove");
            // Remove takes out the first row, and the grid is bound again to the one entry that is
            // left.
            Assert.Equal(1, grid.Rows.Count);
            Click(page, "buttonApply");
            // Apply writes the list to the SIM, and the state returns to Ready when the write is
            // done.
            PresenterTests.Pump(() => data.PreferredNetworkState == PrefNetState.Ready);
            mySettings.Close();

            // Read back from the SIM.
            myCard.Network.PopulatePrefNetCache();
            PresenterTests.Pump(() => data.PreferredNetworkState == PrefNetState.DoneReadPrefNet);
            Assert.Equal("Fjord Tel", data.PreferredNetworkCache.Single().AlphaName);
        }

        [Fact]
        public void RatPageOkStoresTheChoiceAndSendsItToTheCard()
        {
            Form page = Page("RAT");
            ComboBox rat = Find<ComboBox>(page, "comboBoxSelectAccessTechnologies");
            // The combo box holds three access technologies as resource strings, so the choice is
            // made with the same string.
            Assert.Equal(3, rat.Items.Count);
            rat.SelectedItem = Gardetix.TeldaLor.Pcsw.Card.Resources.MiscStrings.RatType_GprsEdgeOnly;
            Click(page, "buttonOk");

            Assert.True(mySettings.IsDisposed);
            // The stored RAT is keyed by the SIM's technology and holds the CardInterface CFUN
            // value for GPRS/EDGE only.
            Assert.Equal(CardInterface.CFUN_GPRS_2G_ONLY, myCore.UserSettings.GetRAT(myCard.Subscriber.Sim.SimTechnology));
            // The card registers again in the new mode, and the main window leaves "Searching".
            Label status = Find<Label>(Application.OpenForms.OfType<MainView>().Last(), "labelStatus");
            // Waits until the card has received that CFUN value and has service again, and until
            // the main window's status label no longer shows the searching text.
            PresenterTests.Pump(() => myCard.LastCfunSent == CardInterface.CFUN_GPRS_2G_ONLY && myCard.Network.Service.HasService
                && status.Text != Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Main_Message_Searching);
        }

        [Fact]
        public void SimPinLockIsSwitchedOffAndOnWithThePinShownInsideItsGroup()
        {
            FacilityLockData locks = myCard.Hardware.FacilityLockData;
            // Waits until the card has read its facility locks with the SIM lock on; the loop
            // below switches the lock from this state.
            PresenterTests.Pump(() => locks.ClckRead && locks.IsActiveSC);
            Form page = Page("Locks");
            // An OK whose PIN is too short sends nothing (its error box is closed); the page,
            // closed and opened again, stays open when the card next reads the locks.
            Find<RadioButton>(page, "radioButtonSimOff").Checked = true;
            // A two-digit PIN is shorter than the page accepts, so OK opens an error box and sends
            // nothing.
            Find<MaskedTextBox>(page, "textCurrentPin").Text = "12";
            Timer closer = new Timer { Interval = 100 };
            // On each tick, closes every modal form that is open, so the error box cannot block
            // Click. It keeps closing until it is stopped after the click.
            closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
            closer.Start();
            Click(page, "buttonOk");
            closer.Stop();
            mySettings.Close();
            // The window was closed above, so the Locks page is built again.
            page = Page("Locks");
            bool told = false;
            EventHandler heard = (sender, e) => told = true;
            locks.Subscribe(heard);
            // Notify(true) raises the locks event as a fresh read by the card would. The handler
            // subscribed above shows when the event has gone round.
            locks.Notify(true);
            PresenterTests.Pump(() => told);
            locks.Unsubscribe(heard);
            // The page reopened above must not close itself on that event.
            Assert.False(mySettings.IsDisposed);
            // Switches the lock off and then on again, so the SIM ends as it started for later
            // tests.
            foreach (string choice in new[] { "radioButtonSimOff", "radioButtonSimOn" })
            {
                Find<RadioButton>(page, choice).Checked = true;
                MaskedTextBox pin = Find<MaskedTextBox>(page, "textCurrentPin");
                Assert.True(pin.Visible);
                // The box lies within its group, which was widened at the font's scale.
                Assert.True(pin.Right <= pin.Parent.ClientSize.Width);
                pin.Text = "1234";
                bool wanted = choice == "radioButtonSimOn";
                Click(page, "buttonApply");
                // Each Apply goes to the card in the background, and the wait ends when the card
                // reports the lock state just chosen.
                PresenterTests.Pump(() => locks.IsActiveSC == wanted);
            }
            mySettings.Close();
        }

        [Fact]
        public void DivertPageSetsForwardingAndRetrievesIt()
        {
            ServiceData service = myCard.Network.Service;
            Form page = Page("DivertCalls");
            Find<CheckBox>(page, "checkBoxAlways").Checked = true;
            Find<TextBox>(page, "textBoxAlways").Text = "4791112222";
            Click(page, "buttonApply");
            // Apply sets "always" forwarding on the card, and the wait ends when the card reports
            // that enabling succeeded.
            PresenterTests.Pump(() => service.CallForwardResultVoiceAlways == DivertCallResults.EnableSuccess);

            // Clearing the cached number means the text shown after Retrieve must come from a new
            // query, not from the value just set.
            service.CallForwardNumberVoiceAlways = string.Empty;
            Click(page, "buttonRetrieve");
            // EndsWith lets the card return the number with a leading prefix.
            PresenterTests.Pump(() => Find<TextBox>(page, "textBoxAlways").Text.EndsWith("4791112222"));
            mySettings.Close();
        }

        [Fact]
        public void RestrictCallsAndBandsPagesShowWhileFlashStaysHidden()
        {
            // The Bands page opens with its title text.
            Assert.Equal("Frequency Bands", Page("Bands").Controls.Find("textTitle", true)[0].Text);
            Form page = Page("RestrictCalls");
            TreeView tree = Find<TreeView>(mySettings, "treeViewSettings");
            Assert.True(myCore.ApplicationSettings.RestrictCalls);
            // Restrict calls is on while the tree has no FlashMemory node.
            Assert.False(tree.Nodes.ContainsKey("FlashMemory"));
            Assert.Equal("Restrict Calls", page.Controls.Find("textTitle", true)[0].Text);

            // The page keeps nothing: a choice leaves it clean and OK only clears the flag.
            Find<RadioButton>(page, "radioButtonOutAll").Checked = true;
            // Apply stays disabled after the choice, so the page was never marked dirty.
            Assert.False(Find<Button>(page, "buttonApply").Enabled);
            Click(page, "buttonOk");
            // OK leaves PageIsDirty false.
            Assert.False(myCore.SettingsPresenter.PageIsDirty);
            mySettings.Close();
        }

        [Fact]
        public void RadioPowerSwitchesOffAtOnceAndOnOnlyAfterTheWarningIsAccepted()
        {
            RadioData radio = myCard.Hardware.Radio;
            Form page = Page("RadioPower");
            Find<CheckBox>(page, "checkBoxRadioEnable").Checked = false;
            // The startup choice is stored by the same Apply as the radio switch.
            Find<ComboBox>(page, "comboBoxStartup").SelectedIndex = (int)RadioStartup.EnableRadio;
            Click(page, "buttonApply");
            // Switching off is applied without asking. The wait ends when the radio is off and no
            // longer turning off.
            PresenterTests.Pump(() => !radio.IsOn && !radio.IsTurningOff);
            Assert.Equal((int)RadioStartup.EnableRadio, myCore.UserSettings.RadioStartup);

            // Switching on asks first (modal): No keeps the page and the radio off, Yes saves and closes.
            Find<CheckBox>(page, "checkBoxRadioEnable").Checked = true;
            // Answers No first and then Yes. After No the page stays open, so the second Click
            // hits the same page.
            foreach (DialogResult answer in new[] { DialogResult.No, DialogResult.Yes })
            {
                Timer reply = new Timer { Interval = 100 };
                reply.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (box != null)
                    {
                        reply.Stop();
                        // Setting DialogResult on a modal form closes it, and ShowDialog returns
                        // that value to the page.
                        box.DialogResult = answer;
                    }
                };
                reply.Start();
                Click(page, "buttonOk");
                reply.Dispose();
                // Only Yes closes the window, stores EnableRadio and may turn the radio on; after
                // No the radio stays off.
                Assert.Equal(answer == DialogResult.Yes, mySettings.IsDisposed);
                Assert.Equal(answer == DialogResult.Yes, myCore.UserSettings.EnableRadio);
                Assert.True(answer == DialogResult.Yes || !radio.IsOn);
            }
            // Waits until the radio is on and there is service again, the state that other tests
            // expect.
            PresenterTests.Pump(() => radio.IsOn && myCard.Network.Service.HasService);
        }

        [Fact]
        public void LaunchButtonStartsTheProgramItWasGiven()
        {
            // Uses a new folder for each run, so the marker file cannot be left over from an
            // earlier run.
            string dir = Path.Combine(Path.GetTempPath(), "wm-launch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string script = Path.Combine(dir, "touch.sh");
            string marker = Path.Combine(dir, "started");
            // The script creates the file named by its first argument, so the marker's presence
            // shows the program ran with the arguments it was given.
            File.WriteAllText(script, "#!/bin/sh\ntouch \"$1\"\n");
            // Sets the execute bit and waits, so the script can run when the launch button starts
            // it.
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            try
            {
                Form page = Page("LaunchButtons");
                Find<TextBox>(page, "textBoxExecutable").Text = script;
                Find<TextBox>(page, "textBoxArguments").Text = marker;
                Click(page, "buttonOk");
                // OK stores the executable path as launch button 1.
                Assert.Equal(script, myCore.UserSettings.ExecutableBtn1);

                myCore.MainPresenter.ClickButtonLaunchBtn1();
                // The launch runs as a separate process, so the test waits for the marker file to
                // appear.
                PresenterTests.Pump(() => File.Exists(marker));
            }
            finally
            {
                // Deletes the folder and everything in it, even when an assert failed.
                Directory.Delete(dir, true);
            }
        }
    }
}
