/*
 * Reads one stored short message from the SIM slot given at construction. Start queues AT+CMGF=0
 * (PDU mode) and then AT+CMGR for that slot before registering. MessageParser passes the header
 * and PDU lines to CreateMessage, which builds a PduMessage, adds it to the shared DataMessages
 * and notifies.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>Agent to read a message</summary>
    internal class AgentReadMessage : Agent
    {
        /// <summary>Global parsing data</summary>
        private DataMessages myListData;

        /// <summary>New message data</summary>
        private DataObject myNewData;

        /// <summary>Index of messages to read</summary>
        private int myIndex;

        /// <summary>Which message are we reading</summary>
        internal int SimIndex
        {
            get { return myIndex; }
        }

        /// <summary>Constructor</summary>
        internal AgentReadMessage(DataMessages listData, DataObject newData, int index)
        {
            myListData = listData;
            myNewData = newData;
            // The slot is fixed for the life of the agent, and SimIndex returns it unchanged.
            myIndex = index;
            Access = AgentAccess.Sim;
            Priority = AgentPriority.Normal;
            Log.Card(InfoString() + " constructor");
        }

        /// <summary>Start the read of a message</summary>
        public void Start()
        {
            Log.Card(InfoString() + " Read SimIndex " + myIndex);
            ClearCmds();
            // PDU mode is selected first, so the CMGR reply carries a hex PDU line rather than
            // text. A failure here returns Retry.
            AddCmd(new CmdAt(this, "AT+CMGF=0", null, 2000, new CmdAtHandler(OkParser)));
            string str = String.Format("AT+CMGR={0}", myIndex);
            AddCmd(new CmdAt(this, str, "+CMGR", 5000, new CmdAtHandler(MessageParser)));
            Register();
        }

        /// <summary>Receive the Ok level</summary>
        private AgentAction OkParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                return AgentAction.Next;
            }
            else
            {
                Log.Error("AgentReadMessage Failed to get CMGF");
                return AgentAction.Retry;
            }
        }

        /// <summary>Receive the CMGR data</summary>
        private AgentAction MessageParser(CmdAt cmd)
        {
            Log.Card("AgentReadMessage ");

            if (cmd.Result == ATCmdResult.Ok)
            {
                // Only a reply of exactly three lines is parsed. Any other count returns Next
                // without adding a message, so nothing is stored for that slot.
                if (cmd.ResponseCount == 3)
                {
                    // Extract data into a MessageElement
                    CreateMessage(cmd.ResponseLine(0), cmd.ResponseLine(1));
                }
                return AgentAction.Next;
            }
            else
            {
                Log.Error("AgentReadMessage Failed to get CMGR");
                return AgentAction.Retry;
            }
        }

        /// <summary>Create a pdu messages based on the CMGR responses</summary>
        private void CreateMessage(string info, string pdu)
        {
            String[] parameters = Utilities.ParseLine(info);
            // An empty header or an empty PDU line adds nothing.
            if (parameters.Length > 0 && pdu.Length > 0)
            {
                int iStat = 0;
                int iLength = 0;
                int iUPI = 0;

                // The header must split into exactly three fields. TryParse leaves a field at 0
                // when it does not parse, so a bad status reads as 0.
                if (parameters.Length == 3)
                {
                    Int32.TryParse(parameters[0], out iStat);
                    Int32.TryParse(parameters[1], out iLength);
                    Int32.TryParse(parameters[2], out iUPI);
                }
                else
                {
                    Log.Error("CMGR ERROR wrong number of responses" + Convert.ToString(parameters.Length));
                    return;
                }

                // Create the message
                PduMessage singlePdu = new PduMessage(pdu, myIndex, (MessageType)iStat);
                Log.Card(String.Format("Read Msg SimIndex {0} {1} Number {2}",
                                                           singlePdu.SimIndex,
                                                           singlePdu.Type,
                                                           singlePdu.Address));
                Log.Card(String.Format("Read Msg Text {0}", singlePdu.Text));
                // Add it to the list
                myListData.AddPdu(singlePdu);
                myListData.Notify(true);
            }
        }
    }
}
