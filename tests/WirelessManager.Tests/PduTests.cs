/*
 * Checks the card's SMS codec both ways. TextMessage.CreatePdus turns text into SUBMIT PDUs whose
 * hex is compared with fixed strings. DELIVER PDUs built by Deliver are read back through
 * PduMessage, TextMessage, DataMessages (which joins concatenated parts) and the private
 * status-report parser of SystemMessages. The long-message tests reuse each sent PDU's user data
 * as a received body, so encoder and decoder are checked against each other.
 */
using System;
using System.Reflection;
using Gardetix.TeldaLor.Pcsw.Card;
using Xunit;

namespace WirelessManager.Tests
{
    /// <summary>
    /// The SMS PDU codec (3GPP 23.040 / 23.038) through the Card's own TextMessage, PduMessage,
    /// DataMessages and SystemMessages code, against PDUs worked out by hand from the specs.
    /// </summary>
    public class PduTests
    {
        private const string Recipient = "+4915112345678";
        // "00" no SMSC, first octet 11 (SUBMIT, relative validity), MR 00, 13 digits, TOA 91.
        private const string SubmitHead = "0011000D91945111325476F8";
        // Service centre time stamp 2002-08-26 19:37:41, semi-octets swapped.
        private const string Scts = "20806291731408";

        /// <summary>
        /// Returns the hex of the one PDU a short text produces; Assert.Single fails if the text
        /// needed more parts.
        /// </summary>
        private static string Submit(string text, MessageValidityPeriod period)
        {
            TextMessage message = new TextMessage(Recipient, text);
            message.CreatePdus(period);
            Assert.Single(message.PduList);
            return message.PduList[0].Pdu;
        }

        /// <summary>An SMS-DELIVER from +31641600986 with the given DCS, UDL and user data.</summary>
        private static string Deliver(string firstOctet, string dcs, string udlAndData)
        {
            // Layout: no SMSC, first octet, sender address, protocol identifier 00, DCS, the fixed
            // Scts, then UDL and data exactly as given.
            return "00" + firstOctet + "0B911346610089F6" + "00" + dcs + Scts + udlAndData;
        }

        [Fact]
        public void SevenBitTextIsPackedAndReadBack()
        {
            // Worked: ten 7-bit characters give UDL 0A, and 10 × 7 = 70 bits pack into 9 octets,
            // the 18 hex digits that follow.
            Assert.Equal(SubmitHead + "0000A7" + "0A" + "E8329BFD4697D9EC37",
                Submit("hellohello", MessageValidityPeriod.OneDay));

            // The 3 passed here as SIM index comes back as SimIndex on the TextMessage built from
            // this PDU.
            PduMessage received = new PduMessage(Deliver("04", "00", "0C" + "C8F71D14969741F977FD07"), 3, MessageType.ReceivedRead);
            TextMessage message = new TextMessage(received);
            Assert.Equal("How are you?", message.Text);
            Assert.Equal("+31641600986", message.Address);
            Assert.Equal(new DateTime(2002, 8, 26, 19, 37, 41), message.DateTime);
            Assert.Equal(3, message.SimIndex);
            Assert.True(message.Complete);

            // Coding group 01 (automatic deletion) carries the same 7-bit alphabet.
            Assert.Equal("How are you?", new PduMessage(Deliver("04", "40", "0C" + "C8F71D14969741F977FD07"), 1, MessageType.ReceivedRead).Text);
        }

        [Fact]
        public void GsmExtensionCharactersTakeEscapeAndRoundTrip()
        {
            // "[1€]" : ESC 3C, 31, ESC 65, ESC 3E = 7 septets.
            string pdu = Submit("[1\u20AC]", MessageValidityPeriod.OneHour);
            // SubmitHead.Length + 8 covers the head, three octets (PID, DCS, validity) and the
            // UDL, so only those and the septet count are pinned.
            Assert.Equal(SubmitHead + "00000C" + "07", pdu.Substring(0, SubmitHead.Length + 8));

            string userData = pdu.Substring(SubmitHead.Length + 6);
            PduMessage received = new PduMessage(Deliver("04", "00", userData), 1, MessageType.ReceivedRead);
            Assert.Equal("[1\u20AC]", received.Text);
        }

        [Fact]
        public void TextOutsideGsmAlphabetButInLatin1IsSentAsEightBit()
        {
            // With 8-bit data the UDL counts octets: five characters, five octets, one Latin-1
            // code each.
            Assert.Equal(SubmitHead + "0004AD" + "05" + "4372EA7065",
                Submit("Cr\u00EApe", MessageValidityPeriod.OneWeek));

            PduMessage received = new PduMessage(Deliver("04", "04", "05" + "4372EA7065"), 1, MessageType.ReceivedRead);
            Assert.Equal("Cr\u00EApe", received.Text);
        }

