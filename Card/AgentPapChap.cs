/*
 * Reads and writes PAP/CHAP authentication entries on the device through the *EIAAUR and *EIAAUW
 * AT commands, keeping results in a shared PapChapData object. GetPapChapData queues the read, and
 * GetParser appends the parsed entries to PapChapList before notifying. SetPapChapData builds the
 * write command from one entry, and SetParser only checks its result.
 */
using System;
using System.Text;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    class AgentPapChap : Agent
    {
        PapChapData myData;

        public AgentPapChap(PapChapData data)
        {
            myData = data;
            Access = AgentAccess.NoService | AgentAccess.Idle | AgentAccess.Connected; // will be executed in these connection states
        }

        public void GetPapChapData()
        {
            ClearCmds();
            AddCmd(new CmdAt(this, "AT*EIAAUR=0,0", "*EIAAUR", 5000, new CmdAtHandler(GetParser)));
            Register();
        }
        /// <summary>
        /// A response handler for read PAP/CHAP settings from the ME
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        AgentAction GetParser(CmdAt cmd)
        {
            // Exactly two response lines are required. Any other count, like a non-Ok result, logs
            // an error and returns Retry; only the first line is parsed.
            if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2)
            {
                string response = cmd.ResponseLine(0);
                PapChapEntry entry = new PapChapEntry();
                string[] rows;
                string[] items;
                char[] delimiters1 = { ':' };
                char[] delimiters2 = { ',' };
                // Each ':'-separated row needs six ','-separated fields. For example, the row
                // 1,0,user,pw,3,1 gives index 1, bearerType 0, userID user, password pw, protocols
                // 3 and ask4password true. A non-numeric first or second field makes Int32.Parse
                // throw, and fewer than six fields causes an index exception.
                rows = response.Split(delimiters1);
                foreach (string row in rows)
                {
                    items = row.Split(delimiters2);
                    entry.index = Int32.Parse(items[0]);
                    entry.bearerType = Int32.Parse(items[1]);
                    entry.userID = items[2];
                    entry.password = items[3];
                    entry.authenticationProtocols = items[4];
                    entry.ask4password = items[5] == "1" ? true : false;
                    // PapChapList is appended to and is not cleared here, so repeated reads add to
                    // its earlier contents.
                    myData.PapChapList.Add(entry);
                }
                myData.Notify(true);
                return AgentAction.Next;
            }
            Log.Error(InfoString() + "*EIAAUR command failed");
            return AgentAction.Retry;
        }

        /// <summary>
        /// Writes a PAP/CHAP entry to the ME
        /// </summary>
        /// <param name="entry"></param>
        public void SetPapChapData(PapChapEntry entry)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("AT*EIAAUW=");
            sb.Append(entry.index.ToString());
            sb.Append(",");
            sb.Append(entry.bearerType.ToString());
            sb.Append(",");
            sb.Append(entry.userID);
            sb.Append(",");
            sb.Append(entry.password);
            sb.Append(",");
            sb.Append(entry.authenticationProtocols);
            sb.Append(",");
            // Fields are written in the order GetParser reads them, with ask4password sent as 1 or
            // 0.
            if (entry.ask4password) sb.Append("1"); else sb.Append("0");
            ClearCmds();
            AddCmd(new CmdAt(this, sb.ToString(), "", 5000, new CmdAtHandler(SetParser)));
            Register();
        }
        /// <summary>
        /// A response handler for the Set PapChap command
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        AgentAction SetParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                return AgentAction.Next;
            }
            else
            {
                return AgentAction.Retry;
            }
        }
    }
}
