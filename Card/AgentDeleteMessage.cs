/*
 * Deletes one stored message from the SIM. The constructor looks up the PDU held at the given SIM
 * index in the shared message data. Start sends AT+CMGD for that index, and DeleteParser removes
 * the PDU from the data and notifies subscribers once the modem answers OK. An invalid-index CME
 * error ends the agent without touching the data, and any other failure returns Retry.
 */
namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// This Agent deletes the message stored at the given
    /// SIM index.
    /// </summary>
    class AgentDeleteMessage : Agent
    {
        private DataMessages myData;
        private int mySimIndex;
        private PduMessage myPdu;

        internal int SimIndex { get { return (mySimIndex); } }

        internal AgentDeleteMessage(DataMessages data, int index)
        {
            myData = data;
            mySimIndex = index;
            // Looked up once, at construction; a null result makes Start log and return without
            // queuing any command or registering.
            myPdu = myData.GetPduAtSimIndex(mySimIndex);

            Access = AgentAccess.Sim;
            Priority = AgentPriority.Normal;
        }

        /// <summary>Starts operation</summary>
        public void Start()
        {
            if (myPdu == null)
            {
                Log.Card(InfoString() + " No message to delete at SimIndex " + mySimIndex);
                return;
            }
            Log.Card(InfoString() + " Delete SimIndex " + mySimIndex);
            // The second argument 0 limits the delete to this one index, e.g. index 7 gives
            // AT+CMGD=7,0.
            string at = string.Format("AT+CMGD={0},{1}", mySimIndex, 0);
            AddCmd(new CmdAt(this, at, "+CMGD", 5000, new CmdAtHandler(DeleteParser)));
            Register();
        }

        private AgentAction DeleteParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                Log.Card("AgentDeleteMessage " + mySimIndex + " completed");
                // The local copy is removed only after the modem confirms, so a failed command
                // leaves the cached PDU in place.
                myData.DeletePdu(myPdu);
                myData.Notify(true); // update subscribers
                return AgentAction.Next;
            } 
            // The modem reports nothing at this index, so the cached PDU is left alone and Next is
            // returned instead of Retry.
            if (cmd.Result == ATCmdResult.CmeError && cmd.ErrorCode == (int)ErrorCode.InvalidIndex)
            {
                Log.Error("AgentDeleteMessage " + mySimIndex + " doesn't exists!");
                return AgentAction.Next;
            }
            // Something wrong in AT command
            Log.Error("AgentDeleteMessage Failed");
            return AgentAction.Retry;
        }
    }
}
