/*
 * Opens the performance, usage, information, diagnostics, about, help, terminal, log, device I/O
 * and GPS screens, and the SIM toolkit panel of the main window, from the presenters of the shared
 * started program. It then reads or drives their controls. Connect and Disconnect surround the
 * tests that need data traffic, and tests close the windows they open in finally blocks. Modal
 * boxes are read and closed by WinForms timers that tick inside the modal loop. The cumulative
 * usage rule is tested separately, on a file written into a temporary config folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View;
using Gardetix.TeldaLor.Pcsw.View.Resources;
using Xunit;

namespace WirelessManager.Tests
{
    /// <summary>
    /// The information, help, debug, GPS, toolkit and traffic screens, opened from the main and tray
    /// presenters of the started program and read or driven through their views' controls.
    /// </summary>
    public class ToolJobTests : IClassFixture<StartedProgram>
    {
        /// <summary>
        /// Set from the class fixture, which every test in this class shares.
        /// </summary>
        private readonly PresenterCore myCore;
        private readonly CardCore myCard;

        public ToolJobTests(StartedProgram program)
        {
            myCore = program.Core;
            myCard = program.Card;
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Returns a unique path and does not create the file; the tests that use it delete it in
        /// finally.
        /// </summary>
        private static string TempFile()
        {
            return Path.Combine(Path.GetTempPath(), "wm-tools-" + Guid.NewGuid().ToString("N") + ".txt");
        }

        private void Connect()
        {
            // The connect toggle is pressed once GSM service and an active profile exist. The wait
            // for received bytes shows that the link carries data.
            PresenterTests.Pump(() => myCore.MainRoot.GsmHasService && myCore.ConnectionProfileManager.ActiveProfile != null);
            myCore.MainRoot.ConnectDisconnect();
            PresenterTests.Pump(() => myCore.MainRoot.RxBytes > 0);
        }

        private void Disconnect()
        {
            // The same toggle disconnects. Waiting for Disconnected leaves the shared program
            // unconnected for the next test.
            myCore.MainRoot.ConnectDisconnect();
            PresenterTests.Pump(() => myCard.Connection.Status.State == ConnectionState.Disconnected);
        }

        [Fact]
        public void PerformanceGraphsSampleTheRatesAndUsageSummaryResetsTheTotals()
        {
            Connect();
            try
            {
                Form performance = (Form)myCore.MainPresenter.ClickMenuViewPerformance();
                HistogramPresenter rx = myCore.PerformancePresenter.RxHistogramPresenter;
                // Waits until the receive histogram has a non-zero maximum and a non-zero sample
                // at its current index.
                PresenterTests.Pump(() => rx.MaxRate > 0 && rx.GetRateAtIndex(rx.Index) > 0);
                Assert.NotEqual(PresenterUtilities.FormatByteValue(0), Find<Label>(performance, "labelReceiveTotal").Text);
                Find<Button>(performance, "buttonClear").PerformClick();
                // Clear resets the current sample during the click.
                Assert.Equal(0UL, rx.GetRateAtIndex(rx.Index));
                Find<Button>(performance, "buttonOK").PerformClick();
                // OK closes the window, and the presenter then drops its view.
                PresenterTests.Pump(() => myCore.PerformancePresenter.View == null);

                Form usage = (Form)myCore.MainPresenter.ClickMenuViewUsageSummary();
                try
                {
                    DataGridView grid = Find<DataGridView>(usage, "dataGridViewUsage");
                    DataGridViewRow row = grid.Rows[0];
                    // Keeps the total from before the reset, to compare it with the total after
                    // the reset.
                    string total = (string)row.Cells["columnTotal"].Value;
                    Assert.NotEqual(PresenterUtilities.FormatByteValue(0), (string)row.Cells["columnSent"].Value);

                    // The auto reset day is typed into its cell.
                    grid.CurrentCell = row.Cells["columnAutoResetDay"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "15";
                    grid.EndEdit();
                    // The typed 15 is stored in the statistics and shown back in the cell as the
                    // string "15".
                    Assert.Equal(15, myCore.CumulativeStatistics.AutoResetDay);
                    Assert.Equal("15", row.Cells["columnAutoResetDay"].Value);

                    // Reset clears the cumulative total and keeps it as the previous one.
                    Find<Button>(usage, "buttonReset").PerformClick();
                    // After the reset the cumulative total is zero bytes, the previous total is
                    // not zero, and the row's total differs from the one kept above.
                    Assert.Equal(PresenterUtilities.FormatByteValue(0), myCore.CumulativeStatistics.CumulativeFormatted);
                    Assert.NotEqual(PresenterUtilities.FormatByteValue(0), (string)row.Cells["columnPrevTotal"].Value);
                    Assert.NotEqual(total, (string)row.Cells["columnTotal"].Value);
                }
                finally
                {
                    usage.Close();
                }
            }
            finally
            {
                // In finally, so that a failed assert does not leave the connection up for later
                // tests.
                Disconnect();
            }
        }

        [Fact]
        public void InformationShowsSubscriberCardAndNotConnected()
        {
            // Waits until the ICCID and the SMS service center have been read from the card, so
            // that the labels checked below are not empty.
            PresenterTests.Pump(() => myCard.Subscriber.Network.ICCID.Length > 0 && myCard.Subscriber.Network.SmsServiceCenter.Length > 0);
            Form view = (Form)myCore.MainPresenter.ClickMenuViewInformation();
            try
            {
                // The expected values are the literal ones the started program's card reports.
                Assert.Equal("001010123456789", Find<Label>(view, "labelSubscriberNumber").Text);
                Assert.Equal("+4740000100", Find<Label>(view, "labelServiceCenter").Text);
                Assert.Equal("8900101123456789012", Find<Label>(view, "labelIccid").Text);
                Assert.Equal("MD300", Find<Label>(view, "labelCardModel").Text);
                Assert.Equal(myCard.Hardware.Information.SerialNumber, Find<Label>(view, "labelSerialNumber").Text);
                Assert.NotEqual(string.Empty, Find<Label>(view, "labelDriverVersion").Text);
                // Connection status and APN show the texts for not being connected.
                Assert.Equal(Messages.Main_Message_Disconnected, Find<Label>(view, "labelConnectionStatus").Text);
                Assert.Equal(MiscStrings.NotConnected, Find<Label>(view, "labelApn").Text);
            }
            finally
            {
                view.Close();
            }
        }

        [Fact]
        public void DiagnosticsChecksEveryStepAndSavesTheLog()
        {
            Form view = (Form)myCore.MainPresenter.ClickMenuHelpDiagnostics();
            string file = TempFile();
            try
            {
                // The wait is on the Registered step; the other steps are then expected to read
                // Yes already.
                PresenterTests.Pump(() => Find<Label>(view, "labelRegistered").Text == MiscStrings.Yes);
                foreach (string name in new[] { "labelInserted", "labelCommunicating", "labelSimInserted", "labelSimUnlocked", "labelRadioOn", "labelConnectionProfile" })
                {
                    Assert.Equal(MiscStrings.Yes, Find<Label>(view, name).Text);
                }
                // Connected reads No, since this test does not connect.
                Assert.Equal(MiscStrings.No, Find<Label>(view, "labelConnected").Text);

                myCore.DiagnosticsPresenter.ClickButtonSaveLog(file);
                // Checks that the log written to the file holds the line from the CardCore
                // constructor.
                Assert.Contains("CardCore constructor", File.ReadAllText(file));
            }
            finally
            {
                view.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void AboutFromTheTrayShowsCardIdentity()
        {
            // Filled by the timer inside the modal loop of the About box.
            string[] seen = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                AboutView about = Application.OpenForms.OfType<AboutView>().FirstOrDefault(form => form.Visible);
                if (about != null)
                {
                    timer.Stop();
                    // Reads the four identity labels before the OK button closes the box.
                    seen = new[] { "labelSubscriberId", "labelIccid", "labelModemModel", "labelSerialNumber" }
                        .Select(name => Find<Label>(about, name).Text).ToArray();
                    Find<Button>(about, "buttonOk").PerformClick();
                }
            };
            timer.Start();
            // The About box is modal: this returns once the timer has read and closed it.
            myCore.TrayPresenter.ClickMenuHelpAbout();
            timer.Dispose();

            Assert.Equal(new[] { myCard.Subscriber.Sim.Imsi, myCard.Subscriber.Network.ICCID, myCard.Hardware.Information.Model,
                myCard.Hardware.Information.SerialNumber }, seen);
            // The About presenter's version string is exactly one character longer than the
            // card's.
            Assert.Equal(myCard.Version().Length + 1, myCore.AboutPresenter.Version().Length);
        }

        [Fact]
        public void HelpFromTheMenusOpensTheHelpFileWithoutThrowing()
        {
            // Help.ShowHelp has no viewer here; the calls must reach it with the help file.
            Assert.EndsWith("help.chm", myCore.UserHelp);
            // Record.Exception returns null when the call does not throw.
            Assert.Null(Record.Exception(() => myCore.MainPresenter.ClickMenuHelp(null, "gc82_welcome.htm")));
            Assert.Null(Record.Exception(() => myCore.TrayPresenter.ClickMenuHelp()));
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
                // Send stays disabled while the command box is empty.
                Assert.False(send.Enabled);
                // Enter in the empty box sends nothing, as the disabled Send button.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(command, new object[] { new KeyPressEventArgs('\r') });
                command.Text = "AT+CGMI";
                Assert.True(send.Enabled);
                send.PerformClick();

                // Sending clears the command box.
                Assert.Equal(string.Empty, command.Text);
                // The reply to the command is awaited in the response box by looking for part of
                // the expected answer.
                PresenterTests.Pump(() => response.Text.Contains("Ericsson"));
            }
            finally
            {
                view.Close();
            }
            // Closing the view makes the terminal presenter drop it.
            Assert.Null(myCore.TermPresenter.View);
        }

        [Fact]
        public void MiniViewSwitchesBackAndTheTrayHidesAndShowsTheMainWindow()
        {
            MainPresenter main = myCore.MainPresenter;
            // Each switch takes a screen position and returns the window now shown.
            Form mini = (Form)main.ClickButtonMiniView(20, 20);
            Assert.IsType<MiniView>(mini);
            Assert.True(mini.Visible);
            // Switching back shows the main window and hides the mini view.
            Form window = (Form)main.ClickButtonMainView(20, 20);
            Assert.IsType<MainView>(window);
            Assert.True(window.Visible);
            Assert.False(mini.Visible);

            // The tray's Hide item toggles: the first call hides the main window and the second
            // shows it again.
            myCore.TrayPresenter.ClickMenuHide();
            Assert.True(myCore.MainRoot.MainViewHidden);
            Assert.False(window.Visible);
            myCore.TrayPresenter.ClickMenuHide();
            Assert.True(window.Visible);
        }

        [Fact]
        public void LogViewerFiltersBySourceAndSavesTheLog()
        {
            Form view = (Form)myCore.MainPresenter.ClickMenuDebugLog();
            string file = TempFile();
            try
            {
                TextBox text = Find<TextBox>(view, "txtResponse");
                // Turns off every source except the presenter, which must still be checked.
                foreach (string name in new[] { "checkBoxView", "checkBoxCard", "checkBoxDevice", "checkBoxWarnings", "checkBoxError" })
                {
                    Find<CheckBox>(view, name).Checked = false;
                }
                Assert.True(Find<CheckBox>(view, "checkBoxPresenter").Checked);
                // Clear empties the box, and the wait is for new presenter lines written after it.
                Find<Button>(view, "buttonClear").PerformClick();
                PresenterTests.Pump(() => text.Text.Contains("PRES "));
                // Card command lines are filtered out of the view.
                Assert.DoesNotContain("CmdAt", text.Text);

                myCore.MainPresenter.ClickMenuDebugSaveLog(file);
                string saved = File.ReadAllText(file);
                // The saved log is not filtered and already holds the save call itself.
                Assert.Contains("CmdAt", saved);
                Assert.Contains("ClickMenuDebugSaveLog", saved);
            }
            finally
            {
                view.Close();
                File.Delete(file);
            }
            Assert.Null(myCore.LogPresenter.View);
        }

        [Fact]
        public void DeviceIoTraceShowsEachIoctlOnItsOwnLineAndHoldsItWhileNotScrolling()
        {
            Form view = (Form)myCore.MainPresenter.ClickMenuDebugIoctl();
            try
            {
                TextBox text = Find<TextBox>(view, "txtOutput");
                CheckBox scroll = Find<CheckBox>(view, "checkBoxScroll");
                Connect();
                // Each match runs from "GprsQueryStatistics" to the next newline, so two matches
                // mean two complete lines.
                PresenterTests.Pump(() => Regex.Matches(text.Text, "GprsQueryStatistics[^\n]*\n").Count >= 2);

                // Held back while scrolling is off, written in order when it is back on.
                scroll.Checked = false;
                // With scrolling off, the box is cleared and pumped for 2.5 seconds while the
                // connection keeps the card busy, and nothing new must appear.
                Find<Button>(view, "buttonClear").PerformClick();
                DateTime until = DateTime.Now.AddSeconds(2.5);
                PresenterTests.Pump(() => DateTime.Now > until);
                Assert.Equal(string.Empty, text.Text);
                scroll.Checked = true;
                // Turning scrolling on writes the held lines. The pattern counts lines that start
                // with "CmdIo ", either at the start of the text or after a newline.
                PresenterTests.Pump(() => Regex.Matches(text.Text, "(^|\n)CmdIo ").Count >= 3);
            }
            finally
            {
                // Disconnects before closing the view, even when an assert failed.
                Disconnect();
                view.Close();
            }
            Assert.Null(myCore.IoctlPresenter.View);
        }

        [Fact]
        public void GpsTurnsOnShowsTheFixInBothUnitsAndTurnsOff()
        {
            // The GPS menu is offered only when IsGPSDisplay is true.
            Assert.True(myCore.MainPresenter.IsGPSDisplay);
            Form view = (Form)myCore.MainPresenter.ClickMenuGPS();
            try
            {
                Button onOff = Find<Button>(view, "buttonGPSOnOff");
                // Waits until the on/off button is enabled before the click turns the receiver on.
                PresenterTests.Pump(() => onOff.Enabled);
                onOff.PerformClick();
                // The wait ends when the fix's latitude is shown, beginning with "N 59".
                PresenterTests.Pump(() => Find<Label>(view, "labelLatitude").Text.StartsWith("N 59"));
                Assert.Equal(string.Format(Messages.GPS_Message_GPSStatusLockedAndTracking, string.Empty), Find<Label>(view, "labelReceiverStatus").Text);
                Assert.StartsWith("E 10", Find<Label>(view, "labelLongitude").Text);
                // The GPS time must read 12:15:1 followed by one digit.
                Assert.Matches(@"^12:15:1\d$", Find<Label>(view, "labelGPSTime").Text);
                // The button now offers to turn the receiver off.
                Assert.Equal(GPSViews.GPSMainView_Button_GPSOff, onOff.Text);
                Assert.NotEqual(GPSViews.GPSMainView_Button_GPSOn, onOff.Text);

                // The fix moves at 10 knots: 18.52 km/h, 11.51 mph.
                Find<RadioButton>(view, "radioButtonMetric").PerformClick();
                PresenterTests.Pump(() => Find<Label>(view, "labelSpeedLabel").Text.Contains(GPSViews.GPSMainView_Label_KMH)
                    && Find<Label>(view, "labelSpeed").Text == "18.52");
                Find<RadioButton>(view, "radioButtonImperial").PerformClick();
                PresenterTests.Pump(() => Find<Label>(view, "labelSpeedLabel").Text.Contains(GPSViews.GPSMainView_Label_MIH)
                    && Find<Label>(view, "labelSpeed").Text == "11.51");

                // Waits for the button again before the click turns the receiver off.
                PresenterTests.Pump(() => onOff.Enabled);
                onOff.PerformClick();
                // The receiver status must report off, and the button must offer turning it on
                // again.
                PresenterTests.Pump(() => !myCard.GPS.GPSReceiverStatus.GPSReceiverOn && onOff.Text == GPSViews.GPSMainView_Button_GPSOn);
            }
            finally
            {
                view.Close();
            }

            // An NMEA 2.0 RMC (no mode field) gives the speed; a line cut short is passed over;
            // a lost fix leaves no old position as the current one.
            NMEAParser nmea = new NMEAParser(myCore);
            nmea.ParseNmeaString("$GPGGA,121510.00,5954.4820,N,01044.8010,E,1,08,1.1,23.4,M,39.5,M,,*53");
            nmea.ParseNmeaString("$GPRMC,121510.00,A,5954.4820,N,01044.8010,E,10.0,41.7,140524,2.1,E*3E");
            // GetCurrentSpeed gives 11.50779 (10 knots in mph) to five decimal places.
            Assert.Equal(11.50779, nmea.GetCurrentSpeed(), 5);
            // Both lines are cut short and must be passed over without throwing.
            nmea.ParseNmeaString("$GPGGA,121511.00,5954.48");
            nmea.ParseNmeaString("$GPGSA,A,3,04,05");
            // A GGA with empty position fields and fix quality 0 reports a lost fix.
            nmea.ParseNmeaString("$GPGGA,121512.00,,,,,0,00,,,M,,M,,*66");
            // The earlier position, about 59.9 N and 10.7 E, must no longer be given as the
            // current one.
            Assert.DoesNotContain("59.9", nmea.GetDecimalLatitude());
            Assert.DoesNotContain("10.7", nmea.GetDecimalLongitude());
        }

        [Fact]
        public void SimToolkitTextIsShownInTheMainWindowAndCancelIsAnswered()
        {
            // Takes the last main window listed in OpenForms.
            MainView main = Application.OpenForms.OfType<MainView>().Last();
            StringBuilder traffic = new StringBuilder();
            // Appends under a lock, since the card's event and the Pump condition may run on
            // different threads.
            EventHandler<CardTextEventArgs> record = (sender, e) => { lock (traffic) { traffic.Append(e.Text); } };
            myCard.CmdAtData.Subscribe(record);
            try
            {
                // This command makes the card report toolkit display text; the empty callback
                // ignores its reply.
                myCard.SendATCmd("AT*XSTKDISP=\"Toolkit says hi\"", 30000, (sender, e) => { });
                PresenterTests.Pump(() => Find<Panel>(main, "panelStk").Visible);
                Assert.Equal("Toolkit says hi", Find<Label>(main, "labelStk").Text);

                Find<Button>(main, "buttonStkCancel").PerformClick();
                // Cancel hides the panel during the click.
                Assert.False(Find<Panel>(main, "panelStk").Visible);
                // Waits until the toolkit response command has been sent to the card.
                PresenterTests.Pump(() => { lock (traffic) { return traffic.ToString().Contains("AT*ESTKRES=0,18"); } });
            }
            finally
            {
                // Unsubscribes in finally, so the handler does not go on recording after the test.
                myCard.CmdAtData.Unsubscribe(record);
            }
        }
    }

    /// <summary>
    /// The cumulative usage total's automatic reset, read from its file as at program start.
    /// </summary>
    public class CumulativeUsageRuleTests
    {
        [Fact]
        public void DueAutomaticResetKeepsTheTotalAsPreviousAndPlansTheNextReset()
        {
            // Keeps the old value so that the finally block can restore it.
            string oldHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string home = Path.Combine(Path.GetTempPath(), "wm-cumulative-" + Guid.NewGuid().ToString("N"));
            // Points the config home at a new temporary folder, so writing and reading the
            // statistics file leaves the real settings untouched.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            try
            {
                string file = PresenterCore.GetFilePath(true) + "\\CumulativeUsageStatistics.bin";
                using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
                {
                    // Written in the order the loader reads: a header string, two dates as
                    // ToBinary values, two 64-bit totals and the reset day 31. The second date is
                    // one day in the past.
                    writer.Write("CumulativeUsageStatistics");
                    writer.Write(DateTime.Now.AddMonths(-2).ToBinary());
                    writer.Write(DateTime.Now.AddDays(-1).ToBinary());
                    writer.Write(5000UL);
                    writer.Write(0UL);
                    writer.Write(31);
                }

                // Loading applies the reset at once: the total becomes 0, the previous total holds
                // 5000, and the day stays 31.
                CumulativeUsageStatistics statistics = CumulativeUsageStatistics.GetPersistedStatistics(null);
                Assert.Equal(0UL, statistics.PersistedCumulativeTotal);
                Assert.Equal(PresenterUtilities.FormatByteValue(5000), statistics.PrevCumulativeFormatted);
                Assert.Equal(31, statistics.AutoResetDay);

                // The reset is stored with a next date in the future: loading again keeps it.
                CumulativeUsageStatistics.AddToCumulative(100, 20);
                CumulativeUsageStatistics.MakeCumulativePersistent();
                // Loading again returns 120, not 0, so no second reset happened at this load.
                Assert.Equal(120UL, CumulativeUsageStatistics.GetPersistedStatistics(null).PersistedCumulativeTotal);
            }
            finally
            {
                // Restores the environment and deletes the temporary folder, even when an assert
                // failed.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldHome);
                Directory.Delete(home, true);
            }
        }
    }
}
