using System;

using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Class representing SMS messages in PDU (Protocol Description Unit) format.
    /// </summary>
    /// <remarks>
    /// PDU format defines how SMS messages should be decoded and is defined in GSM 03.40.
    /// </remarks>
    [Serializable]
    public sealed class PduMessage
    {
        // encoding from pdu
        private string myUserDataHeader;
        private string myUserData;
        private int myPayloadLength;
        private int serviceCenterType;

        private EncodedBytes myEncodedBytes;
        private byte[] myPackedBytes;

        private NumberType myNumberType;
        private NumberingPlan myNumberingPlan;

        private MessageValidityPeriod myValidityPeriod;

        private bool myConcatenated;
        private int myReferenceNumber;
        private int myNumberOfPackets;
        private int mySequenceNumber;

        private string myPdu;
        private string myAddress;

        private int mySimIndex;
        private MessageType myType;
        private DateTime myDateTime;
        private bool myOpened;

        private string myServiceCenter;

        /// <summary>
        /// Validity period.
        /// </summary>
        /// <remarks>
        /// Message relevance period.
        /// </remarks>
        internal MessageValidityPeriod ValidityPeriod
        {
            get { return myValidityPeriod; }
            set { myValidityPeriod = value; }
        }
        
        /// <summary>
        /// PDU reference number. For concatenated messages.
        /// </summary>
        internal int ReferenceNumber
        {
            get { return myReferenceNumber; }
            set { myReferenceNumber = value; }
        }

        /// <summary>
        /// PDU number of messages. For concatenated messages.
        /// </summary>
        internal int NumberOfPackets
        {
            get { return myNumberOfPackets; }
            set { myNumberOfPackets = value; }
        }

        /// <summary>
        /// PDU sequence number. For concatenated messages.
        /// </summary>
        internal int SequenceNumber
        {
            get { return mySequenceNumber; }
            set { mySequenceNumber = value; }
        }

        /// <summary>
        /// Type of phone number, used for destination phone number, PDU.
        /// </summary>
        internal NumberType AddressNumberType
        {
            get { return myNumberType; }
        }

        /// <summary>
        /// Numbering plan used on destination phone number, PDU.
        /// </summary>
        internal NumberingPlan AddressNumberingPlan
        {
            get { return myNumberingPlan; }
        }

        /// <summary>
        /// Gets the boolean value for whether a message is concatenated.
        /// </summary>
        /// <remarks>
        /// Used for texts longer than 160 septets.
        /// </remarks>
        internal bool IsConcatenated
        {
            get { return myConcatenated; }
            set { myConcatenated = value; }
        }

        /// <summary>
        /// Gets the MessageFormat for data in the PDU.
        /// </summary>
        /// <remarks>
        /// Possible outputs are EightBit, SevenBit or SixteenBit.
        /// </remarks>
        internal MessageFormat Format
        {
            get { return myEncodedBytes.Format; }
        }

        /// <summary>
        /// Boolean value telling whether the incoming message has been read or not.
        /// </summary>
        internal bool Opened
        {
            get { return myOpened; }
        }

        /// <summary>
        /// Gets the DateTime when the PDU message was created.
        /// </summary>
        internal DateTime DateTime
        {
            get { return myDateTime; }
        }

        /// <summary>
        /// Gets the MessageType of the PDU.
        /// </summary>
        internal MessageType Type
        {
            get { return myType; }
        }

        /// <summary>
        /// Gets or sets the index of the SIM reading this PDU. 0 = invalid.
        /// </summary>
        internal int SimIndex
        {
            get { return mySimIndex; }
            set { mySimIndex = value; }
        }


        /// <summary>
        /// The PDU data used to create this PduMessage object.
        /// </summary>
        internal string Pdu
        {
            set { myPdu = value; }
            get { return myPdu; }
        }

        /// <summary>
        /// The text of the PduMessage object.
        /// </summary>
        internal string Text
        {
            get { return this.EncodedBytes.Text; }
        }

        /// <summary>
        /// The destination address of the PduMessage object.
        /// </summary>
        internal string Address
        {
            get { return myAddress; }
        }

        #region Constructors
        /// <summary>
        /// Creates a new PduMessage object.
        /// </summary>
        /// <param name="address">The destination phone number in international format (e.g. +46xxxyyyyy).</param>
        /// <param name="text">The text of the PduMessage object.</param>
        /// <param name="validityPeriod">The relevance period of the PduMessage object.</param>
        internal PduMessage(string address, string text, MessageValidityPeriod validityPeriod)
            : this(address, new EncodedBytes(text, MessageFormat.Unknown), 1, 1, 1, validityPeriod, false)
        { }

        /// <summary>
        /// Creates a PduMessage object using the given arguments.
        /// </summary>
        /// <param name="address">The phone number in international format (i.e. +46xxxyyyyy).</param>
        /// <param name="body">The body of the PduMessage object.</param>
        /// <param name="referenceNumber">The reference number. Used for concatenated messages.</param>
        /// <param name="numberOfPackets">The number of packets the message consists of.</param>
        /// <param name="sequenceNumber">The sequence number of the message. Used for concatenated messages.</param>
        /// <param name="validityPeriod">The relevanged period of the message.</param>
        internal PduMessage( string address, EncodedBytes body,
                                    Int32 referenceNumber, Int32 numberOfPackets, Int32 sequenceNumber,
                                    MessageValidityPeriod validityPeriod, Boolean StatusReport)
        {
            // Null inputs become an empty address and an empty 7-bit body, so the PDU is still
            // built and Text can be read.
            if (address == null) address = string.Empty;
            if (body == null) body = new EncodedBytes(string.Empty, MessageFormat.SevenBit);

            myValidityPeriod = validityPeriod;

            myEncodedBytes = body;


            // Only a packet count above one makes the message concatenated. The three-argument
            // constructor passes 1, 1, 1, so a single message never gets a User Data Header or the
            // 0x40 flag.
            myConcatenated = numberOfPackets > 1;
            myNumberOfPackets = numberOfPackets;
            mySequenceNumber = sequenceNumber;
            myReferenceNumber = referenceNumber;

            // An outgoing message is stamped with the local clock at construction, not with a time
            // from the network.
            myDateTime = DateTime.Now;


            // A leading '+' marks an international number. It is removed here because the address
            // field counts and encodes digits only. It is put back at the end of the constructor
            // so Address returns the number as given.
            if (address.Length > 0 && address.Substring(0, 1) == "+")
            {
                myNumberType = NumberType.International;
                myAddress = address.Substring(1);
            }
            else
            {
                myNumberType = NumberType.Unknown;
                myAddress = address;
            }

            // Outgoing numbers always use the ISDN plan, whatever their type.
            myNumberingPlan = NumberingPlan.Isdn;

            // Messages built for sending are treated as already read.
            myOpened = true;

            Log.Card("PduMessage Address " + myAddress);
            Log.Card("PduMessage Text: " + Text);
            Log.Card("PduMessage using MessageFormat " + Format);

            /* PDU structure for short messages
             * Index    0        1        2        3        4       5-14     15     16-x
             *        (<SL>), <SCA>, <MTI>, <MSI>, <MR>,  <DA>,  <PID>, <DCS>,  <VP>, <UDL>, (<UD>)
             * Byte count I 0 - 12 I   1  I   1  I   1  I   1  I 2 - 12 I   1  I   1  I   1/7 I (0 - 133)
             * Length     I  digits I half byte+half byte+full byte+full byte+  digits  +fu byte+fu byte I   var   +full byte+   var
             */
            
            // The "Service Center Address" space
            // we don't need this since we just use the default service center
            myPdu = "00";
            // First octet of the submit PDU. Bit 0 gives the message type, and 0x10 says a
            // one-octet relative validity period follows. A single message without a report gives
            // 11 and a concatenated one gives 51.
            byte control = 0x0;
            control |= 1;                   // const value 1
            control |= 0x10;                // validity period present in relative format

            // The status report is asked for only on the last part, where the sequence number
            // equals the packet count. A long message therefore yields one report, not one per
            // part.
            if (StatusReport && myNumberOfPackets == mySequenceNumber)
            {
                control |= 0x20;
            }
            
            if (myConcatenated)             // if this is a concatenated message
            {
                // This flag must stay in step with MakeUserDataHeader, which returns a header only
                // when myConcatenated is set.
                control |= 0x40;            // set the user data header indicator
            }

            myPdu += string.Format("{0:X2}", control);  // fx) 01 = message type 
		    myPdu += "00";                          // Message Reference 0x00 let the phone decides 
		                                            // An integer value with a maximum of three digit used to track this very message

            // ---------- The ADDRESS Field ( i.e. destination phone number ) ------------
            myPdu += string.Format("{0:X2}", myAddress.Length);
                                                    // destination address length 
                                                    // fx) 07 91 44 72 74 91 97 03
		                                            // address length = 07 ( in decimal = 7 )

            control = 0x80;                         // according to PDU spec, set bit 7 high so that next octet
                                                    // could be 'Type of Address' and Numbering Plan identification.
            control |= (byte)((int)myNumberType << 4);  // convert int -> byte for bitshift 4
                                                    // as in accord to pdu spec number type is held in bit 4-6
            control |= (byte)((int)myNumberingPlan & 0x0F);
            // Type-of-address octet: bit 7 is always set, the number type is shifted into bits 4-6
            // and the numbering plan fills bits 0-3.
            myPdu += string.Format("{0:X2}", control);

            // The length written before the type octet is the digit count without the '+', not an
            // octet count. An 11-digit number is written as 0B.
            myPdu += SmsUtilities.CharSwapEncode(myAddress);    // write the destination number
            myPdu += "00";                          // protocol identifier ( check 3GPP TS 23.040 )

            
            // calculate the User Data Header for this message (if needed)
            myUserDataHeader = MakeUserDataHeader();
            Log.Card("PduMessage UserDataHeader = " + myUserDataHeader);
            
            Int32 padBits = 0;              // a place holder in case some bits need to be padded

            switch (Format)
            {

            case MessageFormat.SevenBit:        // if the content of this message is in 7bit
                control = 0x00;             // 00 in message format 7bit

                // With a concatenation header the UDH is 6 octets, or 48 bits. One fill bit brings
                // it to 49 bits, exactly 7 septets, so the text starts on a septet boundary.
                // Without a header no fill is needed.
                if (myConcatenated) padBits = 1;

                        // compress the 7bit message
                        // in the output, 8bit is necessary for head and packed
                        // so we'll convert it to 7bit and align the content on 7 bits limit 
                myPackedBytes = SmsUtilities.OctetsToSeptets(myEncodedBytes.Bytes, (byte)padBits);

                myUserData = Utilities.HexBytesToString(myPackedBytes);

                // For 7-bit text the payload length is the packed octet count.
                myPayloadLength = myPackedBytes.Length;

                Log.Card("PduMessage 7bit payload = " + myUserData);
                break;

            case MessageFormat.EightBit:        // if the content of this message is in 8bit
                control = 0x04;             // 04 in message format 8bit

                myPackedBytes = myEncodedBytes.Bytes;

                myUserData = Utilities.HexBytesToString(myPackedBytes);
                // Unlike the 7-bit case, the payload length here is the number of hex characters,
                // which is twice the number of octets.
                myPayloadLength = myUserData.Length;

                Log.Card("PduMessage 8bit payload = " + myUserData);
                break;

            case MessageFormat.SixteenBit:
                control = 0x08;             // 08 in DATA ENCODING
                myPackedBytes = myEncodedBytes.Bytes;

                myUserData = Utilities.HexBytesToString(myPackedBytes);
                myPayloadLength = myUserData.Length;

                Log.Card("PduMessage 16bit payload = " + myUserData);
                break;
            }

            // Data coding scheme octet: 00 is the default 7-bit alphabet, 04 is 8-bit data and 08
            // is UCS2. The message class and compression bits stay clear.
            myPdu += string.Format("{0:X2}", control);                

            //
            // Validity Period
            //
            //               AA                  A   A
            //            dec   Hex              1   5
            // one hour :  12   0C   -> 00  00  00  01 00 01100
            // 12 hours : 143   8F   -> 01  00  00  00 01 11 11
            // one day  : 167   A7   -> 01  00  01  01 01 11 11
            // one week : 173   AD   -> 01  00  01  01 10 11 11  ( e.g : 61 91 05 16 20 f4 ) 

            switch (validityPeriod)
            {
                // Relative validity values per GSM 03.40: 0 to 143 mean (VP + 1) x 5 minutes, 144
                // to 167 mean 12 hours plus (VP - 143) x 30 minutes, 168 to 196 mean (VP - 166)
                // days, and 197 to 255 mean (VP - 192) weeks.
                case MessageValidityPeriod.OneHour: control = 0x0C; break;  // 00  00  00  01 00 01100  <- SHORT
                // 0x8F = 143 gives 144 x 5 minutes = 12 hours.
                case MessageValidityPeriod.TwelveHours: control = 0x8F; break; // 01  00  00  00 01 11 11 <- MIDDLE
                // 0xA7 = 167 gives 12 hours + 24 x 30 minutes = 24 hours.
                case MessageValidityPeriod.OneDay: control = 0xA7; break; // 01  00  01  01 01 11 11 <- SHORT
                // 0xAD = 173 gives 173 - 166 = 7 days.
                case MessageValidityPeriod.OneWeek: control = 0xAD; break; //01  00  01  01 10 11 11 <- LONG
                // 0xFF = 255 gives 255 - 192 = 63 weeks, the longest the relative format allows.
                case MessageValidityPeriod.Maximum: control = 0xFF; break; //11  11  01  01 11 11 11 <-MAX
            }

            myPdu += string.Format("{0:X2}", (int)control);
     

            // get the length of the resulting message in decimal format
            Int32 userDataLength = myEncodedBytes.Bytes.Length;
            // if a User Data Header is present, add its length 
            if (myUserDataHeader.Length > 0)
            {
            // add total length of the UDH and padding in order to obtain the total
            // message length in either septets or octets. we don't need to calc as UDL means
            // cnt of Septet or Octet.
            userDataLength += myUserDataHeader.Length / 2 + padBits;
            }
            // add to the output PDU string the total number of septets or octets.
            Log.Card("PduMessage UserDataLength = " + userDataLength);
            // UDL counts septets for 7-bit text and octets otherwise, in both cases including the
            // header and its fill bit. A concatenated 7-bit part of 153 characters gives 153 + 12
            // / 2 + 1 = 160 septets, written as A0. An 8-bit part of 100 octets gives 106, written
            // as 6A.
            myPdu += string.Format("{0:X2}", userDataLength);

            // add the possibly empty UDH and then the UD
            myPdu += myUserDataHeader;
            // The header and text follow UDL directly. The 7-bit text was packed with the same
            // fill bit that UDL counts.
            myPdu += myUserData;


           // Restores the '+' removed earlier. The PDU itself already holds only digits.
           if (myNumberType == NumberType.International)
           {
               myAddress = "+" + myAddress;
           }
        }

        /// <summary>
        /// Constructs a PduMessage instance from a PDU string and message type.
        /// </summary>
        /// <param name="pdu">The PDU string.</param>
        /// <param name="simIndex">Index of the SIM.</param>
        /// <param name="type">The message type of the PduMessage object.</param>
        internal PduMessage(string pdu, int simIndex, MessageType type)
        {
            // A null or empty PDU returns at once, leaving every field at its default with no
            // placeholder text set.
            if (string.IsNullOrEmpty(pdu)) return;

            System.Globalization.NumberFormatInfo NFI = new System.Globalization.NumberFormatInfo();

            Int32 index = 0;
            Int32 serviceCenterLength;
            Int32 padBits = 0;
            string text;
            Int32 control;
            Int32 addressLength;
            Int32 protocolId;
            Int32 dataCoding;

            mySimIndex = simIndex;
            myType = type;
            myPdu = pdu;

            // Only ReceivedRead and ReceivedUnread set the opened flag; any other type leaves it
            // false.
            if (type == MessageType.ReceivedRead)
                myOpened = true;
            else if (type == MessageType.ReceivedUnread)
            {
                myOpened = false;

                AgentSetMessageAttribute setAttr = new AgentSetMessageAttribute();
                setAttr.Start(0, mySimIndex);
            }

            // Parse the service center
            if (MarkInvalidIfShort(pdu, index, 2)) return;
            // The first octet counts the service center octets including its type-of-address
            // octet. A failed parse leaves 0, which is read as no service center.
            int.TryParse(pdu.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out serviceCenterLength);
            index += 2;

            bool headerIncluded = false;

            if (serviceCenterLength > 0)
            {
                // Drops the type octet and converts octets to hex characters. A length of 07
                // leaves 6 octets, or 12 characters of digits.
                serviceCenterLength = (serviceCenterLength - 1) * 2;

                if (MarkInvalidIfShort(pdu, index, 2)) return;
                int.TryParse(pdu.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out serviceCenterType);
                index += 2;

                // Uses <= rather than <, so at least one character must remain after the service
                // center number.
                if (pdu.Length <= index + serviceCenterLength)
                {
                    Log.Error("Invalid PDU: " + pdu);

                    myAddress = string.Empty;
                    myEncodedBytes = new EncodedBytes("Invalid Message", MessageFormat.SevenBit);
                    myDateTime = SmsUtilities.InvalidDate();
                    return;
                }

                text = pdu.Substring(index, serviceCenterLength);
                myServiceCenter = SmsUtilities.CharSwapDecode(text, serviceCenterLength);
                // An odd digit count is padded with F in the last semi-octet, and that filler is
                // removed here.
                myServiceCenter = myServiceCenter.TrimEnd('F');

                index += serviceCenterLength;
            }

            // Parse the first byte of the header
            if (MarkInvalidIfShort(pdu, index, 2)) return;
            int.TryParse(pdu.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out control);
            index += 2;

            // Ignore this SMS if it's a status report
            bool statusReport = (control & 3) > 0;
            if (statusReport)
            {
                Log.Warning("Cannot handle Status Reports yet!");

                myAddress = string.Empty;
                myEncodedBytes = new EncodedBytes("Status Report", MessageFormat.SevenBit);
                myDateTime = SmsUtilities.InvalidDate();

                return;
            }

            // Bit 6 is the User Data Header indicator. It decides below whether UDHL and a header
            // are read.
            headerIncluded = (control & 0x40) >> 6 == 1;

            // Get the length of the sender phone number
            if (MarkInvalidIfShort(pdu, index, 2)) return;
            // Unlike the service center length, this counts digits (semi-octets), not octets.
            int.TryParse(pdu.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out addressLength);
            index += 2;

            // Parse the second byte of the header, (destination type)
            if (MarkInvalidIfShort(pdu, index, 2)) return;
            int.TryParse(pdu.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out control);
            index += 2;

            // Bits 4-6 hold the number type and bits 0-3 the numbering plan, matching how the
            // sending constructor builds the octet.
            myNumberType = (NumberType)((control & 0x70) >> 4);
            myNumberingPlan = (NumberingPlan)(control & 0x0F);

            // the number is stored in whole octets, so round the digit count up to even
            int addressDigits = (addressLength + 1) & 0xFFFE;

            // With the rounding above, 11 digits take 12 hex characters. CharSwapDecode is still
            // given the real digit count.
            if (MarkInvalidIfShort(pdu, index, addressDigits)) return;
            text = pdu.Substring(index, addressDigits);   // extract number
            index += addressDigits;                   // update pdu position

            // Alphanumeric senders are packed in the 7-bit alphabet. This branch fills
            // myPackedBytes and myEncodedBytes, which the body decoding below then replaces.
            if (myNumberType == NumberType.AlphaNumeric)
            {
                byte[] ad = Utilities.StringToHexBytes(text);
                myPackedBytes = SmsUtilities.SeptetsToOctets(ad, addressLength, padBits);
                myEncodedBytes = new EncodedBytes(myPackedBytes, MessageFormat.SevenBit);
                myAddress = myEncodedBytes.Text;
                myAddress = myAddress.Trim('@');
            }
            else
            {
                myAddress = SmsUtilities.CharSwapDecode(text, addressLength);
                if (myNumberType == NumberType.International) myAddress = "+" + myAddress;
            }

            // Read the protocol identifier and the data coding scheme
            if (MarkInvalidIfShort(pdu, index, 4)) return;
            int.TryParse(pdu.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out protocolId);
            index += 2;
            int.TryParse(pdu.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out dataCoding);
            index += 2;

            // Extract the received datetime
            if (MarkInvalidIfShort(pdu, index, 14)) return;
            text = pdu.Substring(index, 14);
            index += 14;
            myDateTime = SmsUtilities.ExtractDateTime(SmsUtilities.CharSwapDecode(text, 14));

            /*
             * TP-Data-Coding-Scheme (TP-DCS)
             *   Bit 7 -  6 : Coding Group Bits
             *              : 00 - General Data Coding indication
             *                 0      - Text is uncompressed
             *                 Bit 5  - 0 - Bit 4 is reserved and has no message class meaning (default)
             *                        - 1 - Bit 4 indicates message class (default alphabet?)
             *                 Bit 3-2 - 00 (default)  - 01 (8-bit)  - 10 (UCS2 16-bit) - 11 reserved
             *                 Bit 1-0 - 00 (Messages Class 0) - 01 (Message Class 1) - 10 (SIM-Specific!) - 11 (ME specific)
             *              : Other - Not specified!
             * Orginal Text for more info:    
             *              "represents the data coding scheme of the TP-UD field, and may also indicate
             *               a message class. Three different schemes may be indicated:
             *               (1). General Data Coding indication - bits 5..0 are used to indicate
             *                       the following:
             *                       - Text compression
             *                       - Indication of the presence of a message class; there are two
             *                         possibilities, either:
             *                         -# the message class is one of four pre-defined classes; or:
             *                         -# bits 1 and 0 of the data coding scheme have an indicated
             *                            meaning, specified below.
             *                       - Alphabet being used, the following being defined:
             *                         -# the default 7 bit alphabet;
             *                         -# 8 bit data; or:
             *                         -# UCS2 ([10646]) alphabet.
             */

            // Get the length of the payload
            if (MarkInvalidIfShort(pdu, index, 2)) return;
            // User data length counts septets for 7-bit text and octets for 8 and 16 bit, and
            // includes the header.
            int.TryParse(pdu.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out myPayloadLength);
            index += 2;

            //*******************************
            // Extract the UDH header (if any)
            //*******************************
            if (headerIncluded)
            {
                // Get the length of the header
                if (MarkInvalidIfShort(pdu, index, 2)) return;
                // UDHL counts the header octets that follow it, not itself.
                int.TryParse(pdu.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out control);
                index += 2;

                if (control > 0)
                {
                    if (MarkInvalidIfShort(pdu, index, control * 2)) return;
                    myUserDataHeader = pdu.Substring(index, control * 2);
                    index += control * 2;

                    // Fill bits follow the header so 7-bit text starts on a septet boundary. With
                    // UDHL 5, len = 6 octets = 48 bits, nOctets = (48 + 6) / 7 = 7 septets and
                    // padBits = 49 - 48 = 1. A UDL of 160 then leaves 153 text septets.
                    int len = 1 + control;
                    int nOctets = (len * 8 + 6) / 7;
                    padBits = nOctets * 7 - len * 8;

                    myPayloadLength -= nOctets;

                    // Fills the concatenation fields only when the header holds a matching
                    // element.
                    parseUserDataHeader();
                }
            }
            else
            {
                // Without a header the message is treated as a single part, 1 of 1.
                myConcatenated = false;
                myNumberOfPackets = 1;
                mySequenceNumber = 1;
            }

            // Everything after the header is user data; myPdu equals pdu at this point.
            myUserData = pdu.Substring(index, (myPdu.Length - index));

            // the septet count can not exceed what the user data actually holds
            int availableSeptets = Math.Max(0, ((myUserData.Length / 2) * 8 - padBits) / 7);
            // For example, 140 octets of data with 1 fill bit hold (1120 - 1) / 7 = 159 septets,
            // so a larger UDL is cut to 159. A UDL smaller than the header becomes 0.
            if (myPayloadLength > availableSeptets) myPayloadLength = availableSeptets;
            if (myPayloadLength < 0) myPayloadLength = 0;

            // Coding groups 00 and 01 (automatic deletion) are general data coding, where bits 2-3
            // select the alphabet. The reserved value 0x0C is read as the default alphabet.
            if ((dataCoding & 0x80) == 0) // 0x
            {
                switch (dataCoding & 0x0C)    // check bits 2 and 3 ( 012345 67 )
                {
                    case 0x00: // 00 0000 00 bit 2 and 3 all clear 7 bit default
                    default:
                        {
                            byte[] tempMessage = Utilities.StringToHexBytes(myUserData);
                            myPackedBytes = SmsUtilities.SeptetsToOctets(tempMessage, myPayloadLength, padBits);
                            myEncodedBytes = new EncodedBytes(myPackedBytes, MessageFormat.SevenBit);
                            break;
                        }

                    case 0x04: // 00 0000 01 bit 2 set bit 3 clear 8 bit
                        {
                            Log.Card("8bit PDU payload = " + myUserData);
                            myPackedBytes = Utilities.StringToHexBytes(myUserData);
                            myEncodedBytes = new EncodedBytes(myPackedBytes, MessageFormat.EightBit);
                            break;
                        }

                    case 0x08: // 00 0000 10 bit 2 clear bit 3 set 16 bit Unicode
                        {
                            Log.Card("16bit PDU payload = " + myUserData);
                            myPackedBytes = Utilities.StringToHexBytes(myUserData);
                            myEncodedBytes = new EncodedBytes(myPackedBytes, MessageFormat.SixteenBit);
                            break;
                        }
                }
            }

            else if ((dataCoding & 0xF0) == 0xF0) // 1111
            {
                switch (dataCoding & 0x04) // check bit 2
                {
                    case 0x00: // 1111 0 0 bit 2 clear 7 bit default
                        {
                            byte[] tempMessage = Utilities.StringToHexBytes(myUserData);
                            myPackedBytes = SmsUtilities.SeptetsToOctets(tempMessage, myPayloadLength, padBits);
                            myEncodedBytes = new EncodedBytes(myPackedBytes, MessageFormat.SevenBit);
                            break;
                        }

                    case 0x04: // 1111 0 1 bit 2 set 8 bit
                        {
                            Log.Card("8bit PDU payload = " + myUserData);
                            myPackedBytes = Utilities.StringToHexBytes(myUserData);
                            myEncodedBytes = new EncodedBytes(myPackedBytes, MessageFormat.EightBit);
                            break;
                        }
                }
            }
            else if ((dataCoding & 0xF0) == 0xE0) // 1110 message waiting, UCS2
            {
                myPackedBytes = Utilities.StringToHexBytes(myUserData);
                myEncodedBytes = new EncodedBytes(myPackedBytes, MessageFormat.SixteenBit);
            }
            else // message waiting with the default alphabet, and reserved groups
            {
                byte[] tempMessage = Utilities.StringToHexBytes(myUserData);
                myPackedBytes = SmsUtilities.SeptetsToOctets(tempMessage, myPayloadLength, padBits);
                myEncodedBytes = new EncodedBytes(myPackedBytes, MessageFormat.SevenBit);
            }
        }
        #endregion Constructors

        /// <summary>
        /// Marks this message as invalid when the PDU holds fewer than length characters from index on.
        /// </summary>
        /// <param name="pdu">The PDU string.</param>
        /// <param name="index">Position of the field in the PDU.</param>
        /// <param name="length">Number of characters the field needs.</param>
        /// <returns>True if the PDU is too short and the message was marked invalid.</returns>
        private bool MarkInvalidIfShort(string pdu, int index, int length)
        {
            // A field ending exactly at the end of the PDU passes, and a negative index or length
            // fails. On failure the same placeholder as the service center check is set, and the
            // caller must return at once.
            if (length >= 0 && index >= 0 && index + length <= pdu.Length) return false;

            Log.Error("Invalid PDU: " + pdu);

            myAddress = string.Empty;
            myEncodedBytes = new EncodedBytes("Invalid Message", MessageFormat.SevenBit);
            myDateTime = SmsUtilities.InvalidDate();
            return true;
        }

        /// <summary>
        /// Parses the elements of the User Data Header.
        /// </summary>
        private void parseUserDataHeader()
        {
            int index = 0;
            int identifier;
            int length;
            string data;
            System.Globalization.NumberFormatInfo NFI = new System.Globalization.NumberFormatInfo();

            // The header is a run of elements, each an identifier octet, a length octet, then that
            // many data octets, all as hex characters. A truncated element ends the loop without
            // error, and elements already read keep their effect.
            while (index < myUserDataHeader.Length)
            {
                // Parse the identifier
                if (index + 2 > myUserDataHeader.Length) return;
                int.TryParse(myUserDataHeader.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out identifier);
                index += 2;

                // Parse the length
                if (index + 2 > myUserDataHeader.Length) return;
                int.TryParse(myUserDataHeader.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out length);
                index += 2;

                // and the data
                if (index + (2 * length) > myUserDataHeader.Length) return;
                data = myUserDataHeader.Substring(index, 2 * length);
                index += (2 * length);

                parseUserDataIdentifier(identifier, data);
            }
        }

        /// <summary>
        /// Handle the different parts of an UDH string.
        /// </summary>
        /// <param name="identifier">The UDH element identifier.</param>
        /// <param name="data">The element data.</param>
        private void parseUserDataIdentifier(int identifier, string data)
        {
            int index = 0;
            int length;
            System.Globalization.NumberFormatInfo NFI = new System.Globalization.NumberFormatInfo();

            // Identifier 0 is concatenation with an 8-bit reference and exactly 3 data octets:
            // reference, total parts, and this part's number. Any other identifier or length is
            // ignored and leaves the concatenation fields unchanged.
            if (identifier == 0 && data.Length == 6)
            {
                myConcatenated = true;

                int.TryParse(data.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out length);
                index += 2;
                myReferenceNumber = length;

                int.TryParse(data.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out length);
                index += 2;
                myNumberOfPackets = length;

                int.TryParse(data.Substring(index, 2), System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out length);
                index += 2;
                mySequenceNumber = length;
            }
        }

        /// <summary>
        /// Creates the User Data Header for concatenated messages.
        /// </summary>
        /// <returns>The asciihex string representing the Header or an empty string if no header is present.</returns>
        private string MakeUserDataHeader()
        {
            // User Data Header length       User Data Header ID
            // ---------------------       ---------------------
            //	    Element ID Length          Reference ID     # of msgs idx of msg
            //		   |  |                 |        |  |          |  |  |      |
            //	    05 00 03 B1 0A 03          00 0A 02 C1 9D       61 0A 02 BB C2
            //         |     |       |             |        |                
            //		     5 bytes   length of       Reference ID parameters    
            //		             header
            //
            // Last DD (sequence) in User Data Header is the sequence number of
            // the current message
            if (myConcatenated)
            {
                // Every field is one octet, so values keep only their low 8 bits: a reference of
                // 300 is sent as 44 (0x2C). The 6-octet result includes the UDHL octet itself,
                // which the constructor counts in UDL.
                byte[] arr = new byte[6];

                arr[0] = 0x05;      // length of the User Data Header that follows
                arr[1] = 0x00;      // information element: concatenated short messages
                arr[2] = 0x03;      // The length in octets of header data (always 3)

                arr[3] = (byte)(myReferenceNumber & 0xFF);  // concatenation reference ID
                arr[4] = (byte)(myNumberOfPackets & 0xFF);  // the number of sms messages in the concatenated series
                arr[5] = (byte)(mySequenceNumber & 0xFF);   // tells the position of this message in the concatenation series

                return Utilities.HexBytesToString(arr);
            }
            else
            {
                return string.Empty;
            }
        }

        internal string ServiceCenter
        {
            get { return myServiceCenter; }
        }

        internal int PayloadLength
        {
            get { return myPayloadLength; }
        }

        internal EncodedBytes EncodedBytes
        {
            get { return myEncodedBytes; }
        }

        internal string UserData
        {
            get { return myUserData; }
        }
    }
}
