/*
 * Starts the whole program once and runs scenarios through it. StartedProgram sets XDG_CONFIG_HOME
 * to a fresh folder and builds the card and PresenterCore. It then takes the card from SIM lock to
 * a radio that is on with network service, and removes the folder on Dispose. As an IClassFixture,
 * that one instance is shared by every PresenterTests method, so messages, phonebook entries and
 * usage totals left by one test are seen by the next. Pump polls a condition while running Windows
 * Forms messages, and fails after 60 seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
    /// The program as Hawaii starts it (PresenterCore.Start with the real ViewCore, on the card
    /// stand-in), with the SIM unlocked. Its files go to a fresh application data folder.
    /// </summary>
    public class StartedProgram : IDisposable
    {
        public readonly CardCore Card;
        public readonly PresenterCore Core;
        private readonly string myConfigHome;
        private readonly string myOldConfigHome;

        public StartedProgram()
        {
            // The old value is kept for Dispose, and the new one is set before anything is built,
            // so the program's files go to the fresh folder.
            myOldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            myConfigHome = Path.Combine(Path.GetTempPath(), "wm-presenter-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", myConfigHome);

            Card = new CardCore(new DeviceGcxx(), new Ras(), new GpsDevice());
            Core = new PresenterCore(Card, new ViewCore(), false);
            Core.Start();
            // Unlock is only sent once the lock state is known to be a SIM lock; the next wait
            // needs Ready and a valid radio state before IsOn is read.
            PresenterTests.Pump(() => Card.Hardware.Lock.IsValid && Card.Hardware.Lock.Lock == LockType.Sim);
            Card.Hardware.Unlock("1234");
            PresenterTests.Pump(() => Card.Hardware.Lock.Lock == LockType.Ready && Card.Hardware.Radio.IsValid);
            // Fresh settings leave the radio off; the user switches it on.
            if (!Card.Hardware.Radio.IsOn)
            {
                Core.MainPresenter.ClickButtonEnableRadio();
            }
            PresenterTests.Pump(() => Card.Network.Service.HasService);
        }

        public void Dispose()
        {
            // The program is stopped before its data folder is deleted.
            Core.Stop();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", myOldConfigHome);
            Directory.Delete(myConfigHome, true);
        }
    }

    /// <summary>
    /// Messages, provider profiles, the saved phonebook and usage totals through the presenters
    /// and centres that PresenterCore joins.
    /// </summary>
    public class PresenterTests : IClassFixture<StartedProgram>
    {
        private const string OwnNumber = "+4740001234";
        private readonly PresenterCore myCore;
        private readonly CardCore myCard;

        public PresenterTests(StartedProgram program)
        {
            myCore = program.Core;
            myCard = program.Card;
        }

        /// <summary>
        /// Waits for the condition, pumping messages for the views the card events update.
        /// </summary>
        internal static void Pump(Func<bool> condition)
        {
            // The deadline is 60 seconds from entry; the condition is tested before any wait, so
            // one that already holds returns at once.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                // DoEvents runs queued window messages on this thread, so view updates raised from
                // card events can complete and change the condition.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Linear scan of one folder by exact text; returns the first match, or null when none
        /// matches.
        /// </summary>
        private static TextMessage Find(MessageCenter center, MessageFolder folder, string text)
        {
            for (int i = 0; i < center.ListCount(folder); i++)
            {
                if (center.GetMessage(folder, i).Text == text)
                {
                    return center.GetMessage(folder, i);
                }
            }
            return null;
        }

        private static List<string> Names(PhonebookCacheCollection book)
        {
            return book.ConvertAll(entry => entry.Name);
        }

        [Fact]
        public void MessageToOwnNumberArrivesInSimInboxAndSurvivesReload()
        {
            // A GUID makes the text unique, so Find matches only this test's message in the shared
            // program.
            string text = "To myself " + Guid.NewGuid().ToString("N");
            // Persistence is switched on in both objects so the messages can be read back from
            // Messages.bin on the reload below.
            myCore.Persistence = true;
            myCore.MessageCenter.Persistence = true;
            PhonebookCacheCollection to = new PhonebookCacheCollection();
            to.Add(new PhonebookEntry(null, OwnNumber));

            // The message is sent to the SIM's own number, so it is expected in the SIM inbox as
            // well as in Sent.
            myCore.MessageCenter.Send(to, text, MessageFormat.Unknown, false);
            Pump(() => Find(myCore.MessageCenter, MessageFolder.SimInbox, text) != null
                && Find(myCore.MessageCenter, MessageFolder.Sent, text) != null);
            Assert.True(myCore.MessageCenter.HasUnopenedMessage);

            // The SIM loses its welcome message; read back from Messages.bin as at program start.
            TextMessage welcome = Find(myCore.MessageCenter, MessageFolder.SimInbox, "Welcome to Telda Mobile");
            // The welcome message is deleted on the card before the reload, and the checks after
            // it expect the reloaded SIM inbox to lack it.
            myCard.Messages.Delete(welcome);
            Pump(() => welcome.PduList.Count == 0);
            MessageCenter before = myCore.MessageCenter;
            // StartMessageCenter replaces MessageCenter with a new instance, as the NotSame check
            // confirms.
            myCore.StartMessageCenter();
            Assert.NotSame(before, myCore.MessageCenter);
            Assert.Null(Find(myCore.MessageCenter, MessageFolder.SimInbox, welcome.Text));
            TextMessage stored = Find(myCore.MessageCenter, MessageFolder.SimInbox, text);
            Assert.Equal(OwnNumber, stored.Address);
            Assert.False(stored.Opened);
            Assert.NotNull(Find(myCore.MessageCenter, MessageFolder.Sent, text));
        }

        [Fact]
        public void ProviderProfileIsPickedFromTheSimImsi()
        {
            // The SIM's IMSI 001 01 ... matches the "001,F,01" row of ConnectionProfiles.csv.
            Pump(() => myCore.ConnectionProfileManager.ProviderProfile != null);
            Assert.Equal("Test Network", myCore.ConnectionProfileManager.ActiveProfile.Name);
            Assert.Equal("internet", myCore.ConnectionProfileManager.ActiveProfile.Apn);
        }

        [Fact]
        public void SavedPhonebookExportsToCsvAndImportsBackByReplaceAndMerge()
        {
            PhonebookCenter book = myCore.PhonebookCenter;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            book.SetSavedBookActive();
            book.ProcessNewEntryAdd(new PhonebookEntry("Ann", "M", "4790000001", 0), false);
            // The file is written with only Ann in the book; Bob is added afterwards, so replacing
            // drops him.
            book.ExportPhonebook(file, book.SavedPhonebook);
            book.ProcessNewEntryAdd(new PhonebookEntry("Bob", "W", "4790000002", 0), false);
            try
            {
                Assert.True(book.ReplaceActiveBook(file));
                Assert.Equal(new[] { "Ann" }, Names(book.SavedPhonebook));
                Assert.Equal("4790000001", book.SavedPhonebook[0].Number);

                book.ProcessNewEntryAdd(new PhonebookEntry("Bob", "W", "4790000002", 0), false);
                // Merging adds Ann from the file without a second copy of her, leaving Ann then
                // Bob.
                Assert.True(book.MergeWithActiveBook(file));
                Assert.Equal(new[] { "Ann", "Bob" }, Names(book.SavedPhonebook));

                // An empty file replaces nothing; a last line without a line break comes in.
                File.WriteAllText(file, "");
                // An empty file makes the call return false and leaves the book as it was.
                Assert.False(book.ReplaceActiveBook(file));
                Assert.Equal(new[] { "Ann", "Bob" }, Names(book.SavedPhonebook));
                File.WriteAllText(file, "Cy,4790000003");
                Assert.True(book.ReplaceActiveBook(file));
                Assert.Equal(new[] { "Cy" }, Names(book.SavedPhonebook));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SessionAndCumulativeTotalsCountTheSameBytes()
        {
            MainRoot main = myCore.MainRoot;
            CumulativeUsageStatistics cumulative = myCore.CumulativeStatistics;
            Pump(() => main.GsmHasService && myCore.ConnectionProfileManager.ActiveProfile != null);

            // ConnectDisconnect toggles: this call connects, and the one after the traffic wait
            // disconnects.
            main.ConnectDisconnect();
            Pump(() => main.RxBytes > 0 && main.TxBytes > 0);
            main.ConnectDisconnect();
            // Totals are read only after the connection reports Disconnected.
            Pump(() => myCard.Connection.Status.State == ConnectionState.Disconnected);

            // The session and the cumulative totals count the same bytes.
            UsageStatistics session = UsageStatistics.GetPersistedStatistics(myCore);
            session.GetTotalStatistics();
            Assert.True(session.RxBytes > 0);
            // The equality expects the cumulative total, kept in the fixture's fresh folder, to
            // hold only this one connection's bytes.
            Assert.Equal(session.RxBytes + session.TxBytes, cumulative.PersistedCumulativeTotal);
        }
    }
}
