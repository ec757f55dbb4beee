using System;
using System.Collections.Generic;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Reads and writes the SIM's preferred operator list (AT+CPOL, 3GPP 27.007 7.19) and reads
    /// the ME's operator names (AT+COPN, 7.21). Each job ends by moving PreferredNetworkState to
    /// its Done state (or AgentReadError / NotSupported) and notifying.
    /// </summary>
    internal class AgentPrefNetworks : Agent
    {
        /// <summary>+CME ERROR: 4, operation not supported.</summary>
        private const int CmeOperationNotSupported = 4;

        private PreferredNetworkData myData;
        /// <summary>SIM indexes that held an entry at the last read.</summary>
        private List<int> mySimIndexes;

        internal AgentPrefNetworks(PreferredNetworkData data)
        {
            myData = data;
            mySimIndexes = new List<int>();
            Access = AgentAccess.Sim;
            Priority = AgentPriority.Interactive;
            Log.Card(InfoString() + " constructor");
        }

        /// <summary>Reads the operator name list into CopnCache.</summary>
        internal void PopulateCOPNCache()
        {
            ClearCmds();
            AddCmd(new CmdAt(this, "AT+COPN", "+COPN", 60000, new CmdAtHandler(CopnParser)));
            Register();
        }

        /// <summary>
        /// Reads the list size, switches the list to numeric operators and reads the list into
        /// PreferredNetworkCache; names come from CopnCache.
        /// </summary>
        internal void PopulatePrefNetCache()
        {
            ClearCmds();
            AddCmd(new CmdAt(this, "AT+CPOL=?", "+CPOL", 10000, new CmdAtHandler(RangeParser)));
            AddCmd(new CmdAt(this, "AT+CPOL=,2", null, 10000, new CmdAtHandler(FormatParser)));
            AddCmd(new CmdAt(this, "AT+CPOL?", "+CPOL", 20000, new CmdAtHandler(ListParser)));
            Register();
        }

        /// <summary>
        /// Writes PreferredNetworkCache to the SIM in its order: the entries read last are
        /// deleted, then each entry is written at index 1, 2, ...
        /// </summary>
        internal void UpdatePreferredList()
        {
            ClearCmds();
            foreach (int index in mySimIndexes)
            {
                AddCmd(new CmdAt(this, "AT+CPOL=" + index, null, 10000, new CmdAtHandler(WriteParser)));
            }
            for (int i = 0; i < myData.PreferredNetworkCache.Count; i++)
            {
                string command = String.Format("AT+CPOL={0},2,\"{1}\"", i + 1, myData.PreferredNetworkCache[i].Plmn);
                AddCmd(new CmdAt(this, command, null, 10000, new CmdAtHandler(WriteParser)));
            }
            AddCmd(new CmdAt(this, "AT+CPOL?", "+CPOL", 20000, new CmdAtHandler(WrittenParser)));
            Register();
        }

        /// <summary>Ends the job with the given state, telling the page.</summary>
        private AgentAction Done(PrefNetState state)
        {
            Log.Card(InfoString() + " " + state);
            myData.PreferredNetworkState = state;
            myData.Notify(true);
            return state == PrefNetState.AgentReadError || state == PrefNetState.NotSupported
                ? AgentAction.Abort : AgentAction.Next;
        }

        private AgentAction Failed(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.CmeError && cmd.ErrorCode == CmeOperationNotSupported)
            {
                return Done(PrefNetState.NotSupported);
            }
            return Done(PrefNetState.AgentReadError);
        }

        private static string Unquote(string text)
        {
            return text.Trim().Trim('"');
        }

        /// <summary>Lines "&lt;numeric&gt;","&lt;alpha&gt;".</summary>
        private AgentAction CopnParser(CmdAt cmd)
        {
            if (cmd.Result != ATCmdResult.Ok)
            {
                return Failed(cmd);
            }
            myData.CopnCache.Clear();
            for (int i = 0; i < cmd.ResponseCount - 1; i++)
            {
                string[] fields = cmd.ResponseLine(i).Split(new char[] { ',' }, 2);
                if (fields.Length == 2)
                {
                    myData.CopnCache.Add(new NetworkEntry(Unquote(fields[0]), Unquote(fields[1]), myData.CopnCache.Count));
                }
            }
            return Done(PrefNetState.DoneReadCOPN);
        }

        /// <summary>"+CPOL: (1-&lt;last&gt;),(&lt;formats&gt;)": the last index is the list size.</summary>
        private AgentAction RangeParser(CmdAt cmd)
        {
            if (cmd.Result != ATCmdResult.Ok || cmd.ResponseCount != 2)
            {
                return Failed(cmd);
            }
            string range = cmd.ResponseLine(0).Split(',')[0].Trim('(', ')', ' ');
            int last;
            if (!int.TryParse(range.Substring(range.IndexOf('-') + 1), out last))
            {
                return Done(PrefNetState.AgentReadError);
            }
            myData.MaxPreferredIndex = last;
            return AgentAction.Next;
        }

        private AgentAction FormatParser(CmdAt cmd)
        {
            if (cmd.Result != ATCmdResult.Ok)
            {
                return Failed(cmd);
            }
            return AgentAction.Next;
        }

        /// <summary>
        /// Lines "&lt;index&gt;,2,"&lt;numeric&gt;"[,&lt;AcT&gt;...]" read into the cache.
        /// </summary>
        private bool ReadList(CmdAt cmd)
        {
            if (cmd.Result != ATCmdResult.Ok)
            {
                return false;
            }
            myData.PreferredNetworkCache.Clear();
            mySimIndexes.Clear();
            for (int i = 0; i < cmd.ResponseCount - 1; i++)
            {
                string[] fields = Utilities.ParseLine(cmd.ResponseLine(i));
                int index;
                if (fields.Length < 3 || !int.TryParse(fields[0], out index))
                {
                    continue;
                }
                string plmn = Unquote(fields[2]);
                string name = plmn;
                foreach (NetworkEntry copn in myData.CopnCache)
                {
                    if (copn.Plmn == plmn)
                    {
                        name = copn.AlphaName;
                        break;
                    }
                }
                mySimIndexes.Add(index);
                myData.PreferredNetworkCache.Add(new NetworkEntry(plmn, name, index));
            }
            myData.DisplayIsSimList = true;
            return true;
        }

        private AgentAction ListParser(CmdAt cmd)
        {
            return ReadList(cmd) ? Done(PrefNetState.DoneReadPrefNet) : Failed(cmd);
        }

        private AgentAction WriteParser(CmdAt cmd)
        {
            if (cmd.Result != ATCmdResult.Ok)
            {
                Log.Error(InfoString() + " Failed: " + cmd.Command);
                return Failed(cmd);
            }
            return AgentAction.Next;
        }

        /// <summary>The list read back after writing becomes the cache and the SIM indexes.</summary>
        private AgentAction WrittenParser(CmdAt cmd)
        {
            return ReadList(cmd) ? Done(PrefNetState.DoneWritePrefNet) : Failed(cmd);
        }
    }
}
