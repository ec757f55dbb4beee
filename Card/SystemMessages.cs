/*
 * Coordinates SMS and voice-mail handling for one card. The class owns the message list, which is
 * fed by the new-message object, and creates agents that list, read, send, delete and mark
 * messages. Start subscribes to identity changes and creates the list agent. Each identity change
 * clears the list and, when a card is present, registers unsolicited-result alerts and starts the
 * init, list and optional voice-mail agents. Each send agent is kept in myAgentSendList until its
 * completion event or CancelSend removes it, and FindSendAgent matches agents by the object their
 * data carries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Class to handle SMS messages
    /// </summary>
    public class SystemMessages
    {
        CardCore myCard;                                                // reference to card core object
        private bool myHasVoiceMessages;
        bool myPlayNotifySound;                                         // based on the SMS status
        DataMessages myMessagesData;                                    // data object for messages list
        DataObject myNewMessageData;                                    // data object for new messages
        DataObject myNewVoiceMail;                                      // data object for new voice mail
        AgentListMessages myAgentListMessages;                          // list messages agent
        AgentInitMessages myAgentInitMessages;                          // init messages agent
        AgentVoiceMessages myAgentVoiceMessages;                        // voice messages agent
        /// <summary>
        /// Holds the send agents still in progress. Entries are removed when a send completes or is
        /// cancelled.
        /// </summary>
        List<AgentSendMessage> myAgentSendList;                         // list of send messages agent
        AgentReadMessage myAgentReadMessage;                            // read messages agent 
        /// <summary>
        /// Only the most recently created send agent is kept here. Earlier ones are tracked solely
        /// through myAgentSendList.
        /// </summary>
        AgentSendMessage myAgentSendMessage;                            // send messages agent 
        AgentDeleteMessage myAgentDeleteMessage;                        // delete messages agent
        DataObject mySendData;
        /// <summary>
        /// Set by an incoming +CMTI and exposed through NewSMS. Nothing in this class clears it.
        /// </summary>
        bool myNewSMS;

        /// <summary>
        /// Access to SMS list property
        /// </summary>
        public DataMessages MessagesData
        {
            get { return myMessagesData; }
            set { myMessagesData = value; }
        }

        /// <summary>
        /// Access to HasVoiceMessages
        /// </summary>
        public bool HasVoiceMessages
        {
            get { return myHasVoiceMessages; }
            set { myHasVoiceMessages = value; }
        }

        /// <summary>
        /// Access to PlayNotifySound propeerty
        /// </summary>
        public bool PlayNotifySound
        {
            get { return myPlayNotifySound; }
            set { myPlayNotifySound = value; }
        }

        /// <summary>
        /// Access to user SMS list property
        /// </summary>
        public DataMessages List
        {
            // Returns the same object as MessagesData.
            get { return myMessagesData; }
        }

        /// <summary>
        /// Access to incoming SMS data property
        /// </summary>
        public DataObject IncomingMessageData
        {
            get { return myNewMessageData; }
        }

        /// <summary>
        /// Access to incoming voice mail data property
        /// </summary>
        public DataObject IncomingVoiceMessage
        {
            get { return myNewVoiceMail; }
        }



        /////////////////////////////////////////////////////////////////////
        internal SystemMessages(CardCore card)
        {
            myCard = card;
            myNewVoiceMail = new DataObject();
            myNewMessageData = new DataObject();
            // The message list is built around the new-message object, so both are created before
            // any agent uses them.
            myMessagesData = new DataMessages(myNewMessageData);
            myAgentSendList = new List<AgentSendMessage>();
            myAgentInitMessages = new AgentInitMessages(myMessagesData);
            myAgentVoiceMessages = new AgentVoiceMessages();
        }

        /////////////////////////////////////////////////////////////////////
        internal void Start()
        {
            Log.Card("System Messages Start");
            // messages get deleted in OnCardChange
            myCard.Startup.Identity.Subscribe(new EventHandler (OnCardChange));
            /////////////////////////////////////////////////////////////////
            // please don't move this into OnCardChange - the idea
            // is to run this agent continuesly incase there are
            // "late" messages in the uim.
            /////////////////////////////////////////////////////////////////
            myAgentListMessages = new AgentListMessages(myMessagesData);
        }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Send SMS message
        /// </summary>
        /// <param name="message">message to be send</param>
        /// <param name="period">SMS validity period</param>
        /// <param name="handler">event handler notified after message sending</param>
        /// <returns></returns>
        public bool Send(TextMessage message, MessageValidityPeriod period, EventHandler<CardObjectEventArgs> handler)
        {
            // A null message, an empty address or empty text is rejected with false before any
            // agent or data object is created.
            if (message == null)
            {
                return false;
            }
            if (message.Address == null || message.Address.Length == 0)
            {
                return false;
            }
            if(message.Text == null || message.Text.Length == 0)
            {
                return false;
            }

            Log.Card("SystemMessages Send " );
            DataObject data = new DataObject(message);
            // The caller's handler is subscribed even when no card is inserted. In that case no
            // send agent is created, yet the method still returns true.
            data.Subscribe(handler);
            if (myCard.Startup.Inserted.IsInserted)
            {
                AgentSendMessage agentSend = new AgentSendMessage(message, period, data);
                // The agent is listed before OnMessageSent is subscribed, so the completion
                // handler can find it.
                myAgentSendList.Add(agentSend);
                // work-around
                // the event isn't forwarded to the messages list by the agent because the agent
                // doesn't know how to do this - as there are possibly other SendMessage commands
                // running simultaneously
                data.Subscribe(new EventHandler<CardObjectEventArgs>(OnMessageSent));
                myAgentSendMessage = agentSend;
                mySendData = data;
            }
            return true;
        }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Cancel send SMS message
        /// </summary>
        /// <param name="item">messages list item messages send agent</param>
        public void CancelSend(Object item)
        {
            Log.Card("SystemMessages CancelSend");
            // The item must be the same object the send agent's data carries. If it matches
            // nothing, nothing is cancelled.
            AgentSendMessage agent = FindSendAgent(item);
            if(agent!=null)
            {
                agent.Cancel();
                // Removing the agent here means a later completion event for it finds nothing to
                // remove.
                myAgentSendList.Remove(agent);
            }
        }

        /////////////////////////////////////////////////////////////////////
        private void OnMessageSent(Object sender,CardObjectEventArgs e )
        {
            // e.Object is matched against each agent's data object to find the finished send.
            AgentSendMessage agent = FindSendAgent(e.Object);
            if(agent!=null)
            {
                myAgentSendList.Remove(agent);
            }
       }

        /////////////////////////////////////////////////////////////////////
        private AgentSendMessage FindSendAgent(Object item)
        {
            for(int i=0;i<myAgentSendList.Count;i++)
            {
                AgentSendMessage agent = myAgentSendList[i];
                // Uses Equals and returns the first match. Duplicates beyond the first are never
                // found.
                if(agent.Data.Object.Equals(item))
                {
                    return agent;
                }
            }
            return null;
        }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Delete SMS message
        /// </summary>
        /// <param name="message">message to be deleted</param>
        /// <returns>true if successfull</returns>
        public bool Delete(TextMessage message)
        {
            for(int i=0;i<myMessagesData.Count;i++)
            {
                // The search stops at the first entry equal to the given message. A message not in
                // the list gives false.
                if (myMessagesData.GetMessage(i) == message)
                {
                    /////////////////////////////////////////////////////////
                    // if multi PDU message, delte all the PDUs
                    if (message.PduList != null)
                    {
                        for (int j = 0; j < message.PduList.Count; j++)
                        {
                            // Each PDU is deleted by its SIM index through a separate agent. A
                            // message with three PDUs starts three delete agents.
                            DeletePdu(message.PduList[j].SimIndex);
                        }
                    }
                    /////////////////////////////////////////////////////////
                        return true;

                }
            }
            return false;
        }

        /////////////////////////////////////////////////////////////////////
        internal void DeletePdu (int simIndex)
        {
            Log.Card ("SystemMessages DeletePdu at index " + simIndex);
            // Every call starts a new agent. The AgentDeleteMessage property keeps only the last
            // one.
            AgentDeleteMessage agent = new AgentDeleteMessage (myMessagesData, simIndex);
            agent.Start ();
            myAgentDeleteMessage = agent;
        }

        /////////////////////////////////////////////////////////////////////
        private void OnCardChange (object sender, EventArgs e)
        {
            // The list is erased on every identity change, before the check for a missing card.
            myMessagesData.Erase();
            ////////////////////////////////////////////////
            // Very important: do not remove this return statement !
            // Otherwise, the CPU will constantly reread the SIM resulting in
            // un-usable phone (locks responsiveness up)
            ////////////////////////////////////////////////
            if (myCard.Startup.Identity.Type == CardType.None)
            {
                myMessagesData.Notify(false);
                return;
            }

            // Alerts are added on every change to a present card. Incoming SMS notices (+CMTI) and
            // status reports (+CDS) are parsed, while +CMT, +CBMI and +CBM are only logged.
            myCard.Agency.AddAlert(new Alert("+CMTI", new Alert.AlertCallback(MessageReceiveParser)));
            myCard.Agency.AddAlert(new Alert("+CMT", new Alert.AlertCallback(MessageEventParser)));
            myCard.Agency.AddAlert(new Alert("+CDS", new Alert.AlertCallback(MessageStatusParser)));
            myCard.Agency.AddAlert(new Alert("+CBMI", new Alert.AlertCallback(BroadcastMessageReceiveParser)));
            myCard.Agency.AddAlert(new Alert("+CBM", new Alert.AlertCallback(BroadcastMessageEventParser)));
            if (myCard.VoiceMailAlert)
            {
                // The voice-mail alert and agent are used only when VoiceMailAlert is on.
                myCard.Agency.AddAlert(new Alert("*EMWI", new Alert.AlertCallback(VMReceiveParser)));
            }
            myAgentInitMessages.Start(myCard.Startup.Identity.Type);
            myAgentListMessages.Start(myCard.Startup.Identity.Type);
            if (myCard.VoiceMailAlert)
            {
                myAgentVoiceMessages.Start(myCard.Startup.Identity.Type);
            }
        }

        /////////////////////////////////////////////////////////////////////
        private bool MessageReceiveParser(String response)
        {
            Log.Card ("SystemMessages MessageReceiveParser");

            string[] temp = Utilities.ParseLine(response);
            // A +CMTI line must split into two fields, the second being the SIM index. myNewSMS is
            // set even if that index fails to parse.
            if (temp.Length == 2)
            {
                myNewSMS = true;
                int index;
                if (Int32.TryParse(temp[1], out index))
                {
                    // Each notice starts its own read agent. The property keeps only the latest
                    // one.
                    AgentReadMessage agent = new AgentReadMessage(myMessagesData, myNewMessageData, index);
                    agent.Start();
                    myAgentReadMessage = agent;
                    /////////////////////////////////////////////////////////
                    // changed to play sound for SMS only if they   
                    // arrive after the app has started up and set up .
                    // instead of at start up playing the notify sound if
                    // there were any SMS's on the UIM.
                    /////////////////////////////////////////////////////////
                    myPlayNotifySound = true;
                    myNewVoiceMail.Notify(true);
                }
            }
            return true;
        }

        /////////////////////////////////////////////////////////////////////
        private bool VMReceiveParser(String text)
        {
            string[] temp;
            // This parser splits on commas itself and does not use Utilities.ParseLine.
            temp = text.Split(',');
            if (temp.Length > 2)
            {

                // Needs at least three parts. A second part of "1" means voice mail is waiting, so
                // "x,1,y" sets the flag and any other value clears it.
                if (temp[1].Trim() == "1")
                {
                    myHasVoiceMessages = true;
                }
                else
                {
                    myHasVoiceMessages = false;
                }
                myNewVoiceMail.Notify(true);
            }
            return true;

        }

        /////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Changing message attribute
        /// </summary>
        /// <param name="AttributeVal"> New attribute value</param>
        /// <param name="SimIndex"> Message index</param>
        public void SetMessageAttribute(int AttributeVal, int SimIndex)
        {
            AgentSetMessageAttribute agent = new AgentSetMessageAttribute();
            // A new agent is created and started for each attribute change, and no reference to it
            // is kept.
            agent.Start(AttributeVal, SimIndex);
        }


        /////////////////////////////////////////////////////////////////////
        private bool MessageEventParser(String response)
        {
            Log.Card("SystemMessages MessageEventParser ignoring +CMT");
            return true;
        }

        /////////////////////////////////////////////////////////////////////
        private bool MessageStatusParser(String response)
        {
            try
            {
                // The second field holds the status-report PDU as hex text, read octet by octet
                // with intPos advancing two characters each time.
                string[] temp = Utilities.ParseLine(response);
                string pdu = temp[1].Trim();
                if (pdu != null)
                {

                    string smsStatusResult = "";
                    System.Globalization.NumberFormatInfo numStyle = new System.Globalization.NumberFormatInfo();
                    int intPos = 0;
                    int intTemp;

                    //Reading the 1st Sub_Octet
                    Int32.TryParse(pdu.Substring(intPos, 2), System.Globalization.NumberStyles.AllowHexSpecifier, numStyle, out intTemp);
                    intPos += 2;

                    int intTempFirstByte = intTemp;
                    //Reading MessageReference
                    Int32.TryParse(pdu.Substring(intPos, 2), System.Globalization.NumberStyles.AllowHexSpecifier, numStyle, out intTemp);
                    intPos += 2;
                    //Reading the Destination_Address Length
                    Int32.TryParse(pdu.Substring(intPos, 2), System.Globalization.NumberStyles.AllowHexSpecifier, numStyle, out intTemp);
                    intPos += 2;

                    //Convert to No of Octets in Destination_Address
                    Int32 intDestAddLength = ((intTemp + 1) & 0xFFFE);
                    //Reading the Destination_Address Type
                    Int32.TryParse(pdu.Substring(intPos, 2), System.Globalization.NumberStyles.AllowHexSpecifier, numStyle, out intTemp);
                    // Bits 4–6 of the type octet give the number type. For example, 0x91 gives
                    // (0x10 >> 4) = 1.
                    Gardetix.TeldaLor.Pcsw.Card.NumberType numType = (Gardetix.TeldaLor.Pcsw.Card.NumberType)((intTemp & 0x0070) >> 4);
                    intPos += 2;

                    //Reading the Destination_Address
                    string destinationAdd = SmsUtilities.CharSwapDecode(pdu.Substring(intPos, intDestAddLength), intDestAddLength);
                    // Trailing 'F' padding from an odd digit count is trimmed after decoding.
                    destinationAdd = destinationAdd.Trim(new char[] { 'F' });
                    intPos += intDestAddLength;

                    if (numType == NumberType.International)
                    {
                        destinationAdd = '+' + destinationAdd;
                    }

                    //Reading the ServiceCentreTimeStamp
                    string smscTimestamp = pdu.Substring(intPos, 14);
                    intPos += 28;

                    DateTime pduDateTime;
                    // The timestamp's 14 characters are digit-swapped before ExtractDateTime reads
                    // them.
                    pduDateTime = SmsUtilities.ExtractDateTime(SmsUtilities.CharSwapDecode(smscTimestamp, 14));

                    //Reading the Status Byte value of SMS PDU (Error Code)
                    Int32.TryParse(pdu.Substring(intPos, 2), System.Globalization.NumberStyles.AllowHexSpecifier, numStyle, out intTemp);

                    int intStatus = intTemp;
                    // The status byte indexes the status-code table. Any exception, such as an
                    // index outside the table or a PDU too short for Substring, is caught below
                    // and the report is silently dropped.
                    string statusStr = SmsUtilities.smsStatusCodeType[intStatus];

                    // Five table names are turned into display text. Any other name is shown as it
                    // appears in the table.
                    if (statusStr == "SMS_STATUS_DELIVERED")
                    {
                        statusStr = "Delivered";
                    }
                    else if (statusStr == "SMS_STATUS_UNDELIVERED")
                    {
                        statusStr = "Not Delivered";
                    }
                    else if (statusStr == "SMS_STATUS_SERVICE_NOT_SUPPORTED")
                    {
                        statusStr = "No Service";
                    }
                    else if (statusStr == "SMS_STATUS_CONGESTION")
                    {
                        statusStr = "Not Delivered";
                    }
                    else if (statusStr == "SMS_STATUS_UNKNOWN")
                    {
                        statusStr = "Unknown Status";
                    }

                    // The built text reads "STATUS REPORT", the status text, then "Status Code : "
                    // and the number, separated by blank lines.
                    smsStatusResult = "STATUS REPORT";
                    smsStatusResult = smsStatusResult + "\r\n \r\n";
                    smsStatusResult = smsStatusResult + statusStr;
                    smsStatusResult = smsStatusResult + "\r\n \r\n";
                    smsStatusResult = smsStatusResult + "Status Code : ";
                    smsStatusResult = smsStatusResult + intStatus.ToString();

                    TextMessage message;
                    message = new TextMessage(destinationAdd, smsStatusResult);
                    // The report is stored as an ordinary message flagged StatusReport, addressed
                    // to the original destination and stamped with the service-centre time.
                    message.StatusReport = true;
                    message.DateTime = pduDateTime;
                    myMessagesData.AddMessage(message);
                    myMessagesData.Notify(true);
                }
            }
            catch { }
            // Returns true whether or not parsing succeeded.
            return true;
        }


        /////////////////////////////////////////////////////////////////////
        private bool BroadcastMessageReceiveParser(String response)
        {
            Log.Card("SystemMessages BroadcastMessageReceiveParser ignoring +CBMI");
            return true;
        }

        /////////////////////////////////////////////////////////////////////
        private bool BroadcastMessageEventParser(String response)
        {
            Log.Card("SystemMessages BroadcastMessageEventParser ignoring +CBM");
            return true;
        }

        ////////////////////////////////////////////////////// Accessors
        internal AgentListMessages AgentListMessages
        {
            get { return myAgentListMessages; }
        }

        internal AgentReadMessage AgentReadMessage
        {
            get { return myAgentReadMessage; }
            // The setter lets other code replace the reference this class last stored.
            set { myAgentReadMessage = value; }
        }

        internal AgentSendMessage AgentSendMessage
        {
            get { return myAgentSendMessage; }
            set { myAgentSendMessage = value; }
        }

        internal AgentDeleteMessage AgentDeleteMessage
        {
            get { return myAgentDeleteMessage; }
            set { myAgentDeleteMessage = value; }
        }

        internal DataObject SendData
        {
            get { return mySendData; }
            set { mySendData = value; }
        }

        /// <summary>
        /// returns true is user has received new sms
        /// </summary>
        public bool NewSMS
        {
            get { return myNewSMS; }
            set { myNewSMS = value; }
        }

        /// <summary>
        /// Get the count of the agentsendlist
        /// </summary>
        internal int SendListCount
        {
            // Counts send agents not yet completed or cancelled.
            get { return myAgentSendList.Count; }
        }
    } // end class
}
