using System;
using System.Globalization;
using System.Text;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Alphabet of a message body (TP-DCS, 3GPP 23.038 section 4). Unknown lets EncodedBytes
    /// choose the smallest one that holds the text. The values are bits, as in the SMS character
    /// set the user allows (UserSettings.SmsCharacterSet).
    /// </summary>
    public enum MessageFormat
    {
        Unknown = 0,
        SevenBit = 1,
        EightBit = 2,
        SixteenBit = 4
    }

    /// <summary>
    /// Message status as the +CMGR / +CMGL &lt;stat&gt; values of PDU mode (3GPP 27.005 3.1).
    /// </summary>
    public enum MessageType
    {
        ReceivedUnread = 0,
        ReceivedRead = 1,
        StoredUnsent = 2,
        StoredSent = 3
    }

    /// <summary>
    /// Relative validity period asked for when sending.
    /// </summary>
    public enum MessageValidityPeriod
    {
        OneHour = 0,
        TwelveHours,
        OneDay,
        OneWeek,
        Maximum
    }

    /// <summary>
    /// Type of number, bits 4 to 6 of the type-of-address octet (3GPP 23.040 9.1.2.5).
    /// </summary>
    public enum NumberType
    {
        Unknown = 0,
        International = 1,
        AlphaNumeric = 5
    }

    /// <summary>
    /// Numbering plan, bits 0 to 3 of the type-of-address octet (3GPP 23.040 9.1.2.5).
    /// </summary>
    public enum NumberingPlan
    {
        Unknown = 0,
        Isdn = 1
    }

    /// <summary>
    /// Codes of the GSM 7-bit default alphabet with a special role.
    /// </summary>
    internal enum GsmCharacter : byte
    {
        /// <summary>Escape to the extension table (3GPP 23.038 6.2.1.1).</summary>
        ESCAPE = 0x1B
    }

    /// <summary>
    /// Helpers for SMS PDUs (3GPP 23.040) and the GSM 7-bit default alphabet (3GPP 23.038).
    /// </summary>
    public static class SmsUtilities
    {
        /// <summary>
        /// GSM 7-bit default alphabet: the Unicode character of each code 0x00 to 0x7F. -1 marks
        /// the escape code 0x1B.
        /// </summary>
        public static readonly short[] gsmToUnicodeTable = new short[]
        {
            0x0040, 0x00A3, 0x0024, 0x00A5, 0x00E8, 0x00E9, 0x00F9, 0x00EC,
            0x00F2, 0x00C7, 0x000A, 0x00D8, 0x00F8, 0x000D, 0x00C5, 0x00E5,
            0x0394, 0x005F, 0x03A6, 0x0393, 0x039B, 0x03A9, 0x03A0, 0x03A8,
            0x03A3, 0x0398, 0x039E, -1,     0x00C6, 0x00E6, 0x00DF, 0x00C9,
            0x0020, 0x0021, 0x0022, 0x0023, 0x00A4, 0x0025, 0x0026, 0x0027,
            0x0028, 0x0029, 0x002A, 0x002B, 0x002C, 0x002D, 0x002E, 0x002F,
            0x0030, 0x0031, 0x0032, 0x0033, 0x0034, 0x0035, 0x0036, 0x0037,
            0x0038, 0x0039, 0x003A, 0x003B, 0x003C, 0x003D, 0x003E, 0x003F,
            0x00A1, 0x0041, 0x0042, 0x0043, 0x0044, 0x0045, 0x0046, 0x0047,
            0x0048, 0x0049, 0x004A, 0x004B, 0x004C, 0x004D, 0x004E, 0x004F,
            0x0050, 0x0051, 0x0052, 0x0053, 0x0054, 0x0055, 0x0056, 0x0057,
            0x0058, 0x0059, 0x005A, 0x00C4, 0x00D6, 0x00D1, 0x00DC, 0x00A7,
            0x00BF, 0x0061, 0x0062, 0x0063, 0x0064, 0x0065, 0x0066, 0x0067,
            0x0068, 0x0069, 0x006A, 0x006B, 0x006C, 0x006D, 0x006E, 0x006F,
            0x0070, 0x0071, 0x0072, 0x0073, 0x0074, 0x0075, 0x0076, 0x0077,
            0x0078, 0x0079, 0x007A, 0x00E4, 0x00F6, 0x00F1, 0x00FC, 0x00E0
        };

        /// <summary>
        /// Extension table: the code that follows the escape, for each row of unicodeEscapeTable.
        /// </summary>
        public static readonly byte[] gsmEscapeTable = new byte[]
        {
            0x0A, 0x14, 0x28, 0x29, 0x2F, 0x3C, 0x3D, 0x3E, 0x40, 0x65
        };

        /// <summary>
        /// Extension table: the Unicode character of each row of gsmEscapeTable.
        /// </summary>
        public static readonly short[] unicodeEscapeTable = new short[]
        {
            0x000C, 0x005E, 0x007B, 0x007D, 0x005C, 0x005B, 0x007E, 0x005D, 0x007C, 0x20AC
        };

        /// <summary>
        /// Text of each TP-Status value (3GPP 23.040 9.2.3.15), indexed by the status octet.
        /// Reserved and service-centre-specific values read SMS_STATUS_UNKNOWN.
        /// </summary>
        public static readonly string[] smsStatusCodeType = MakeStatusTable();

        private static string[] MakeStatusTable()
        {
            string[] table = new string[256];
            for (int i = 0; i < table.Length; i++)
            {
                table[i] = "SMS_STATUS_UNKNOWN";
            }
            // Short message transaction completed
            table[0x00] = "SMS_STATUS_DELIVERED";
            table[0x01] = "Forwarded, delivery not confirmed";
            table[0x02] = "Replaced by the service centre";
            // Temporary error, service centre still trying
            table[0x20] = "SMS_STATUS_CONGESTION";
            table[0x21] = "Recipient busy, still trying";
            table[0x22] = "No response from recipient, still trying";
            table[0x23] = "Service rejected, still trying";
            table[0x24] = "Quality of service not available, still trying";
            table[0x25] = "Error in recipient, still trying";
            // Permanent error, service centre not trying any more
            table[0x40] = "SMS_STATUS_UNDELIVERED";
            table[0x41] = "Incompatible destination";
            table[0x42] = "Connection rejected by recipient";
            table[0x43] = "Not obtainable";
            table[0x44] = "Quality of service not available";
            table[0x45] = "SMS_STATUS_SERVICE_NOT_SUPPORTED";
            table[0x46] = "Validity period expired";
            table[0x47] = "Deleted by the sender";
            table[0x48] = "Deleted by the service centre";
            table[0x49] = "Message does not exist";
            // Temporary error, service centre not trying any more
            table[0x60] = "SMS_STATUS_CONGESTION";
            table[0x61] = "Recipient busy";
            table[0x62] = "No response from recipient";
            table[0x63] = "Service rejected";
            table[0x64] = "Quality of service not available";
            table[0x65] = "Error in recipient";
            return table;
        }

        /// <summary>
        /// Decodes semi-octets: swaps the two characters of each pair ("2143F5" gives "12345F")
        /// and returns at most length characters of the result.
        /// </summary>
        public static string CharSwapDecode(string text, int length)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            StringBuilder result = new StringBuilder(text.Length);
            for (int i = 0; i + 1 < text.Length; i += 2)
            {
                result.Append(text[i + 1]);
                result.Append(text[i]);
            }
            if (length < 0)
            {
                length = 0;
            }
            return result.Length > length ? result.ToString(0, length) : result.ToString();
        }

        /// <summary>
        /// Encodes digits as semi-octets: an odd count is padded with F, then each pair is swapped
        /// ("12345" gives "2143F5").
        /// </summary>
        public static string CharSwapEncode(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            if ((text.Length % 2) != 0)
            {
                text += "F";
            }
            StringBuilder result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i += 2)
            {
                result.Append(text[i + 1]);
                result.Append(text[i]);
            }
            return result.ToString();
        }

        /// <summary>
        /// Reads a service centre time stamp already swapped by CharSwapDecode: "yyMMddHHmmss"
        /// followed by the time zone. The date and time are returned as the service centre gave
        /// them; a stamp that is not a valid date gives InvalidDate().
        /// </summary>
        public static DateTime ExtractDateTime(string stamp)
        {
            if (stamp == null || stamp.Length < 12)
            {
                return InvalidDate();
            }
            DateTime result;
            if (DateTime.TryParseExact(stamp.Substring(0, 12), "yyMMddHHmmss",
                CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                return result;
            }
            return InvalidDate();
        }

        /// <summary>The date given to messages whose time stamp could not be read.</summary>
        public static DateTime InvalidDate()
        {
            return DateTime.MinValue;
        }

        /// <summary>
        /// Packs 7-bit codes into octets, least significant bit first (3GPP 23.038 6.1.2.1.1),
        /// after padBits fill bits. Eight codes fill seven octets.
        /// </summary>
        public static byte[] OctetsToSeptets(byte[] septets, byte padBits)
        {
            if (septets == null)
            {
                return new byte[0];
            }
            int totalBits = septets.Length * 7 + padBits;
            byte[] packed = new byte[(totalBits + 7) / 8];
            int bit = padBits;
            foreach (byte code in septets)
            {
                int value = code & 0x7F;
                int index = bit / 8;
                int shift = bit % 8;
                packed[index] |= (byte)(value << shift);
                if (shift > 1)
                {
                    packed[index + 1] |= (byte)(value >> (8 - shift));
                }
                bit += 7;
            }
            return packed;
        }

        /// <summary>
        /// Unpacks count 7-bit codes from packed octets, skipping padBits fill bits first. The
        /// count is cut to the codes the octets hold.
        /// </summary>
        public static byte[] SeptetsToOctets(byte[] packed, int count, int padBits)
        {
            if (packed == null || count <= 0)
            {
                return new byte[0];
            }
            int available = (packed.Length * 8 - padBits) / 7;
            if (count > available)
            {
                count = available;
            }
            if (count < 0)
            {
                count = 0;
            }
            byte[] septets = new byte[count];
            int bit = padBits;
            for (int i = 0; i < count; i++)
            {
                int index = bit / 8;
                int shift = bit % 8;
                int value = packed[index] >> shift;
                if (shift > 1)
                {
                    value |= packed[index + 1] << (8 - shift);
                }
                septets[i] = (byte)(value & 0x7F);
                bit += 7;
            }
            return septets;
        }
    }
}
