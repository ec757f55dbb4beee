/*
 * Holds one SMS payload both as text and as encoded bytes, in one of three alphabets: the GSM
 * 7-bit alphabet with one unpacked byte per character, 8-bit bytes, or big-endian UTF-16. Building
 * from text encodes it, and Unknown picks the first alphabet that fits; building from bytes
 * decodes them. Fragment cuts a long payload into message-sized pieces through Extract, which
 * keeps a GSM escape pair within one piece. The 7-bit conversion goes through the SmsUtilities
 * tables, using escape pairs for extended characters.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Gardetix.TeldaLor.Pcsw.Device;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    // ************************************************************************

    //
    // EncodedBytes
    //

    [Serializable]
    internal class EncodedBytes
    {
        private string myText;
        private byte[] myBytes;
        private MessageFormat myFormat;

        public string Text
        {
            get { return myText; }
        }

        public byte[] Bytes
        {
            get { return myBytes; }
        }

        public MessageFormat Format
        {
            get { return myFormat; }
        }

        /// <summary>
        /// For Unknown, EncodeUnknown also overwrites the format with the alphabet it chose, so
        /// Format never reports Unknown for text input.
        /// </summary>
        public EncodedBytes(string text, MessageFormat format)
        {
            Log.Card("EncodedBytes constructor for text:" + text);

            myFormat = format;
            myText = text;
            switch (format)
            {
                case MessageFormat.SevenBit:
                    myBytes = Encode7Bit(text);
                    break;
                case MessageFormat.EightBit:
                    myBytes = Encode8Bit(text);
                    break;
                case MessageFormat.SixteenBit:
                    myBytes = Encode16Bit(text);
                    break;
                case MessageFormat.Unknown:
                    myBytes = EncodeUnknown(text);
                    break;
            }
        }

        /// <summary>
        /// Unknown format yields empty text and logs an error.
        /// </summary>
        public EncodedBytes(byte[] array, MessageFormat format)
        {
            myBytes = array;
            myFormat = format;

            Log.Card("EncodedBytes array = " + Utilities.HexBytesToString(array));
            switch (format)
            {
                case MessageFormat.SevenBit:
                    myText = Decode7Bit(array);
                    break;
                case MessageFormat.EightBit:
                    myText = Decode8Bit(array);
                    break;
                case MessageFormat.SixteenBit:
                    myText = Decode16Bit(array);
                    break;
                case MessageFormat.Unknown:
                    myText = string.Empty;
                    Log.Error("EncodedBytes without Format information");
                    break;
            }
            Log.Card("EncodedBytes decoded text = " + myText);
        }

        /// <summary>
        /// A payload that fits in one message stays whole. A longer one is cut into pieces that
        /// leave room for a concatenation header; for example, 200 seven-bit bytes give pieces of
        /// 153 and 47. The cut advances by each piece's real length, since Extract may shorten it
        /// by one. Empty bytes give an empty list.
        /// </summary>
        public List<EncodedBytes> Fragment()
        {
            List<EncodedBytes> result = new List<EncodedBytes>();

            // Find maximum bytes (octets) for a message fragment

            int maxOctets;

            switch (myFormat)
            {
                case MessageFormat.SevenBit:
                    maxOctets = this.myBytes.Length > 160 ? 153 : 160;       // Leave 7 bytes for header in fragments
                    break;

                case MessageFormat.EightBit:
                    maxOctets = this.myBytes.Length > 140 ? 134 : 140;       // Leave 6 bytes for header in fragments
                    break;

                case MessageFormat.SixteenBit:
                default:
                    maxOctets = this.myBytes.Length > 140 ? 134 : 140;       // Leave 6 bytes for header in fragments
                    break;
            }

            Log.Card("EncodedBytes Fragment maxOctets = " + maxOctets);

            // Chop up the message into fragments

            int bytesRemaining = myBytes.Length;
            int copyStart = 0;

            while (bytesRemaining > 0)
            {
                EncodedBytes eb = Extract(copyStart, maxOctets);
                result.Add(eb);
                bytesRemaining -= eb.Bytes.Length;
                copyStart += eb.Bytes.Length;
            }
            return result;
        }

        //
        // Extract bytes from message
        //
        public EncodedBytes Extract(int copyStart, int maxOctets)
        {
            // Takes maxOctets bytes from copyStart, or fewer near the end. For 7-bit, a piece
            // ending in an escape is walked pairwise from its start, because whether that byte
            // completes a pair depends on the bytes before it. Only an unpaired final escape is
            // cut off, which moves it to the next piece. For example, in ESC, y, ESC the first
            // escape pairs with y and the last is unpaired, so two bytes are copied.
            int bytesToCopy = maxOctets;

            if (copyStart + maxOctets > this.Bytes.Length)
            {    // Avoid exception if copyStart is too close to end..
                bytesToCopy = this.Bytes.Length - copyStart;   // Adjust bytesToCopy..
            }

            if (this.Format == MessageFormat.SevenBit                                       // Check for GSM escape character
                && this.Bytes[copyStart + bytesToCopy - 1] == (byte)GsmCharacter.ESCAPE)    // Is last byte an escape character?
            {
                for (int k = 0; k < bytesToCopy; k++)
                {
                    if (this.Bytes[copyStart + k] == (byte)GsmCharacter.ESCAPE)
                    {
                        k++;                                                    // Skip over escape character..
                        if (k == bytesToCopy)
                        {                                                       // ..check that it hasn't been cut off
                            Log.Card("EncodedBytes cannot end PDU with escape character.");
                            bytesToCopy -= 1;                                   // ..if it has, cut even more.
                        }
                    }
                }
            }

            Log.Card("EncodedBytes Fragment " + bytesToCopy + " octets");
            byte[] fragmentSegment = new byte[bytesToCopy];

            Array.Copy(this.Bytes, copyStart, fragmentSegment, 0, bytesToCopy);

            return new EncodedBytes(fragmentSegment, this.Format);
        }

        /// <summary>
        /// Public and static, unlike the other decoders. The GSM bytes become big-endian UTF-16,
        /// which is then decoded.
        /// </summary>
        public static string Decode7Bit(byte[] array)
        {
            UnicodeEncoding enc = new UnicodeEncoding(true, false);

            return enc.GetString(GsmToUnicode(array));
        }

        /// <summary>
        /// Each byte becomes the char with the same value, 0 to 255.
        /// </summary>
        string Decode8Bit(byte[] array)
        {
            StringBuilder result = new StringBuilder();

            for (int k = 0; k < array.Length; k++)
            {
                result.Append((char)array[k]);
            }

            string buf = result.ToString();

            return buf;
        }

        private string Decode16Bit(byte[] array)
        {
            UnicodeEncoding enc = new UnicodeEncoding(true, false);
            return enc.GetString(array);
        }

        /// <summary>
        /// An empty 7-bit result means some character has no GSM mapping, or the text is empty.
        /// 8-bit is taken when the byte count equals the text length, which Encode8Bit gives only
        /// when every char is at most 255; otherwise 16-bit is used. Empty text therefore ends up
        /// as 8-bit.
        /// </summary>
        private byte[] EncodeUnknown(string text)
        {
            byte[] result = Encode7Bit(text);

            if (result.Length > 0)
            {	// The text can be encoded as 7 bit..
                Log.Card("Using 7bit alphabet");
                myFormat = MessageFormat.SevenBit;
                return result;
            }

            // Next to try is 8 bit alphabet..

            result = Encode8Bit(text);

            if (result.Length == text.Length)
            {
                Log.Card("Using 8bit alphabet");
                myFormat = MessageFormat.EightBit;
                return result;
            }

            // Last to try is 16 bit alphabet..

            Log.Card("Using 16bit alphabet");
            myFormat = MessageFormat.SixteenBit;
            return Encode16Bit(text);
        }

        private byte[] Encode7Bit(string text)
        {
            UnicodeEncoding enc = new UnicodeEncoding(true, false); // unicode, no preamble
            byte[] unicode = enc.GetBytes(text);
            byte[] gsm = UnicodeToGsm(unicode);

            return gsm;
        }

        /// <summary>
        /// On failure this returns an array two bytes longer than the text, which EncodeUnknown
        /// detects by its length.
        /// </summary>
        private byte[] Encode8Bit(string text)
        {
            bool onlyAsciiChars = true;

            foreach (char ch in text)
            {
                int code = (int)ch;
                if (code > 255 || code < 0)
                {   // Text is definitely NOT only ASCII..
                    onlyAsciiChars = false;
                    break;
                }
            }

            if (onlyAsciiChars)
            {
                byte[] bytes = new byte[text.Length];
                for (int k = 0; k < text.Length; k++)
                {
                    bytes[k] = (byte)text[k];
                }

                return bytes;
            }
            else
            {
                return new byte[text.Length + 2];
            }
        }

        private byte[] Encode16Bit(string text)
        {
            UnicodeEncoding enc = new UnicodeEncoding(true, false);
            byte[] bytes = enc.GetBytes(text);

            return bytes;
        }

        // ************************************************************************

        // The coding below is based on the Duster 3.5 code

        private static byte[] GsmToUnicode(byte[] gsm)
        {
            // Each GSM byte becomes two big-endian bytes. A primary-table value of -1 marks an
            // escape, and the next byte is looked up in the escape table. Because the pair gives
            // one char, the buffer is trimmed to what was written. A trailing escape ends decoding
            // without writing a char.
            byte[] result = new byte[gsm.Length * 2];    //2 bytes for each char

            int unicodeIndex = 0;

            Log.Card("GsmToUnicode: GSM = " + Utilities.HexBytesToString(gsm));

            for (int gsmIndex = 0; gsmIndex < gsm.Length; unicodeIndex += 2, gsmIndex++)
            {
                // Look in primary alphabet first
                short unicode = SmsUtilities.gsmToUnicodeTable[gsm[gsmIndex]];

                if (unicode == -1)
                {
                    // Handle Escape character
                    gsmIndex++;
                    if (gsmIndex >= gsm.Length)
                    {
                        Log.Error("EncodedBytes PDU ended with escape character!");
                        unicode = (short)' ';
                        break;
                    }

                    for (int row = 0; row < SmsUtilities.gsmEscapeTable.Length; row++)
                    {
                        if (SmsUtilities.gsmEscapeTable[row] == gsm[gsmIndex])
                        {
                            unicode = SmsUtilities.unicodeEscapeTable[row];
                            break;
                        }
                    }
                }

                // The high byte is written first, matching the big-endian decoder used by
                // Decode7Bit.
                result[unicodeIndex] = (byte)((unicode & 0xFF00) >> 8);
                result[unicodeIndex + 1] = (byte)(unicode & 0x00FF);
            }

            byte[] buf = new byte[unicodeIndex];                 // Chop of extra space
            Array.Copy(result, buf, unicodeIndex);

            Log.Card("GsmToUnicode: Unicode = " + Utilities.HexBytesToString(buf));

            return buf;
        }

        private static byte[] UnicodeToGsm(byte[] unicode)
        {
            // Reads big-endian UTF-16 two bytes at a time. The escape table is searched first, so
            // a char present in both tables is written as an escape pair. Output never exceeds
            // input length, since each char uses two input bytes and at most two output bytes. Any
            // unmappable char makes the whole result empty, which EncodeUnknown takes as not
            // 7-bit.
            byte[] result = new byte[unicode.Length];

            int unicodeIndex = 0;
            int gsmIndex = 0;

            // Go to next in input stream (Skip two bytes !!!)                                                                                                      
            bool match = false;

            for (unicodeIndex = 0; unicodeIndex < unicode.Length; unicodeIndex += 2)
            {
                match = false;
                short code = (short)((unicode[unicodeIndex] << 8) | unicode[unicodeIndex + 1]);

                // Try 7-Bit escape first.
                for (int row = 0; row < SmsUtilities.unicodeEscapeTable.Length; row++)
                {
                    if (SmsUtilities.unicodeEscapeTable[row] == code)
                    {
                        // An escape pair advances the output by two: once here and once after the
                        // match.
                        result[gsmIndex++] = (byte)GsmCharacter.ESCAPE;
                        result[gsmIndex] = SmsUtilities.gsmEscapeTable[row];
                        match = true;
                        break;
                    }
                }

                if (!match)
                {
                    // Next try normal alphabet.
                    for (int row = 0; row < SmsUtilities.gsmToUnicodeTable.Length; row++)
                    {
                        if (SmsUtilities.gsmToUnicodeTable[row] == code)
                        {
                            result[gsmIndex] = (byte)row;
                            match = true;
                            break;
                        }
                    }

                    // We still do not have a match, so the text cannot be encoded as 7-Bit.
                    if (!match)
                    {
                        Log.Card(string.Format("Cannot convert {0:X2} to 7-Bit set", code));
                        return new byte[0];
                    }
                }
                gsmIndex++;
            }

            byte[] buf = new byte[gsmIndex];
            Array.Copy(result, buf, gsmIndex);

            return buf;
        }
    }
}
