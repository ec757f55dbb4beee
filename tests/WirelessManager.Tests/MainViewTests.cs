/*
 * Drives the whole program through its main window on the test thread. StartProgram builds card,
 * presenter and views as Hawaii.Main does. Each test finds controls by name, sets their text or
 * raises clicks and key presses, then WaitFor pumps the message queue until the card's answers
 * show. ClosePopups closes modal boxes from a timer and records their captions, which is how error
 * popups are counted. Each test stops the program in finally; the last test instead runs
 * Application.Run and lets File, Exit end it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Device;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View;
using Xunit;

namespace WirelessManager.Tests
{
    /// <summary>
    /// The main window's jobs as PresenterCore joins MainPresenter and the views, on the card
    /// stand-in (SIM PIN 1234), under Xvfb.
    /// </summary>
    public class MainViewTests
    {
        /// <summary>
        /// Bounds every WaitFor and, multiplied to milliseconds, the Exit test's guard timer.
        /// </summary>
        private const int TimeoutSeconds = 60;

        /// <summary>
        /// Starts the program the way Hawaii.Main does, without its message loop.
        /// </summary>
        private static PresenterCore StartProgram()
        {
            ICardCore card = new CardCore(new DeviceGcxx(), new Ras(), new GpsDevice());
            PresenterCore core = new PresenterCore(card, new ViewCore(), false);
            core.Start();
            return core;
        }

        /// <summary>
        /// Stops the program; the quit that its Exit posts is taken off the queue, as it would end
        /// the next test's message loop.
        /// </summary>
        private static void StopProgram(PresenterCore core)
        {
            core.Stop();
            Application.DoEvents();
        }

        private static MainView MainWindow()
        {
            // Last takes the most recently opened MainView if several are open, and throws if none
            // is.
            return Application.OpenForms.OfType<MainView>().Last();
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches child controls at every depth. Single throws when the name is missing or
            // repeated, so a renamed control fails the test at once.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Pumps the message queue until the condition holds or the time is up.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(TimeoutSeconds);
            while (DateTime.Now < end)
            {
                // The windows belong to this thread, so nothing on them changes unless DoEvents
                // handles their messages here.
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(20);
            }
            // One more check after the deadline, so a condition met during the last sleep still
            // counts. A miss returns false and leaves the failure message to the caller.
            return condition();
        }

        /// <summary>
        /// Closes each popup as it opens (a modal box runs its own loop, so a timer does it) and
        /// keeps its caption.
        /// </summary>
        private static System.Windows.Forms.Timer ClosePopups(List<string> captions)
        {
            // A Windows Forms timer ticks on this thread, even inside a modal box's own loop,
            // where the test's code cannot run.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // The list is copied first because closing a form changes OpenForms during the
                // loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Only modal forms are closed; the main window and modeless windows stay open.
                    if (form.Modal)
                    {
                        captions.Add(form.Text);
                        form.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        private static void Click(Control control)
        {
            // OnClick is protected, so reflection raises Click directly, also on controls with no
            // public PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void PressKey(Control control, char key)
        {
            // KeyPress is raised the same way; '\r' stands for Enter.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new KeyPressEventArgs(key) });
        }

        /// <summary>
        /// Types the PIN into the main window's PIN box and confirms it with the OK button.
        /// </summary>
        private static void EnterPin(MainView view, string pin)
        {
            // Each step waits: the box may not show yet, and OK may not be enabled as soon as the
            // text is set.
            Assert.True(WaitFor(() => Find<TextBox>(view, "textBoxPin").Visible), "no PIN box");
            Find<TextBox>(view, "textBoxPin").Text = pin;
            Assert.True(WaitFor(() => Find<Button>(view, "buttonOk").Enabled), "OK stays disabled");
            Find<Button>(view, "buttonOk").PerformClick();
        }

        [Fact]
        public void WrongPinPopsUpThenRightPinWithEnterUnlocks()
        {
            PresenterCore core = StartProgram();
            List<string> popups = new List<string>();
            System.Windows.Forms.Timer closer = ClosePopups(popups);
            try
            {
                MainView view = MainWindow();
                TextBox pinBox = Find<TextBox>(view, "textBoxPin");

                // A wrong PIN should give exactly one popup, keep the PIN box shown but empty, and
                // lower the retries label to end in " 2".
                EnterPin(view, "0000");
                Assert.True(WaitFor(() => popups.Count == 1), "no wrong PIN popup");
                Assert.True(pinBox.Visible, "a wrong PIN unlocked the SIM");
                Assert.Equal(string.Empty, pinBox.Text);
                Label retries = Find<Label>(view, "labelRetryCount");
                Assert.True(WaitFor(() => retries.Text.EndsWith(" 2")), "retries left not lowered: " + retries.Text);

                // The right PIN goes in through Enter rather than OK, and must bring no second
                // popup.
                pinBox.Text = "1234";
                PressKey(pinBox, '\r');
                Assert.True(WaitFor(() => !pinBox.Visible), "the right PIN does not unlock");
                Assert.Single(popups);
            }
            finally
            {
                // Runs even when an assertion fails, so no closer timer or running card is left
                // for the next test.
                closer.Stop();
                StopProgram(core);
            }
        }

        /// <summary>
        /// Three wrong PINs open the PUK window on the UI thread; PINs that differ are refused
        /// before anything is sent, a wrong PUK lowers the attempts left, the right one unblocks.
        /// </summary>
        [Fact]
        public void ThreeWrongPinsOpenThePukWindowWhichUnblocksTheSimWithANewPin()
        {
            PresenterCore core = StartProgram();
            List<string> popups = new List<string>();
            System.Windows.Forms.Timer closer = ClosePopups(popups);
            try
            {
                MainView view = MainWindow();
                Label retries = Find<Label>(view, "labelRetryCount");
                // Three wrong PINs, expecting the label to end in 2, 1, then 0; after the last one
                // the label may be hidden instead.
                for (int left = 2; left >= 0; left--)
                {
                    EnterPin(view, "1111");
                    Assert.True(WaitFor(() => retries.Text.EndsWith(" " + left) || !retries.Visible), "no wrong PIN: " + retries.Text);
                }
                Assert.True(WaitFor(() => Application.OpenForms.OfType<PukLockView>().Any()), "no PUK window");
                PukLockView puk = Application.OpenForms.OfType<PukLockView>().Single();
                Assert.False(puk.InvokeRequired);
                Label status = Find<Label>(view, "labelStatus");
                // The status label's "N=10 " must drop to "N=9 " after the wrong PUK below, in
                // step with the window's retries.
                Assert.True(WaitFor(() => status.Text.Contains("N=10 ")), status.Text);

                // There is no wait here: mismatched PINs must be refused at once with a popup
                // while the PUK window stays up.
                int shown = popups.Count;
                EnterPuk(puk, "12345678", "4321", "4322");
                Assert.True(popups.Count > shown && puk.Visible, "differing PINs not refused");
                EnterPuk(puk, "11111111", "4321", "4321");
                // A wrong PUK opens a new PukLockView whose retries read 9, so the search skips
                // the old window.
                Assert.True(WaitFor(() => Application.OpenForms.OfType<PukLockView>().Any(form => form != puk
                    && Find<Label>(form, "labelRetries").Text == "9")), "the wrong PUK's attempt not counted");
                Assert.True(WaitFor(() => status.Text.Contains("N=9 ")), status.Text);

                // Single requires the first PUK window to be gone by now.
                EnterPuk(Application.OpenForms.OfType<PukLockView>().Single(), "12345678", "4321", "4321");
                Button enable = Find<Button>(view, "buttonEnable");
                // The Enable button showing with no PUK window left is taken as the SIM being
                // unblocked.
                Assert.True(WaitFor(() => enable.Visible && !Application.OpenForms.OfType<PukLockView>().Any()), "not unblocked");
                FacilityLockData locks = core.CardCore.Hardware.FacilityLockData;
                // The response is reset first so the wait sees this change's answer and not an
                // earlier ResponseOk; changing from 4321 succeeds only if the PUK step set 4321.
                locks.FacilityLockResponse = FacilityLockResponse.StateChanged;
                core.CardCore.Hardware.FacilityLockScChangePin("4321", "1234");
                Assert.True(WaitFor(() => locks.FacilityLockResponse == FacilityLockResponse.ResponseOk), "the new PIN is not the SIM's");
            }
            finally
            {
                closer.Stop();
                StopProgram(core);
            }
        }

        private static void EnterPuk(PukLockView view, string puk, string pin1, string pin2)
        {
            Find<TextBox>(view, "textBoxPuk").Text = puk;
            Find<TextBox>(view, "textBoxPin1").Text = pin1;
            Find<TextBox>(view, "textBoxPin2").Text = pin2;
            Find<Button>(view, "buttonEnter").PerformClick();
        }

        [Fact]
        public void EnableShowsTheOperatorThenConnectButtonConnectsAndDisconnects()
        {
            PresenterCore core = StartProgram();
            try
            {
                MainView view = MainWindow();
                EnterPin(view, "1234");
                Button enable = Find<Button>(view, "buttonEnable");
                Assert.True(WaitFor(() => enable.Visible), "the radio does not wait to be enabled");
                // Enable is pressed once the radio shows it is waiting for it after the PIN.
                enable.PerformClick();
                // Registered: the window shows operator, service type and signal bars (the theme's
                // pictures lie beside the program, not the test runner, so the bars' frame is read).
                Label operatorName = Find<Label>(view, "labelOperator");
                Label service = Find<Label>(view, "labelServiceType");
                // The wait needs all three conditions at once; the failure message shows what the
                // labels held.
                Assert.True(WaitFor(() => operatorName.Text.Contains("Telda Mobile") && service.Text == "Hsdpa"
                    && core.MainRoot.SignalImageIndex != SignalStrengthImageIdentifier.NoService), "shown: " + operatorName.Text + " / " + service.Text);
                ConnectButton button = Find<ConnectButton>(view, "connectButton");

                // The button's image index stands for its state; Disconnected means ready to
                // connect.
                Assert.True(WaitFor(() => button.ImageIndex == (int)ConnectButtonState.Disconnected), "never ready to connect");
                Click(button);
                Assert.True(WaitFor(() => button.ImageIndex == (int)ConnectButtonState.Connected), "does not connect");
                Label rxRate = Find<Label>(view, "labelRxRate"), txRate = Find<Label>(view, "labelTxRate");
                // Any receive rate other than "0 Kbps" counts as traffic.
                Assert.True(WaitFor(() => rxRate.Text != "0 Kbps"), "no traffic");
                Click(button);
                Assert.True(WaitFor(() => button.ImageIndex == (int)ConnectButtonState.Disconnected), "does not disconnect");
                // The rates read 0 with the other counters once disconnected.
                Assert.True(WaitFor(() => rxRate.Text == "0 Kbps" && txRate.Text == "0 Kbps"), "rates: " + rxRate.Text + " / " + txRate.Text);
            }
            finally
            {
                StopProgram(core);
            }
        }

        /// <summary>
        /// File, Exit must end Application.Run. A guard timer ends a loop that Exit leaves running,
        /// so the test fails rather than hangs.
        /// </summary>
        [Fact]
        public void ExitFromTheFileMenuEndsTheMessageLoop()
        {
            PresenterCore core = StartProgram();
            bool exitClicked = false;
            bool timedOut = false;
            // The click timer fires inside Application.Run after half a second and clicks the
            // first item of the first menu.
            System.Windows.Forms.Timer click = new System.Windows.Forms.Timer();
            System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer();
            click.Interval = 500;
            click.Tick += delegate
            {
                click.Stop();
                ToolStripMenuItem file = (ToolStripMenuItem)Find<MenuStrip>(MainWindow(), "menuStrip").Items[0];
                // Set before the click, so the final assert can tell a loop that ended early from
                // one ended by Exit.
                exitClicked = true;
                file.DropDownItems[0].PerformClick();
            };
            guard.Interval = TimeoutSeconds * 1000;
            // After TimeoutSeconds the guard stops the card and ends the loop itself, marking the
            // test as timed out.
            guard.Tick += delegate
            {
                guard.Stop();
                timedOut = true;
                core.Stop();
                Application.Exit();
            };
            click.Start();
            guard.Start();

            // Returns only when something quits the loop: Exit, or the guard.
            Application.Run();
            click.Dispose();
            guard.Dispose();

            Assert.True(exitClicked, "the loop ended before Exit was clicked");
            Assert.False(timedOut, "Exit did not end Application.Run");
        }
    }
}
