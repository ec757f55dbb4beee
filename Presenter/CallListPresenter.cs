/*
 * Keeps a log of incoming calls. Each incoming-call event is parsed from the card's ring and
 * caller-ID responses into a CallLogEntry, appended as one line to Call_List.csv, added to the
 * in-memory IncomingCallList and shown in an optional tray balloon. Start subscribes to that event
 * and reloads the list from the file, so the list begins from what the file holds. The view is
 * built on demand by ClickViewIncomingCallLog and dropped by FormClosing, and OnIncomingCall
 * refreshes it only while it exists. The file keeps raw VOICE/FAX/DATA codes, while entries in
 * memory carry the localized display text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Named list type so the presenter and view can pass the call log around as one collection; it
    /// adds no members.
    /// </summary>
    public class CallListCollection : List<CallLogEntry> { }

    /// <summary>
    /// One call-log row. All four values are plain strings: the time stamp is already formatted for
    /// display, and CallType holds either a raw code or its localized text, depending on which step
    /// last set it.
    /// </summary>
    public class CallLogEntry
    {
        private string timeStamp;
        public string name;
        private string number;
        private string callType;

        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        public string CallType
        {
            get { return callType; }
            set { callType = value; }
        }
    }

    public class CallListPresenter : ICallListPresenter
    {
        private ICallListView myView                = null;
        private PresenterCore myCore                = null;
        /// <summary>
        /// Last alert text built by OnIncomingCall, with time, name, number and call type on
        /// separate lines.
        /// </summary>
        private string myIncomingAlertMessage       = null;
        /// <summary>
        /// Entries shown in the call list view. It is created empty in the constructor and
        /// afterwards only cleared and refilled, never replaced, so the reference handed out by
        /// IncomingCallList stays current.
        /// </summary>
        private CallListCollection myIncomingCallList = null;

        public ICallListView View
        {
            get { return myView; }
        }

        public string IncomingAlertMessage
        {
            get { return myIncomingAlertMessage; }
            set { myIncomingAlertMessage = value; }
        }

        public CallListCollection IncomingCallList
        {
            get { return myIncomingCallList; }
        }

        public PresenterCore PresenterCore
        {
            get { return myCore; }
        }

        internal CallListPresenter(PresenterCore core)
        {
            myCore = core;
            myIncomingCallList = new CallListCollection();
        }

        #region ICallListPresenter

        public void Start()
        {                                                              
            myCore.CardCore.Phonebook.IncomingCallEvent.Subscribe(this.OnIncomingCall);

            // read from the file each time the form is opened
            ReadCallLogFile(myIncomingCallList);
        }

        /// <summary>
        /// Handles one incoming call. The ring response gives the call type and the caller-ID
        /// response gives the number; any type other than VOICE or FAX is logged as DATA.
        /// </summary>
        public void OnIncomingCall(object sender, EventArgs e)
        {
            Utilities.CultureOverride();
            CallLogEntry newEntry = new CallLogEntry();

            string[] items;
            string numberItem;

            string incomingCringResponse    = myCore.CardCore.Phonebook.CringResponse;
            string incomingClipResponse     = myCore.CardCore.Phonebook.ClipResponse;
            DateTime incomingTimeStamp      = myCore.CardCore.Phonebook.LastClipTimeStamp;

            // For a ring response such as '+CRING: VOICE', splitting on ':' leaves ' VOICE' in
            // items[1], which is trimmed to VOICE. A response with no colon has no items[1] and
            // throws here.
            items = incomingCringResponse.Split(':');
            newEntry.CallType = items[1].Trim();
            if ( (newEntry.CallType != "VOICE") && (newEntry.CallType != "FAX") )
                newEntry.CallType = "DATA";

            // For a caller-ID response such as '+CLIP: "12345",129', items[1] is '"12345",129',
            // and the comma split below keeps '"12345"'.
            items = incomingClipResponse.Split(':');
            numberItem = items[1].Trim();

            items = numberItem.Split(',');
            newEntry.Number = items[0].Trim();

            // Drops the first and last character, which are the quotes in the example above,
            // leaving 12345. A number shorter than two characters makes Substring throw.
            newEntry.Number = newEntry.Number.Substring(1, newEntry.Number.Length - 2);

            newEntry.TimeStamp = incomingTimeStamp.ToShortDateString() + " "
                + incomingTimeStamp.ToShortTimeString();

            // The name lookup uses the bare number, so it has to run after the quotes are removed.
            newEntry.Name = myCore.PhonebookCenter.GetNameFromNumber(newEntry.Number);

            // write the new entry out to the List file
            WriteToCallLogFile(newEntry);

            // the readable version is shown on the display
            if (newEntry.CallType == "VOICE")
                newEntry.CallType = MiscStrings.CallType_Voice;
            else if (newEntry.CallType == "FAX")
                newEntry.CallType = MiscStrings.CallType_Fax;
            else
                newEntry.CallType = MiscStrings.CallType_Data;

            // The entry is added only after its CallType has been swapped for display text. The
            // file line was written before that swap, so it still holds the raw code.
            myIncomingCallList.Add(newEntry);

            // if the list form is open, update it
            if (myView != null)
            {
                // This uses the same Disconnect/Synchronize bracket that ClickResetButton puts
                // around its Clear of the list.
                myView.Disconnect();
                myView.Synchronize();
            }

            // create string to send back for the alert
            StringBuilder stb = new StringBuilder();
            stb.Append(newEntry.TimeStamp);
            stb.Append("\r\n");
            stb.Append(newEntry.Name);
            stb.Append("\r\n");
            stb.Append(newEntry.Number);
            stb.Append("\r\n");
            stb.Append(newEntry.CallType);

            myIncomingAlertMessage = stb.ToString();

            // The alert text is stored even when the balloon is turned off, so
            // IncomingAlertMessage always reflects the latest call.
            if (myCore.UserSettings.IncomingCallNotify)
            {
                myCore.TrayPresenter.View.ShowBalloon(myIncomingAlertMessage);
            }
        }

        /// <summary>
        /// Deletes the log file and empties the list. It expects the view to be open, because
        /// myView is used without a null check.
        /// </summary>
        public void ClickResetButton()
        {
            string incomingCallFileName = PresenterCore.GetFilePath(true) + @"\Call_List.csv";
            File.Delete(incomingCallFileName);
            myView.Disconnect();
            myIncomingCallList.Clear();
            myView.Synchronize();
        }

        public void ClickViewIncomingCallLog()
        {
            // The view is built once and then reused until FormClosing clears it; the next call
            // after that builds a new one.
            if (myView == null)
            {
                myView = myCore.ViewCore.NewCallListView(this);
            }

            myView.Start();
            myView.Synchronize();
        }

        public void FormClosing()
        {
            // Dropping the reference stops OnIncomingCall from refreshing a form that has closed.
            myView = null;
        }

        public object ClickMenuHelp(object sender, string HelpPage)
        {
            myCore.DisplyHelp(sender, HelpPage);
            return null;
        }


        #endregion

        #region File I/O

        /// <summary>
        /// Refills theList from Call_List.csv and returns true. It returns false, leaving theList
        /// empty, when the file is missing or empty.
        /// </summary>
        public bool ReadCallLogFile(CallListCollection theList)
        {
            CallLogEntry newEntry;
            string filename = PresenterCore.GetFilePath(true) + @"\Call_List.csv";

            // Call_List.csv file contains a comma delimited:
            //      Time_of_call, Display_Name, Phone_Number, Call_Type

            // make sure the List is empty
            // NOTE: This means that we don't know if an Incall was also already added
            //  to the log by other software, but we will still get the incall popup
            theList.Clear();

            if (!File.Exists(filename))
            {
                return false;
            }

            if (theList == null)
            {
                return false;
            }

            // FileShare.None keeps any other open of the file out while it is being read.
            FileStream log = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None);

            // length == 0 might occur if access to file was interrupted - do not leave empty file
            if (log.Length == 0)
            {
                // The empty file is closed before it is deleted, because File.Delete cannot remove
                // a file this process still holds open without sharing.
                log.Close();
                File.Delete(filename);
                return false;
            }

            StreamReader reader = new StreamReader(log);
            string line = reader.ReadLine();
            while (line != null)
            {
                string[] tokenLine = line.Split(',');
                // Lines with fewer than four comma fields are skipped. Fields after the fourth are
                // ignored, so 'a,b,c,d,e' still loads.
                if (tokenLine.Length >= 4)
                {
                    newEntry = new CallLogEntry();

                    // convert the delimited list to individuals
                    newEntry.TimeStamp = tokenLine[0];
                    string temp = tokenLine[1];
                    newEntry.Name = temp.Replace('.', ',');         // convert back to possible commas
                    newEntry.Number = tokenLine[2];
                    newEntry.CallType = tokenLine[3];

                    // the readable version is shown on the display
                    if (newEntry.CallType == "VOICE")
                        newEntry.CallType = MiscStrings.CallType_Voice;
                    else if (newEntry.CallType == "FAX")
                        newEntry.CallType = MiscStrings.CallType_Fax;
                    else
                        newEntry.CallType = MiscStrings.CallType_Data;

                    theList.Add(newEntry);
                }
                line = reader.ReadLine();
            }
            log.Close();
            reader.Close();

            return true;
        }

        /// <summary>
        /// Appends one line, 'time,name,number,type', to Call_List.csv; FileMode.Append creates the
        /// file when it is absent. Commas in the name become periods so the name stays one field,
        /// e.g. 'Office, Main' is stored as 'Office. Main'.
        /// </summary>
        public void WriteToCallLogFile(CallLogEntry theEntry)
        {
            string filename = PresenterCore.GetFilePath(true) + @"\Call_List.csv";
            string modifiedName = theEntry.Name;            // comma in given name distorting case list open delimiters

            // make sure that the file exists - if not, create it
            FileStream log = new FileStream(filename, FileMode.Append, FileAccess.Write, FileShare.None);
            StreamWriter writer = new StreamWriter(log);

            StringBuilder stb = new System.Text.StringBuilder();

            stb.Append(theEntry.TimeStamp);
            stb.Append(",");

            modifiedName = theEntry.Name.Replace(',', '.');         // convert any commas in a contact name
            stb.Append(modifiedName);
            stb.Append(",");

            stb.Append(theEntry.Number);
            stb.Append(",");
            stb.Append(theEntry.CallType);
            // CRLF ends each record, and ReadLine splits on it when the file is loaded.
            stb.Append("\r\n");

            writer.Write(stb);

            // Closing the writer flushes the buffered text to the file.
            writer.Close();
            log.Close();
        }
        #endregion

    }
}
