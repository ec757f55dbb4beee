/*
 * Drives the messages window, SMS writing, forwarding and re-sending, status reports, the SIM
 * phonebook window and the incoming call log through the presenters of one shared started program,
 * which the StartedProgram fixture gives every test in the class. The card side is checked by
 * sending AT commands through CardCore.SendATCmd and pumping the message loop until the answer
 * comes. Card work ends later than the call that starts it, so the tests wait with
 * PresenterTests.Pump on a condition rather than asserting at once. Messages, phonebook entries
 * and settings stay in the program between tests, so tests tag texts with a Guid, delete what they
 * add, restore settings and close their windows in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View;
using Xunit;

namespace WirelessManager.Tests
{
    /// <summary>
    /// The messages window, writing and receiving SMS, the SIM phonebook window and the incoming
    /// call list, through the presenters as PresenterCore joins them with the real views; the
    /// card side is read back with AT commands, as the AT terminal would.
    /// </summary>
    public class MessagingJobTests : IClassFixture<StartedProgram>
    {
        /// <summary>
        /// Messages sent here come back into the SIM inbox, which several tests wait for to show
        /// that a send went through the card.
        /// </summary>
        private const string OwnNumber = "+4740001234";
        private readonly PresenterCore myCore;
        private readonly CardCore myCard;

        public MessagingJobTests(StartedProgram program)
        {
            myCore = program.Core;
            myCard = program.Card;
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // Searches child controls at every depth; with no control of that name, indexing [0]
            // throws and the test fails.
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Scans the folder by index and returns the first match, or null when none matches, so
        /// callers can both wait for a message to appear and assert it is gone.
        /// </summary>
        private TextMessage Message(MessageFolder folder, Predicate<TextMessage> match)
        {
            for (int i = 0; i < myCore.MessageCenter.ListCount(folder); i++)
            {
                if (match(myCore.MessageCenter.GetMessage(folder, i)))
                {
                    return myCore.MessageCenter.GetMessage(folder, i);
                }
            }
            return null;
        }

        private TextMessage Message(MessageFolder folder, string text)
        {
            return Message(folder, m => m.Text == text);
        }

        /// <summary>
        /// The card's answer to a command typed as in the AT terminal.
        /// </summary>
        private string At(string command)
        {
            string answer = null;
            // The callback turns a null text into empty, so even an answer without text ends the
            // wait below.
            myCard.SendATCmd(command, 30000, (sender, e) => answer = e.Text ?? string.Empty);
            // Pumps the message loop until the callback has set the answer; the callback relies on
            // that loop to run.
            PresenterTests.Pump(() => answer != null);
            return answer;
        }

        /// <summary>
        /// Selects the grid row that shows the text, as a click on it does.
        /// </summary>
        private static void SelectRow(MessagesPresenter messages, Form view, string text)
        {
            // Compares the text with every cell of every row; text.Equals(object) is false for
            // cell values that are not strings, and only the first matching row is selected.
            foreach (DataGridViewRow row in Find<DataGridView>(view, "dataGridViewMessages").Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (text.Equals(cell.Value))
                    {
                        messages.SelectRows(new List<DataGridViewRow> { row });
                        return;
                    }
                }
            }
            Assert.True(false, "no row shows " + text);
        }

        [Fact]
        public void OpeningASimMessageMarksItReadOnTheSimAndSaveMovesItToReceived()
        {
            const string welcome = "Welcome to Telda Mobile";
            // The message is read from the SIM by the message center, not added here, so the test
            // waits for it before using it.
            PresenterTests.Pump(() => Message(MessageFolder.SimInbox, welcome) != null);
            TextMessage message = Message(MessageFolder.SimInbox, welcome);
            // Kept so the SIM slot can be queried with AT commands after the message has been
            // opened and moved.
            int simIndex = message.SimIndex;
            Form view = (Form)myCore.StartMessagesPresenter();
            MessagesPresenter messages = myCore.MessagesPresenter;
            try
            {
                messages.ClickTreeNode("NodeInbox");
                SelectRow(messages, view, welcome);
                ((Form)messages.ClickButtonOpen()).Close();
                Assert.True(message.Opened);
                // In the +CMGR answer the first field is the message status; 1 means received and
                // read, so the wait ends once opening has reached the SIM.
                PresenterTests.Pump(() => At("AT+CMGR=" + simIndex).Contains("+CMGR: 1,"));

                // Copy puts a message of its own in Received; the inbox one keeps its SIM slot.
                SelectRow(messages, view, welcome);
                messages.ClickButtonCopy();
                TextMessage copy = Message(MessageFolder.Received, welcome);
                Assert.NotSame(message, copy);
                Assert.Equal(simIndex, message.SimIndex);
                // The copy is deleted so that the Received folder holds only one message with this
                // text when the Save step looks it up.
                myCore.MessageCenter.DeleteMessage(MessageFolder.Received, copy);

                SelectRow(messages, view, welcome);
                messages.ClickButtonSave();
                Assert.Null(Message(MessageFolder.SimInbox, welcome));
                // Save moves the same object, not a copy, out of the SIM inbox into Received.
                Assert.Same(message, Message(MessageFolder.Received, welcome));
                // AT+CMGL=4 lists every stored message; the wait ends when the old slot no longer
                // appears, i.e. the message was deleted from the SIM.
                PresenterTests.Pump(() => !At("AT+CMGL=4").Contains("+CMGL: " + simIndex + ","));
            }
            finally
            {
                view.Close();
            }
        }

        [Fact]
        public void ForwardedUnicodeTextComesBackThroughTheCardAsItWasWrittenAndShowsInTheReadView()
        {
            // Cyrillic letters are outside the 7-bit alphabet, so the message has to go as 16-bit
            // text, which the assertion on the Sent copy checks.
            const string text = "Привет, Жук";
            TextMessage original = new TextMessage("+4790000200", "forward me");
            myCore.MessageCenter.AddMessage(MessageFolder.Received, original);
            Form view = (Form)myCore.StartMessagesPresenter();
            try
            {
                myCore.MessagesPresenter.ClickTreeNode("NodeReceived");
                SelectRow(myCore.MessagesPresenter, view, "forward me");
                Form write = (Form)myCore.MessagesPresenter.ClickButtonForward();
                TextBox body = Find<TextBox>(write, "textBoxBody");
                Button send = Find<Button>(write, "buttonSend");
                Assert.Equal("forward me", body.Text);
                // Send waits for an address.
                Assert.False(send.Enabled);
                Find<TextBox>(write, "textBoxAddress").Text = OwnNumber;
                body.Text = text;
                Assert.NotEqual(string.Empty, Find<Label>(write, "labelCharacters").Text);
                Assert.True(send.Enabled);
                send.PerformClick();
                // A successful send closes the write window, leaving it disposed.
                Assert.True(write.IsDisposed);

                // Sent to the own number, the text both lands in Sent and comes back into the SIM
                // inbox, where its decoding can be checked.
                PresenterTests.Pump(() => Message(MessageFolder.SimInbox, text) != null
                    && Message(MessageFolder.Sent, text) != null);
                Assert.Equal(MessageFormat.SixteenBit, Message(MessageFolder.Sent, text).Format);

                ReadMessagePresenter read = new ReadMessagePresenter(myCore, Message(MessageFolder.SimInbox, text), MessageFolder.SimInbox);
                read.Start();
                Form shown = (Form)read.View;
                Assert.Equal(text, Find<TextBox>(shown, "textBoxBody").Text);
                // The trimmed plus sign lets the assertion accept the address with or without a
                // leading plus.
                Assert.EndsWith(OwnNumber.TrimStart('+'), Find<TextBox>(shown, "textBoxAddress").Text);
                shown.Close();
                // Closing the form clears the presenter's view.
                Assert.Null(read.View);
            }
            finally
            {
                view.Close();
            }
        }

        [Fact]
        public void TextTheAllowedCharacterSetsCannotCarryIsTakenOffAsItIsTyped()
        {
            myCore.UserSettings.SmsCharacterSet = (int)MessageFormat.SevenBit;
            Form write = (Form)myCore.StartWriteMessagePresenter(new PhonebookCacheCollection());
            try
            {
                TextBox body = Find<TextBox>(write, "textBoxBody");
                // With only 7-bit text allowed, the Cyrillic letters are taken off as soon as the
                // text is set, leaving "Hello ".
                body.Text = "Hello Жук";
                Assert.Equal("Hello ", body.Text);

                // Sent as UCS2, "{" still counts two septets: the 336th passes ten parts and is
                // taken off.
                myCore.UserSettings.SmsCharacterSet = (int)MessageFormat.SixteenBit;
                // 335 braces count 670 septets, exactly ten parts of 67; the appended brace would
                // make 672, so it is removed and the text stays at 335.
                body.Text = new string('{', 335);
                body.Text += "{";
                Assert.Equal(new string('{', 335), body.Text);
            }
            finally
            {
                // Restored so later tests do not inherit the restricted character set.
                myCore.UserSettings.SmsCharacterSet = 0;
                write.Close();
            }
        }

        [Fact]
        public void ReSendSendsTheFailedOutboxMessageAgain()
        {
            // A fresh Guid keeps the text unique, since folders keep messages from earlier tests.
            string text = "Again " + Guid.NewGuid().ToString("N");
            TextMessage failed = new TextMessage(OwnNumber, text);
            failed.SendFailed = true;
            myCore.MessageCenter.AddMessage(MessageFolder.Outbox, failed);
            Form view = (Form)myCore.StartMessagesPresenter();
            MessagesPresenter messages = myCore.MessagesPresenter;
            try
            {
                // The presenter reports a send failure because the outbox holds a message marked
                // as failed.
                Assert.True(messages.SendFailure);
                messages.ClickTreeNode("NodeOutbox");
                SelectRow(messages, view, text);
                messages.ClickButtonReSend();

                PresenterTests.Pump(() => Message(MessageFolder.Sent, text) != null);
                Assert.Null(Message(MessageFolder.Outbox, text));
                // A successful re-send clears the failure mark on the same object.
                Assert.False(failed.SendFailed);
                PresenterTests.Pump(() => Message(MessageFolder.SimInbox, text) != null);

                // Radio off, a new message waits in the outbox; deleted there, it is not sent
                // and does not come back once the radio is on.
                myCore.MainPresenter.ClickButtonEnableRadio();
                // The button toggles the radio; this first click turns it off.
                PresenterTests.Pump(() => !myCard.Hardware.Radio.IsOn);
                PhonebookCacheCollection to = new PhonebookCacheCollection();
                to.Add(new PhonebookEntry(null, OwnNumber));
                // With the radio off the message stays in the outbox, where the next line finds
                // and deletes it.
                myCore.MessageCenter.Send(to, "Gone " + text, MessageFormat.Unknown, false);
                myCore.MessageCenter.DeleteMessage(MessageFolder.Outbox, Message(MessageFolder.Outbox, "Gone " + text));
                // The second click turns the radio back on.
                myCore.MainPresenter.ClickButtonEnableRadio();
                myCore.MessageCenter.Send(to, "After " + text, MessageFormat.Unknown, false);
                // Once the later message is sent, the deleted one would have been sent by now too
                // if it were still queued.
                PresenterTests.Pump(() => Message(MessageFolder.Sent, "After " + text) != null);
                Assert.Null(Message(MessageFolder.Sent, "Gone " + text));
                foreach (DataGridViewRow row in Find<DataGridView>(view, "dataGridViewMessages").Rows)
                {
                    Assert.DoesNotContain(row.Cells.Cast<DataGridViewCell>(), cell => ("Gone " + text).Equals(cell.Value));
                }
            }
            finally
            {
                // Waits for network service after the radio toggles so the following tests start
                // with a registered card.
                PresenterTests.Pump(() => myCard.Network.Service.HasService);
                view.Close();
            }
        }

        [Fact]
        public void StatusReportAndIncomingMessageReachTheInboxAndTheNewMessageIndicator()
        {
            string text = "Report " + Guid.NewGuid().ToString("N");
            PhonebookCacheCollection to = new PhonebookCacheCollection();
            to.Add(new PhonebookEntry(null, "+4790000123"));
            to.Add(new PhonebookEntry(null, OwnNumber));
            // Taken before sending, so the later check compares against the count before the
            // report and message arrived.
            int unread = myCore.MessageCenter.GetSimInboxUnreadSimMessageCount();

            // The last argument asks for a status report; the external recipient's report comes
            // back as a SIM inbox message containing "Delivered", and the copy to the own number
            // arrives as well.
            myCore.MessageCenter.Send(to, text, MessageFormat.Unknown, true);
            PresenterTests.Pump(() => Message(MessageFolder.SimInbox, text) != null
                && Message(MessageFolder.SimInbox, m => m.Address == "+4790000123" && m.Text.Contains("Delivered")) != null);
            Assert.True(myCore.MainPresenter.NewMessage);
            Assert.True(myCore.MessageCenter.GetSimInboxUnreadSimMessageCount() > unread);
        }

        [Fact]
        public void SimEntryAddedReachesTheSimAndMovesToTheSavedBookAndIsFoundThere()
        {
            PhonebookCenter book = myCore.PhonebookCenter;
            Form view = (Form)myCore.StartPhonebookPresenter();
            PhonebookPresenter presenter = myCore.PhonebookPresenter;
            try
            {
                // Waits until the SIM book has been read from the card.
                PresenterTests.Pump(() => book.SimPhonebook.Count > 0);
                // While the SIM book is read, find works and add, import and export wait; an empty
                // book takes a first entry.
                ToolStrip bar = Find<ToolStrip>(view, "toolStripMain");
                ((IPhonebookView)view).ShowPhonebookStatus(PhonebookType.SimPhonebook, PhonebookDataState.PbInitializing);
                Assert.True(bar.Items["toolStripButtonFind"].Enabled);
                Assert.False(bar.Items["toolStripButtonNew"].Enabled);
                ((IPhonebookView)view).ShowPhonebookStatus(PhonebookType.SavedPhonebook, PhonebookDataState.Empty);
                Assert.True(bar.Items["toolStripButtonNew"].Enabled);
                ((IPhonebookView)view).ShowPhonebookStatus(PhonebookType.SimPhonebook, PhonebookDataState.Ready);
                Assert.True(book.ProcessNewEntryAdd(new PhonebookEntry("Zed Test", "M", "+4790000111", 0), true));
                // AT+CPBR=1,100 reads SIM entries 1 to 100; names are quoted, so the quote before
                // the name marks a name field.
                PresenterTests.Pump(() => At("AT+CPBR=1,100").Contains("\"Zed Test"));
                Assert.Contains("Telda Service", At("AT+CPBR=1,100"));

                // The SIM book, sorted by name, shows the new entry last; it is clicked and moved.
                presenter.ClickSimPhonebookIcon();
                DataGridView grid = Find<DataGridView>(view, "dataGridViewPhonebook");
                int rows = grid.Rows.Count;
                // Sorted by name, "Zed Test" comes last here.
                DataGridViewRow last = grid.Rows[rows - 1];
                Assert.Equal("Zed Test", last.Cells["Name"].Value);
                // Both the current cell and the selection are set, as a click on the row would set
                // them.
                grid.CurrentCell = last.Cells["Name"];
                last.Selected = true;
                presenter.ClickMenuActionMoveTo();

                Assert.Equal(rows - 1, grid.Rows.Count);
                Assert.Contains(book.SavedPhonebook, entry => entry.Name == "Zed Test");
                // Moving writes the entry to Phonebook.csv; the pattern allows an optional "/M"
                // after the name.
                Assert.Matches("Zed Test(/M)?,\\+4790000111", File.ReadAllText(PresenterCore.GetFilePath(true) + "\\Phonebook.csv"));
                PresenterTests.Pump(() => !At("AT+CPBR=1,100").Contains("\"Zed Test"));

                // Find runs through the SIM book, then goes on in the saved one.
                ToolStripTextBox find = (ToolStripTextBox)Find<ToolStrip>(view, "toolStripMain").Items["toolStripFindTextBox"];
                // Lower-case "zed" finds "Zed Test", so this search ignores case.
                find.Text = "zed";
                presenter.ClickToolBarFind();
                Assert.False(book.IsSimPhonebookActive);
                Assert.Equal("Zed Test", grid.SelectedRows[0].Cells["Name"].Value);

                // A text no entry holds: the error box names it and the window stays.
                List<string> shown = new List<string>();
                // A Windows Forms timer ticks on the UI thread, so it still runs while a modal box
                // blocks the test in its own loop, and closes that box.
                Timer closer = new Timer();
                closer.Interval = 100;
                closer.Tick += delegate
                {
                    // Goes backwards because closing a form removes it from OpenForms.
                    for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                    {
                        Form box = Application.OpenForms[i];
                        if (box.Modal)
                        {
                            // Reads the box's text from a non-public field when its type has one,
                            // otherwise falls back to the caption.
                            FieldInfo message = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            shown.Add(message == null ? box.Text : (string)message.GetValue(box));
                            box.Close();
                        }
                    }
                };
                closer.Start();
                find.Text = "zzz";
                presenter.ClickToolBarFind();
                closer.Stop();
                // Exactly one box must have appeared, and it must name the searched text.
                Assert.Contains("zzz", Assert.Single(shown));
                Assert.True(view.Visible);

                // Export, then Cancel: the file of the last export is not written again.
                string exported = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
                ((SaveFileDialog)typeof(PhonebookView).GetField("saveFileDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).FileName = exported;
                closer.Start();
                presenter.ClickMenuFileExport();
                closer.Stop();
                // The dialog is closed by the timer, counting as the second shown box and acting
                // as Cancel, so nothing is written.
                Assert.Equal(2, shown.Count);
                Assert.False(File.Exists(exported));
            }
            finally
            {
                view.Close();
            }
        }

        [Fact]
        public void EveryPhonebookControlTextHasAText()
        {
            foreach (PhonebookViewControlText text in Enum.GetValues(typeof(PhonebookViewControlText)))
            {
                // The enum value name is the assertion message, so a failure names the value that
                // lacks text.
                Assert.False(string.IsNullOrEmpty(DataTranslation.PhonebookViewControlText(text)), text.ToString());
            }
        }

        [Fact]
        public void IncomingCallIsLoggedWithTheSimNameAndResetClearsTheLog()
        {
            string file = PresenterCore.GetFilePath(true) + "\\Call_List.csv";
            myCore.MainPresenter.ClickMenuViewIncomingCallLog();
            CallListPresenter calls = myCore.CallListPresenter;
            Form view = null;
            foreach (Form open in Application.OpenForms)
            {
                // Keeps the last CallListView among the open forms.
                view = open is CallListView ? open : view;
            }
            try
            {
                int count = calls.IncomingCallList.Count;
                // The test sends this command and expects exactly one new entry in the incoming
                // call list.
                At("AT*XRING=\"+4740000200\"");
                PresenterTests.Pump(() => calls.IncomingCallList.Count == count + 1);

                CallLogEntry entry = calls.IncomingCallList[count];
                // The name comes from the SIM book entry whose number matches the caller.
                Assert.Equal("Telda Service", entry.Name);
                Assert.Equal("+4740000200", entry.Number);
                Assert.Equal(MiscStrings.CallType_Voice, entry.CallType);
                // Each logged call appends a line ending with name, number and call type, then
                // CRLF.
                Assert.EndsWith(",Telda Service,+4740000200,VOICE\r\n", File.ReadAllText(file));

                calls.ClickResetButton();
                // Reset deletes the log file and empties the list.
                Assert.False(File.Exists(file));
                Assert.Empty(calls.IncomingCallList);
            }
            finally
            {
                view.Close();
            }
        }
    }
}