        [Fact]
        public void OtherTextIsSentAsUcs2()
        {
            // For UCS2 the UDL of 0C is 12 octets, two per character for six characters, high
            // octet first.
            Assert.Equal(SubmitHead + "0008FF" + "0C" + "041F04400438043204350442",
                Submit("\u041F\u0440\u0438\u0432\u0435\u0442", MessageValidityPeriod.Maximum));

            PduMessage received = new PduMessage(Deliver("04", "08", "0C" + "041F04400438043204350442"), 1, MessageType.ReceivedRead);
            Assert.Equal("\u041F\u0440\u0438\u0432\u0435\u0442", received.Text);
        }

        [Fact]
        public void LongTextIsSplitIntoConcatenatedPartsThatJoinAgain()
        {
            string text = new string('a', 153) + new string('b', 47);
            TextMessage outgoing = new TextMessage(Recipient, text);
            outgoing.CreatePdus(MessageValidityPeriod.OneDay);
            Assert.Equal(2, outgoing.PduList.Count);

            DataMessages list = new DataMessages(new DataObject());
            // Received in reverse order; each part becomes a DELIVER carrying the same UDL, UDH
            // and packed text as the part sent.
            for (int part = 2; part >= 1; part--)
            {
                string submit = outgoing.PduList[part - 1].Pdu;
                // First octet 51: SUBMIT, relative validity, user data header present.
                Assert.Equal("51", submit.Substring(2, 2));
                string udl = submit.Substring(SubmitHead.Length + 6, 2);
                // The UDL is in septets and includes the 6-octet header, which takes 7 septets:
                // 153 + 7 = 160 = A0, and 47 + 7 = 54 = 36.
                Assert.Equal(part == 1 ? "A0" : "36", udl);
                // The 12 hex digits after the UDL are the 6-octet header; digits 6 and 7 hold the
                // reference shared by both parts and are not checked.
                string header = submit.Substring(SubmitHead.Length + 8, 12);
                Assert.Equal("050003", header.Substring(0, 6));
                Assert.Equal("02" + part.ToString("X2"), header.Substring(8, 4));

                // First octet 44 differs from the plain 04 by the same header-present bit that
                // turns the SUBMIT's 11 into 51.
                string deliver = Deliver("44", "00", submit.Substring(SubmitHead.Length + 6));
                list.AddPdu(new PduMessage(deliver, 10 + part, MessageType.ReceivedRead));
            }

            Assert.Equal(1, list.Count);
            TextMessage joined = list.GetMessage(0);
            Assert.True(joined.Complete);
            Assert.Equal(text, joined.Text);
            // Part 2 (SIM index 12) was added first, yet the joined message reports part 1's
            // index, 10 + 1.
            Assert.Equal(11, joined.SimIndex);
        }

        [Fact]
        public void FirstPartAloneIsIncomplete()
        {
            TextMessage outgoing = new TextMessage(Recipient, new string('x', 170));
            outgoing.CreatePdus(MessageValidityPeriod.OneDay);
            string submit = outgoing.PduList[0].Pdu;

            TextMessage received = new TextMessage(new PduMessage(
                Deliver("44", "00", submit.Substring(SubmitHead.Length + 6)), 1, MessageType.ReceivedRead));
            Assert.False(received.Complete);
            // 170 characters need two parts; the first carries 153, and an incomplete message's
            // text is just what has arrived.
            Assert.Equal(new string('x', 153), received.Text);
        }

        [Fact]
        public void StatusReportFromCdsBecomesMessageReadingDeliveredOrNot()
        {
            SystemMessages messages = new SystemMessages(null);
            // MessageStatusParser is private, so reflection reaches it, and it is fed a whole +CDS
            // line as a modem would send it.
            MethodInfo parser = typeof(SystemMessages).GetMethod("MessageStatusParser",
                BindingFlags.Instance | BindingFlags.NonPublic);
            // SMS-STATUS-REPORT without SMSC: first octet 06, MR 2A, recipient, SCTS, discharge
            // time, status 00 (received by the recipient), then 40 (permanent error).
            foreach (string status in new[] { "00", "40" })
            {
                // Worked length: 10 octets of head and address, 7 of SCTS, 7 of discharge time and
                // 1 of status make the 25 after +CDS:.
                string report = "062A0B911346610089F6" + Scts + "20806291832408" + status;
                Assert.True((bool)parser.Invoke(messages, new object[] { "+CDS: 25," + report }));
            }

            Assert.Equal(2, messages.List.Count);
            TextMessage message = messages.List.GetMessage(0);
            Assert.True(message.StatusReport);
            Assert.Equal("+31641600986", message.Address);
            Assert.Equal(new DateTime(2002, 8, 26, 19, 37, 41), message.DateTime);
            Assert.Contains("Delivered", message.Text);
            // "Not Delivered" contains "Delivered", so this negative check is what tells the two
            // texts apart.
            Assert.DoesNotContain("Not Delivered", message.Text);
            Assert.EndsWith("Status Code : 0", message.Text);
            Assert.Contains("Not Delivered", messages.List.GetMessage(1).Text);
        }
    }
}
