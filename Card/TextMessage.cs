using System;
using System.Collections.Generic;
using System.Text;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// One short message as the user sees it: a received message made of one or more PDUs read
    /// from the SIM (parts of a concatenated message are joined in sequence order), a message to
    /// send, or a status report.
    /// </summary>
    [Serializable]
    public class TextMessage
    {
        private static int ourReferenceNumber = new Random().Next(256);
        private static readonly object ourReferenceLock = new object();

        private string myAddress;
        private string myText;
        private DateTime myDateTime;
        private List<PduMessage> myPduList;
        private bool myOpened;
        private int mySimIndex;
        private bool mySendFailed;
        private bool myStatusReport;
        private MessageFormat myFormat;

        /// <summary>Sender of a received message, recipient of one to send.</summary>
        public string Address
        {
            get { return myAddress; }
        }

        public string Text
        {
            get { return myText; }
        }

        public DateTime DateTime
        {
            get { return myDateTime; }
            set { myDateTime = value; }
        }

        /// <summary>
        /// The PDUs of the message: as read from the SIM, or as built by CreatePdus for sending.
        /// Null for a message made from text that was not prepared for sending.
        /// </summary>
        public List<PduMessage> PduList
        {
            get { return myPduList; }
        }

        /// <summary>True once read.</summary>
        public bool Opened
        {
            get { return myOpened; }
            set { myOpened = value; }
        }

        /// <summary>SIM index of the first part; 0 when the message is not on the SIM.</summary>
        public int SimIndex
        {
            get { return mySimIndex; }
            set { mySimIndex = value; }
        }

        /// <summary>
        /// True when every part of a received message is present. Always true for a message made
        /// from text.
        /// </summary>
        public bool Complete
        {
            get
            {
                if (myPduList == null || myPduList.Count == 0 || !myPduList[0].IsConcatenated)
                {
                    return true;
                }
                return myPduList.Count >= myPduList[0].NumberOfPackets;
            }
        }

        public bool SendFailed
        {
            get { return mySendFailed; }
            set { mySendFailed = value; }
        }

        /// <summary>
        /// For a received entry: it is a status report. For a message to send: a status report is
        /// requested (on the last part).
        /// </summary>
        public bool StatusReport
        {
            get { return myStatusReport; }
            set { myStatusReport = value; }
        }

        /// <summary>
        /// Alphabet to send the text in; Unknown picks the smallest one that holds it.
        /// </summary>
        public MessageFormat Format
        {
            get { return myFormat; }
            set { myFormat = value; }
        }

        /// <summary>Makes a message from a PDU read from the SIM.</summary>
        public TextMessage(PduMessage pdu)
        {
            myPduList = new List<PduMessage>();
            myPduList.Add(pdu);
            myAddress = pdu.Address;
            myDateTime = pdu.DateTime;
            myOpened = pdu.Opened;
            mySimIndex = pdu.SimIndex;
            myText = JoinText();
        }

        /// <summary>Makes a message from an address and text, such as one to send.</summary>
        public TextMessage(string address, string text)
        {
            myAddress = address;
            myText = text;
            myDateTime = DateTime.Now;
            myOpened = true;
        }

        /// <summary>
        /// Adds a part of a concatenated message when it belongs here: same sender, same reference
        /// and part count, and a sequence number not yet held. Parts are kept in sequence order.
        /// </summary>
        internal bool AddPdu(PduMessage pdu)
        {
            if (pdu == null || !pdu.IsConcatenated || myPduList == null || myPduList.Count == 0)
            {
                return false;
            }
            PduMessage first = myPduList[0];
            if (!first.IsConcatenated
                || first.ReferenceNumber != pdu.ReferenceNumber
                || first.NumberOfPackets != pdu.NumberOfPackets
                || first.Address != pdu.Address)
            {
                return false;
            }
            int position = 0;
            foreach (PduMessage part in myPduList)
            {
                if (part.SequenceNumber == pdu.SequenceNumber)
                {
                    return false;
                }
                if (part.SequenceNumber < pdu.SequenceNumber)
                {
                    position++;
                }
            }
            myPduList.Insert(position, pdu);
            myOpened = myOpened && pdu.Opened;
            mySimIndex = myPduList[0].SimIndex;
            myDateTime = myPduList[0].DateTime;
            myText = JoinText();
            return true;
        }

        /// <summary>
        /// Builds the PDUs to send: the text is encoded in the smallest alphabet that holds it
        /// and split into concatenated parts when it does not fit one message.
        /// </summary>
        internal void CreatePdus(MessageValidityPeriod period)
        {
            EncodedBytes body = new EncodedBytes(myText, myFormat);
            List<EncodedBytes> parts = body.Fragment();
            int reference;
            lock (ourReferenceLock)
            {
                ourReferenceNumber = (ourReferenceNumber + 1) & 0xFF;
                reference = ourReferenceNumber;
            }
            myPduList = new List<PduMessage>();
            for (int i = 0; i < parts.Count; i++)
            {
                myPduList.Add(new PduMessage(myAddress, parts[i], reference, parts.Count, i + 1,
                    period, myStatusReport));
            }
        }

        private string JoinText()
        {
            StringBuilder text = new StringBuilder();
            foreach (PduMessage part in myPduList)
            {
                text.Append(part.Text);
            }
            return text.ToString();
        }
    }
}
