using System;
using System.Collections.Generic;
using System.Text;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Agent that turns the phonebook change list into AT+CPBW writes to the SIM and then reads the
    /// SIM memory counts again.
    /// </summary>
    internal class AgentPhonebookWriteSim : Agent
    {
        /// <summary>SIM update command list</summary>
        private List<string> simUpdateCommands;

        /// <summary>Access to phonebook</summary>
        private DataPhonebook myData;

        /// <summary>Access to sim update progress data</summary>
        private PhonebookProgressData mySimUpdateObject;

        /// <summary>Where are we in the write update array</summary>
        private int writeProgressCount;

        /// <summary>The number of slot in the sim</summary>
        private int myMaxSimIndexPossible;

        /// <summary>Used sim indexes</summary>
        private bool[] simIndexIsUsed;

        /// <summary>How many times have we tried to handle this operation</summary>
        private int retryCount;

        /// <summary>Sim Entry Types in local language </summary>
        private string langHome;
        private string langMobile;
        private string langWork;
        private string langOther;

        /// <summary>Constructor</summary>
        internal AgentPhonebookWriteSim(SystemPhonebook thePhonebookSystem)
        {
            // optimize access to phonebook parts
            myData = thePhonebookSystem.PhonebookData;
            // With no changes the constructor returns early. No commands are queued and the index
            // array and progress object are left unset.
            if (myData.SimPhonebookChangeData.Count == 0)
            {
                // there is nothing to do
                return;
            }

            myMaxSimIndexPossible = myData.TotalEntryCount;
            // The array has one extra slot so that SIM indexes 1..TotalEntryCount can be used
            // directly. Slot 0 is reserved inside this agent to mean "index not known".
            simIndexIsUsed = new bool[myMaxSimIndexPossible + 1];
            mySimUpdateObject = thePhonebookSystem.SimUpdateProgress;
            simUpdateCommands = new List<string>(); ;
            Access = AgentAccess.Sim;
            simUpdateCommands.Clear();
            mySimUpdateObject.LastOperationFailed = false;
            mySimUpdateObject.Notify(false);
            retryCount = 0;

            // Entry types are compared with these localized strings, so a Type written in any
            // other language gets no type suffix.
            langHome = MiscStrings.PhonebookEntryType_Home;
            langMobile = MiscStrings.PhonebookEntryType_Mobile;
            langWork = MiscStrings.PhonebookEntryType_Work;
            langOther = MiscStrings.PhonebookEntryType_Other;

            switch (myData.MirrorChangeType)
            {

                case PhonebookMirrorChangeType.AddEntries:
                    // Need to generate the write data, the SIM indexes
                    ModifyChangeEntrySimIndexes();
                    BuildListOfAddCommands();
                    break;
                case PhonebookMirrorChangeType.ModifyEntry:
                    // the SIM index of the entry is the same as the entry was..
                    // so update AT+CPBW=<index><number><type><text> (no need to modify)
                    BuildListOfAddCommands();
                    break;
                case PhonebookMirrorChangeType.ReplaceAllEntries:
                    // Starting from the used-slot map of the mirror, slots 1..n are marked free
                    // for the n change entries. Only slots still marked used after that get a
                    // delete command. With 3 changes and mirror slots 2, 5 and 7, only slots 5 and
                    // 7 are deleted.
                    GenerateSimIndexUsedList();
                    // Remove indexes that should be used in this change.
                    for (int i = 0; i < myData.SimPhonebookChangeData.Count; i++)
                    {
                        simIndexIsUsed[i + 1] = false;
                    }
                    // build add commands for the changeData
                    BuildListOfAddCommands();
                    // Delete old entries.
                    for (int j = 1; j < (myMaxSimIndexPossible + 1); j++)
                    {
                        if (simIndexIsUsed[j])
                        {
                            StringBuilder tmpBuilder = new StringBuilder();
                            // AT+CPBW with only an index and no number or text erases that SIM
                            // entry.
                            tmpBuilder.Append("AT+CPBW=");
                            tmpBuilder.Append(j.ToString());
                            simUpdateCommands.Add(tmpBuilder.ToString());
                        }

                    }
                    break;
                case PhonebookMirrorChangeType.DeleteEntries:
                    // The delete commands use the SIM indexes already stored on the change
                    // entries. No free-slot search is done here.
                    simUpdateCommands.Clear();
                    BuildListOfDeleteCommands();
                    break;
                case PhonebookMirrorChangeType.NoChange:
                    break;
            }

            // Each write gets a 5 second timeout and goes through OkParser, which counts progress
            // and handles retries.
            for (int i1 = 0; i1 < simUpdateCommands.Count; i1++)
            {
                CmdAt cmdSimWrite = new CmdAt(this,
                simUpdateCommands[i1], "+CPBW", 5000,
                new CmdAtHandler(OkParser));
                AddCmd(cmdSimWrite);
            }

            // verify that the SIM card memory is intact //////
            CmdAt cmdGetSimMemory = new CmdAt(this,
                "AT+CPBS?", "+CPBS", 5000,
                new CmdAtHandler(rangeParser));
            AddCmd(cmdGetSimMemory);
        }

        /// <summary>
        /// Adds used SIM indexes to a boolean array
        //  zero position is used internaly in this agent, as a
        //  function for change entries with SIM index not known.
        /// </summary>
        private void GenerateSimIndexUsedList()
        {
            // Resets slots 1..TotalEntryCount and marks slot 0 as used, so the free-slot search
            // never picks index 0.
            int upper = myData.TotalEntryCount; ;
            for (int i = 1; i < (upper + 1); i++)
            {
                simIndexIsUsed[i] = false;
            }
            simIndexIsUsed[0] = true;
            if (myData.SimPhonebookMirrorData.Count > 0)
            {
                for (int i = 0; i < myData.SimPhonebookMirrorData.Count; i++)
                {
                    // Mirror entries with SimIndex 0 or below have no slot and are skipped. An
                    // index above TotalEntryCount would fall outside the array.
                    if (myData.SimPhonebookMirrorData[i].SimIndex > 0)
                    {
                        // Mark as used
                        simIndexIsUsed[myData.SimPhonebookMirrorData[i].SimIndex] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Assign a free SIM index to all the entres in the change list.
        /// </summary>
        private void ModifyChangeEntrySimIndexes()
        {
            Log.Card("ModifyChangeEntrySimIndexes " + (myData.SimPhonebookChangeData.Count).ToString());
            if (myData.SimPhonebookChangeData.Count == 0)
            {
                return;
            }
            GenerateSimIndexUsedList();
            for (int i = 0; i < myData.SimPhonebookChangeData.Count; i++)
            {
                int tmp = 0;
                // find the first free index
                while (tmp < (myMaxSimIndexPossible + 1) && simIndexIsUsed[tmp])
                {
                    tmp++;
                }
                // If the SIM is full, the entry keeps the SimIndex it had before.
                if (tmp < (myMaxSimIndexPossible + 1))
                {
                    myData.SimPhonebookChangeData[i].SimIndex = tmp;
                    simIndexIsUsed[tmp] = true;
                }
            }
        }

        /// <summary>Removes characters that would break a quoted AT command parameter</summary>
        private static string AtSafe(string value)
        {
            if (value == null)
            {
                return value;
            }
            // A null value is returned as it is, and StringBuilder.Append(null) adds nothing.
            return value.Replace("\"", "").Replace("\r", "").Replace("\n", "");
        }

        /// <summary>
        /// Builds command list for adding a contact in the SIM card
        /// </summary>
        private void BuildListOfAddCommands()
        {
            if (myData.SimPhonebookChangeData.Count == 0)
            {
                return;
            }
            simUpdateCommands.Clear();

            for (int i = 0; i < myData.SimPhonebookChangeData.Count; i++)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("AT+CPBW=");
                sb.Append(myData.SimPhonebookChangeData[i].SimIndex);
                sb.Append(",\"");
                sb.Append(AtSafe(myData.SimPhonebookChangeData[i].Number));
                // Type 129 is the TON/NPI value for an unknown-format number, so it is sent for
                // every number, including those starting with "+".
                sb.Append("\", 129, \"");
                sb.Append(AtSafe(myData.SimPhonebookChangeData[i].Name));
                // Add type indicator character to edit string.
                if (myData.SimPhonebookChangeData[i].Type == langHome)
                {
                    sb.Append("/H");
                }
                else if (myData.SimPhonebookChangeData[i].Type == langMobile)
                {
                    sb.Append("/M");
                }
                else if (myData.SimPhonebookChangeData[i].Type == langWork)
                {
                    sb.Append("/W");
                }
                else if (myData.SimPhonebookChangeData[i].Type == langOther)
                {
                    sb.Append("/O");
                }
                sb.Append("\"");
                simUpdateCommands.Add(sb.ToString());
            };

        }

        /// <summary>
        /// Builds the command list for deleting from the SIM
        /// </summary>
        private void BuildListOfDeleteCommands()
        {
            if (myData.SimPhonebookChangeData.Count == 0)
            {
                return;
            }
            for (int i = 0; i < myData.SimPhonebookChangeData.Count; i++)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("AT+CPBW=");
                sb.Append(myData.SimPhonebookChangeData[i].SimIndex);
                simUpdateCommands.Add(sb.ToString());
            };
        }

        /// <summary>Hand over</summary>
        public void Start()
        {
            Register();
        }

        /// <summary>Receive the result of a SIM write</summary>
        private AgentAction OkParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                // how much of the update has been done
                writeProgressCount++;
                // Integer percentage of the change count. The command list can be longer than the
                // change list, because a replace-all adds delete commands. For example, 3 changes
                // plus 2 deletes give 5 OKs, so 5*100/3 = 166, which is clamped to 100.
                mySimUpdateObject.ProgressValue = (100 * writeProgressCount) / myData.SimPhonebookChangeData.Count;
                if (mySimUpdateObject.ProgressValue > 100)
                {
                    mySimUpdateObject.ProgressValue = 100;
                }
                // set the progress values
                mySimUpdateObject.LastOperationFailed = false;
                mySimUpdateObject.Notify(false);
                // The retry counter is shared by all commands and is reset after every success, so
                // each command gets its own 5 tries.
                retryCount = 0;
                return AgentAction.Next;
            }
            else
            {
                // set the progress values
                mySimUpdateObject.LastOperationFailed = true;
                mySimUpdateObject.Notify(false);
                Log.Error("AgentPhonebookWrite Failed to write SIM");
                retryCount++;
                if (retryCount < 5)
                {
                    // A failed write goes to the back of the queue and is tried again after the
                    // other commands. On the fifth failure in a row the whole agent aborts.
                    return AgentAction.BackOfTheLine;
                }
                else
                {
                    retryCount = 0;
                    Log.Error("AgentPhonebookWrite ABORTED");
                    return AgentAction.Abort;
                }
            }
        }

        /// <summary>Receive the SIM memory parameters</summary>
        private AgentAction rangeParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                // The +CPBS reply is split on commas and must have exactly three fields: storage,
                // used and total. Any other shape gives a retry.
                string[] bp = cmd.ResponseLine(0).Split(new char[] { ',' });
                if (bp.Length == 3)
                {
                    myData.UsedEntryCount = int.Parse(bp[1]);
                    myData.TotalEntryCount = int.Parse(bp[2]);
                    return AgentAction.Next;
                }
            }
            Log.Error("AgentPhonebookRead Failed to get memory parameters");
            return AgentAction.Retry;
        }

        /// <summary>
        /// This finishes the phonebook SIM update and sets the mirror state
        /// from the number of used entries.
        /// </summary>
        internal override void Finish()
        {
            base.Finish();
            // The mirror state follows the used count read by the final memory query, not the
            // contents of the mirror list.
            if (myData.UsedEntryCount == 0)
            {
                myData.MirrorState = PhonebookDataState.Empty;
            }
            else
            {
                myData.MirrorState = PhonebookDataState.Ready;
            }
            myData.Notify(true);

        }

    }
}
