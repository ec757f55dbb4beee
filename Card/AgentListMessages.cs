using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Lists every message stored on the SIM in PDU mode (AT+CMGL=4, 3GPP 27.005 3.4.2) and adds
    /// the ones not yet known to the message list.
    /// </summary>
    internal class AgentListMessages : Agent
    {
        private DataMessages myListData;

        internal AgentListMessages(DataMessages listData)
        {
            myListData = listData;
            Access = AgentAccess.Sim;
            Priority = AgentPriority.Normal;
            Log.Card(InfoString() + " constructor");
        }

        /// <summary>Starts a listing for the card that arrived.</summary>
        internal void Start(CardType type)
        {
            Log.Card(InfoString() + " Start for " + type);
            ClearCmds();
            AddCmd(new CmdAt(this, "AT+CMGF=0", null, 2000, new CmdAtHandler(OkParser)));
            AddCmd(new CmdAt(this, "AT+CMGL=4", "+CMGL", 30000, new CmdAtHandler(ListParser)));
            Register();
        }

        private AgentAction OkParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                return AgentAction.Next;
            }
            Log.Error(InfoString() + " Failed to set CMGF");
            return AgentAction.Retry;
        }

        /// <summary>
        /// Each message is a header line "&lt;index&gt;,&lt;stat&gt;,[&lt;alpha&gt;],&lt;length&gt;"
        /// followed by its PDU line; the final result is the last line.
        /// </summary>
        private AgentAction ListParser(CmdAt cmd)
        {
            if (cmd.Result != ATCmdResult.Ok)
            {
                Log.Error(InfoString() + " Failed to get CMGL");
                return AgentAction.Retry;
            }
            for (int i = 0; i + 1 < cmd.ResponseCount - 1; i += 2)
            {
                string[] header = Utilities.ParseLine(cmd.ResponseLine(i));
                string pdu = cmd.ResponseLine(i + 1).Trim();
                int index;
                int stat;
                if (header.Length < 3 || pdu.Length == 0
                    || !int.TryParse(header[0], out index) || !int.TryParse(header[1], out stat))
                {
                    Log.Error(InfoString() + " CMGL line not understood: " + cmd.ResponseLine(i));
                    continue;
                }
                PduMessage message = new PduMessage(pdu, index, (MessageType)stat);
                Log.Card(String.Format("List Msg SimIndex {0} {1} Number {2}",
                    message.SimIndex, message.Type, message.Address));
                myListData.AddPdu(message);
            }
            myListData.Notify(true);
            return AgentAction.Next;
        }
    }
}
