/*
 * Fills the SIM phonebook mirror by queueing AT commands that run in order, each handler returning
 * Next to move on or Retry on failure. RangeParser and LengthParser store the store's use and
 * field lengths in the shared DataPhonebook. LengthParser then appends the entry read, whose
 * command needs TotalEntryCount, so it can only be queued after AT+CPBS? has answered. EntryParser
 * rebuilds the mirror from the read, and Publish sets MirrorState and notifies subscribers. An
 * empty store is published straight from LengthParser without any read.
 */
using System;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Reads the SIM phonebook into the mirror (3GPP 27.007 8.11-8.12): selects the SIM store
    /// (AT+CPBS="SM"), reads its use (AT+CPBS?) and field lengths (AT+CPBR=?), then every entry
    /// (AT+CPBR=1,&lt;total&gt;). A name ending in /H, /M, /W or /O gets that entry type, as
    /// AgentPhonebookWriteSim writes it.
    /// </summary>
    internal class AgentPhonebookReadSim : Agent
    {
        private DataPhonebook myData;
        /// <summary>True once the entry read is queued, so a retried pass does not queue it twice.</summary>
        private bool myReadQueued;

        internal AgentPhonebookReadSim(SystemPhonebook thePhonebookSystem)
        {
            myData = thePhonebookSystem.PhonebookData;
            Access = AgentAccess.Sim;
            Priority = AgentPriority.Normal;
            Log.Card(InfoString() + " constructor");
        }

        internal void Start()
        {
            ClearCmds();
            // Clearing the flag here lets every new Start queue its own entry read, even if an
            // earlier run already queued one.
            myReadQueued = false;
            AddCmd(new CmdAt(this, "AT+CPBS=\"SM\"", null, 5000, new CmdAtHandler(OkParser)));
            AddCmd(new CmdAt(this, "AT+CPBS?", "+CPBS", 5000, new CmdAtHandler(RangeParser)));
            AddCmd(new CmdAt(this, "AT+CPBR=?", "+CPBR", 5000, new CmdAtHandler(LengthParser)));
            Register();
        }

        private AgentAction OkParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                return AgentAction.Next;
            }
            Log.Error(InfoString() + " Failed to select SIM phonebook");
            return AgentAction.Retry;
        }

        /// <summary>"+CPBS: "SM",&lt;used&gt;,&lt;total&gt;"</summary>
        private AgentAction RangeParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2)
            {
                string[] fields = Utilities.ParseLine(cmd.ResponseLine(0));
                int used;
                int total;
                // The line must split into exactly three fields, with the second and third taken
                // as used and total; for example "SM",12,250 gives 12 and 250. Any other shape
                // logs an error and retries.
                if (fields.Length == 3 && int.TryParse(fields[1], out used) && int.TryParse(fields[2], out total))
                {
                    myData.UsedEntryCount = used;
                    myData.TotalEntryCount = total;
                    return AgentAction.Next;
                }
            }
            Log.Error(InfoString() + " Failed to get memory parameters");
            return AgentAction.Retry;
        }

        /// <summary>
        /// "+CPBR: (1-&lt;total&gt;),&lt;nlength&gt;,&lt;tlength&gt;". The entries are then read
        /// over the whole index range.
        /// </summary>
        private AgentAction LengthParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2)
            {
                string[] fields = Utilities.ParseLine(cmd.ResponseLine(0));
                int numberLength;
                int nameLength;
                if (fields.Length == 3 && int.TryParse(fields[1], out numberLength) && int.TryParse(fields[2], out nameLength))
                {
                    myData.NumberFieldLength = numberLength;
                    myData.NameFieldLength = nameLength;
                    // There are three cases here. With total above zero and no read queued yet,
                    // the read is appended as the next command. With total 0, the result is
                    // published at once with nothing to read. Otherwise nothing is added.
                    if (myData.TotalEntryCount > 0 && !myReadQueued)
                    {
                        myReadQueued = true;
                        AddCmd(new CmdAt(this, "AT+CPBR=1," + myData.TotalEntryCount, "+CPBR", 60000,
                            new CmdAtHandler(EntryParser)));
                    }
                    else if (myData.TotalEntryCount == 0)
                    {
                        Publish();
                    }
                    return AgentAction.Next;
                }
            }
            Log.Error(InfoString() + " Failed to get field lengths");
            return AgentAction.Retry;
        }

        /// <summary>
        /// Each entry is "&lt;index&gt;,"&lt;number&gt;",&lt;type&gt;,"&lt;text&gt;"". The text is
        /// everything after the third comma, so it may hold commas. +CME ERROR: 22 (not found)
        /// means an empty store.
        /// </summary>
        private AgentAction EntryParser(CmdAt cmd)
        {
            // For error 22 the handler goes on as if the read succeeded. The loop then usually
            // finds no entry lines, so the mirror ends empty with MirrorState Empty.
            if (cmd.Result != ATCmdResult.Ok && !(cmd.Result == ATCmdResult.CmeError && cmd.ErrorCode == 22))
            {
                Log.Error(InfoString() + " Failed to read entries");
                return AgentAction.Retry;
            }
            myData.SimPhonebookMirrorData.Clear();
            // The last response line is the final result, so it is skipped. A line with fewer than
            // four fields or a non-numeric index is dropped without an error.
            for (int i = 0; i < cmd.ResponseCount - 1; i++)
            {
                string[] fields = cmd.ResponseLine(i).Split(new char[] { ',' }, 4);
                int index;
                if (fields.Length < 4 || !int.TryParse(fields[0].Trim(), out index))
                {
                    continue;
                }
                string number = fields[1].Trim().Trim('"');
                string name = fields[3].Trim().Trim('"');
                string type = MiscStrings.PhonebookEntryType_None;
                // For example, "Shop/W" ends in "/W", so it becomes type Work with the name
                // "Shop". "A/Q" keeps type None and its full name, because only a recognised
                // letter strips the suffix.
                if (name.Length >= 2 && name[name.Length - 2] == '/')
                {
                    switch (name[name.Length - 1])
                    {
                        case 'H': type = MiscStrings.PhonebookEntryType_Home; break;
                        case 'M': type = MiscStrings.PhonebookEntryType_Mobile; break;
                        case 'W': type = MiscStrings.PhonebookEntryType_Work; break;
                        case 'O': type = MiscStrings.PhonebookEntryType_Other; break;
                    }
                    if (type != MiscStrings.PhonebookEntryType_None)
                    {
                        name = name.Substring(0, name.Length - 2);
                    }
                }
                myData.SimPhonebookMirrorData.Add(new PhonebookEntry(name, type, number, index));
            }
            // The parsed count replaces the one from AT+CPBS?, so lines that were skipped are not
            // counted as used.
            myData.UsedEntryCount = myData.SimPhonebookMirrorData.Count;
            Publish();
            return AgentAction.Next;
        }

        private void Publish()
        {
            // The state must be set before Notify so that subscribers read the new value; a used
            // count of 0 gives Empty, anything else gives Ready.
            myData.MirrorState = myData.UsedEntryCount == 0 ? PhonebookDataState.Empty : PhonebookDataState.Ready;
            Log.Card(InfoString() + " read " + myData.UsedEntryCount + " of " + myData.TotalEntryCount);
            myData.Notify(true);
        }
    }
}
