/*
 * Sends a text message as a chain of PDUs, one exchange per PDU. The constructor builds the PDUs
 * for the validity period, queues the commands for the first one and registers the agent. Each PDU
 * takes three commands: switch to PDU mode, AT+CMGS with the length to get the '>' prompt, then
 * the PDU text ended by Ctrl-Z. A confirmed send queues the next PDU, and any failure goes through
 * a shared retry budget. Finish sets SendFailed from the last action and notifies the DataObject.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class AgentSendMessage : Agent
    {
        private DataObject myData;
        /// <summary>
        /// Cleared by Cancel or by an unreadable PDU header, after which any failure aborts instead
        /// of retrying.
        /// </summary>
        private bool myRetry;
        /// <summary>
        /// Not reset between PDUs, so the retry budget covers the whole message.
        /// </summary>
        private int myRetryCount;
        private TextMessage myMessage;

        public DataObject Data
        {
            get
            {
                return myData;
            }
        }

        internal AgentSendMessage(TextMessage message, MessageValidityPeriod period, DataObject data)
        {
            Access = AgentAccess.Idle | AgentAccess.Connected;
            Priority = AgentPriority.Normal;
            Log.Card(InfoString() + " constructor");
            myData = data;
            myRetry = true;
            myRetryCount = 0;
            myMessage = message;
            myMessage.CreatePdus(period);
            SendNextPdu();
            Register();
        }

        private AgentAction SendNextPdu()
        {
            int dataLength = 0;
            int smscLength = 0;
            byte[] cpmgsTerminator = { 26 };

            // No PDUs left means the message is done; returning Next lets Finish report success.
            if ((myMessage.PduList == null) || (myMessage.PduList.Count == 0))
            {
                return AgentAction.Next;
            }
            PduMessage pduMessage = myMessage.PduList[0];
            // The PDU is taken off the list before its commands are queued, so each send moves to
            // the next entry.
            myMessage.PduList.RemoveAt(0);
            // The first two characters give the SMSC part length in octets, parsed as a decimal
            // number.
            if (!int.TryParse(pduMessage.Pdu.Substring(0, 2), out smscLength))
            {
                Log.Error("AgentSendMessage Invalid PDU header");
                myRetry = false;
                return AgentAction.Abort;
            }

            // AT+CMGS wants the octet count without the SMSC part, which is the length octet plus
            // smscLength octets. Example: 60 hex characters are 30 octets, and an SMSC length of 7
            // gives 30 - 7 - 1 = 22.
            dataLength = (pduMessage.Pdu.Length / 2) - smscLength - 1;

            ClearCmds();

            AddCmd(new CmdAt(this, "AT+CMGF=0", null, 5000, new CmdAtHandler(OkParser)));
            string atString = string.Format("AT+CMGS={0}", dataLength.ToString());
            CmdAt messageCmd = new CmdAt(this, atString, null, 5000, new CmdAtHandler(MessageParser));
            // Makes the '>' prompt come back as a Special result, which MessageParser requires
            // before the PDU is sent.
            messageCmd.SpecialResult = ">";
            AddCmd(messageCmd);

            Log.Card("AgentSendMessage creating AtCmd for Text: " + pduMessage.Text);
            CmdAt sendCmd = new CmdAt(this, pduMessage.Pdu, "+CMGS", 60000, new CmdAtHandler(SendParser));
            // The PDU is ended by byte 26 (Ctrl-Z) instead of the usual line terminator, which
            // tells the modem the message body is complete.
            sendCmd.Terminator = Utilities.AsciiBytesToString(cpmgsTerminator);

            AddCmd(sendCmd);

            return AgentAction.BackOfTheLine;
        }

        /// <summary>
        /// Stops further retries, but aborts at once only when the agent is not active.
        /// </summary>
        public void Cancel()
        {
            myRetry = false;
            if (Status != AgentStatus.Active)
            {
                Act(AgentAction.Abort);
            }
        }

        private AgentAction OkParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                return AgentAction.Next;
            }
            else
            {
                Log.Error("AgentSendMessage Failed to set CMGF");
                return ShouldIRetry();
            }
        }

        private AgentAction MessageParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Special)
            {
                return AgentAction.Next;
            }
            else
            {
                Log.Error("AgentSendMessage Failed to get the > prompt");
                return ShouldIRetry();
            }
        }

        private AgentAction SendParser(CmdAt cmd)
        {
            // Success needs OK with exactly two responses; anything else counts as a failed send.
            if (cmd.Result == ATCmdResult.Ok && (cmd.ResponseCount == 2))
            {
                Log.Card("AgentSendMessage PDU sent");
                return SendNextPdu();
            }
            else
            {
                Log.Error("AgentSendMessage Failed to send");
                return ShouldIRetry();
            }
        }

        private AgentAction ShouldIRetry()
        {
            if (myRetry)
            {
                // The post-increment lets counts 0, 1 and 2 retry, so the fourth failure of the
                // message aborts.
                if (myRetryCount++ < 3)
                {
                    return AgentAction.Retry;
                }
            }
            return AgentAction.Abort;
        }

        internal override void Finish()
        {
            // Any last action other than Next, such as Abort, marks the message as failed.
            if (LastAction == AgentAction.Next)
            {
                Log.Card("AgentSendMessage all PDUs sent");
                myMessage.SendFailed = false;
                myData.Notify(myData.Object);
            }
            else
            {
                Log.Card("AgentSendMessage aborted");
                myMessage.SendFailed = true;
                myData.Notify(myData.Object);
            }
            base.Finish();
        }
    }
}
