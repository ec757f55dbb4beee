using System;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;

using Microsoft.Win32;

using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Utilitiy class offering functions for converting among other things
    /// ASCII bytes to upper level strings
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Parses an operator AT-command line into a matrix of operatorNames and operatorStatus.
        /// Returns two collections.
        /// </summary>
        /// <param name="line">The received response.</param>
        /// <returns>An ArrayList with two ArrayLists inside.</returns>
        public static ArrayList parseOperator(string line)
        {
            // Runs first so the thread cultures are set before the MiscStrings labels below are
            // read.
            CultureOverride();

            String removeList = "()\"";
            Int32 nameLocation =1;
            Int32 gsmLocation =3;
            Int32 statusLocation = 0;
            Int32 networkLocation = 4;
            ArrayList operatorName = new ArrayList();
            ArrayList GsmCode = new ArrayList();
            ArrayList operatorAll = new ArrayList();

            // Entries come back as groups of five comma-separated tokens: status, long name, a
            // third field left unused, numeric code, and access technology. The location counters
            // step by 5 to follow that pattern.
            string[] tempstring = line.Split(',');
                               
            int i = 0;
            // Fewer than five tokens cannot hold one entry, so the result stays empty.
            if (tempstring.Length > 4) 
            {
                while (i < tempstring.Length)
                {
                    // Parentheses and quotes are stripped from both ends of every token, so "(2"
                    // becomes "2".
                    tempstring[i] = tempstring[i].Trim(removeList.ToCharArray());
                    if (i == statusLocation)
                    {
                        statusLocation += 5;
                        // Status 2 is current, 1 is available and 3 is forbidden. Any other value
                        // is kept as is, without the " - " separator.
                        if (tempstring[i].Trim() == "2")
                        {
                            tempstring[i] = MiscStrings.Operator_Current + " - ";
                        }
                        else if (tempstring[i].Trim() == "1")
                        {
                            tempstring[i] = MiscStrings.Operator_Available + " - ";
                        }
                        else if (tempstring[i].Trim() == "3")
                        {
                            tempstring[i] = MiscStrings.Operator_Forbidden + " - ";
                        }
                        operatorName.Add(tempstring[i]);
                    }
                    if (i == nameLocation)
                    {
                        nameLocation += 5;
                        if (tempstring[i].Trim() == "")
                        {
                            tempstring[i] = MiscStrings.Operator_Unknown;
                        }
                        // Replaces the last entry with itself plus this token. It relies on the
                        // status token at the start of the group having already added that entry.
                        operatorName.Insert(operatorName.Count - 1, operatorName[operatorName.Count - 1].ToString() + tempstring[i]);
                        operatorName.RemoveAt(operatorName.Count - 1);

                    }
                    if (i == gsmLocation)
                    {
                        gsmLocation += 5;
                        GsmCode.Add(tempstring[i]);
                    }
                    if (i == networkLocation)
                    {
                        networkLocation += 5;
                        // 2 is shown as 3G and 0 as 2G; any other value is appended unchanged. A
                        // finished entry reads like "<status> - <name> - 3G".
                        if (tempstring[i] == "2")
                        {
                            tempstring[i] = " - 3G";
                        }
                        else if(tempstring[i] == "0")
                        {
                            tempstring[i] = " - 2G";
                        }
                        operatorName.Insert(operatorName.Count - 1, operatorName[operatorName.Count - 1].ToString() + tempstring[i]);
                        operatorName.RemoveAt(operatorName.Count - 1);
                    }
                   
                   
                    i++;
                }
            }
            // The result is either empty or exactly two lists, names then codes, where the same
            // index refers to the same operator.
            if (operatorName.Count > 0 && GsmCode.Count > 0)
            {
                operatorAll.Add(operatorName);
                operatorAll.Add(GsmCode);
            }
            
            return operatorAll;
        }

        /// <summary>
        /// Parses a string on commas, leaving the tokens, insted of spaces or any other separator like Trimmed.Split()
        /// </summary>
        /// <param name="line">The string to be parsed.</param>
        /// <returns>The tokens in a string array.</returns>
        public static string[] ParseLine(string line)
        {
            // "a, b,,c," gives "a", "b", "", "c" and a final empty token. A line without commas
            // gives one trimmed token.
            if (string.IsNullOrEmpty(line)) return new string[0];

            int comma;
            ArrayList worker = new ArrayList();

            while (true)
            {
                // Adding 1 turns IndexOf's -1 into 0, which ends the loop.
                comma = 1 + line.IndexOf(',');
                if (comma <= 0) break;
                worker.Add(line.Substring(0, comma - 1).Trim());
                line = line.Substring(comma);
            }
            worker.Add(line.Trim());

            string[] Result = new string[worker.Count];
            worker.CopyTo(Result);

            return Result;
        }

        /// <summary>
        /// Converts an array of bytes with ASCII codes to a string
        /// </summary>
        /// <param name="temp">The array of bytes containing the ASCII codes.</param>
        /// <returns>The string representing the text in temp.</returns>
        public static String AsciiBytesToString(byte[] temp)
        {
            string _output;
            System.Text.ASCIIEncoding _asc = new System.Text.ASCIIEncoding();
            // ASCIIEncoding turns bytes above 0x7F into '?'.
            _output = _asc.GetString(temp);
            return _output;
        }

        /// <summary>
        /// Converts a string to an array of bytes containing the ASCII codes of corresponding char
        /// </summary>
        /// <param name="text">string to be encoded as char[8].</param>
        /// <returns>An array of bytes containing the ASCII codes for the given char[8].</returns>
        public static byte[] StringToAsciiBytes(String text)
        {
            System.Text.ASCIIEncoding myEncoding = new System.Text.ASCIIEncoding();
            // Characters outside ASCII become '?'.
            return myEncoding.GetBytes(text);
        }

        /// <summary>
        /// Converts an array of bytes to an ASCII HEX string.
        /// </summary>
        /// <param name="source">An array of byte to hex encode.</param>
        /// <returns>A string containing the hex encoded representation of source.</returns>
        public static string HexBytesToString(byte[] source)
        {
            // Output is uppercase with two characters per byte: {0x0A, 0xFF} gives "0AFF".
            if (source == null) return string.Empty;
            if(source.Length == 0) return string.Empty;

            byte[] tempWork = new byte[source.Length * 2];
            int datum = 0;

            for (int i = 0; i < source.Length; i++)
            {
                byte temp = source[i];
                tempWork[datum++] = Utilities.NibbleToAscii((byte)((temp & 0xF0) >> 4));
                tempWork[datum++] = Utilities.NibbleToAscii((byte)(temp & 0x0F));
            }
            return AsciiBytesToString(tempWork);
        }

        /// <summary>
        /// Converts an ASCII HEX string to an array of bytes.
        /// </summary>
        /// <param name="source">An ASCII HEX string.</param>
        /// <returns>A byte[] containing the converted bytes.</returns>
        public static byte[] StringToHexBytes(String source)
        {
            if (string.IsNullOrEmpty(source)) return new byte[0];

            System.Globalization.NumberFormatInfo NFI = new System.Globalization.NumberFormatInfo();
            int i = 0;
            // An odd trailing character is dropped, and a pair that does not parse becomes 0:
            // "0AZZF" gives {0x0A, 0x00}.
            int j = source.Length / 2;
            byte[] resultArray = new byte[j];
            for (; i < j; i++)
            {
                string sum = source.Substring(i * 2, 2);
                int outa;
                int.TryParse(sum, System.Globalization.NumberStyles.AllowHexSpecifier, NFI, out outa);
                resultArray[i] = (byte)outa;
            }
            return resultArray;
        }

        /// <summary>
        /// Converts an area in memory into a string.
        /// </summary>
        /// <param name="ptr">Pointer to the memory cells.</param>
        /// <param name="size">The number of cells.</param>
        /// <returns>A string representing the data in memory.</returns>
        public static String PtrToString(IntPtr ptr, int size)
        {
            // Bytes are laid out in 4-byte groups separated by a space, 16 bytes per line, each
            // line ending in CRLF. Each full line adds 3 spaces and 2 line-break bytes, hence 5
            // per new line. For 20 bytes this gives 40 + 1 x 5 + 0 = 45 characters.
            int numSpaces = ((size - 1) % 16) / 4;

            int numNewLines = (size - 1) / 16;

            int outputSize = 2 * size + numNewLines * 5 + numSpaces;
            int byteCounter = 0;
            byte[] buf = new byte[outputSize];

            for (int i = 0; i < size; i++)
            {
                byte temp = Marshal.ReadByte(ptr, i);

                if (i != 0)
                {
                    if ((i % 16) == 0)
                    {
                        buf[byteCounter++] = 13; //CR
                        buf[byteCounter++] = 10; //LF
                    }
                    else if ((i % 4) == 0) buf[byteCounter++] = (byte)' '; // space
                }

                buf[byteCounter++] = Utilities.NibbleToAscii((byte)((temp & 0xF0) >> 4));
                buf[byteCounter++] = Utilities.NibbleToAscii((byte)(temp & 0x0F));
            }

            return Utilities.AsciiBytesToString(buf);
        }

        /// <summary>
        /// Converts the lower 4 bits in temp to an ASCII code.
        /// </summary>
        /// <param name="temp">Byte containing the value to convert in the lower 4 bits.</param>
        /// <returns>Byte with ASCII Hex value of temp, 7th bit set 6th clear.</returns>
        public static byte NibbleToAscii(byte temp)
        {
            if (temp <= 9)
            {
                return (byte)(0x30 + temp);
            }
            else if (temp <= 15)
            {
                // 10 gives 0x37 + 10 = 0x41, 'A', so output is uppercase.
                return (byte)(0x37 + temp);
            }
            else
            {
                // Values above 15 give '?'.
                return (byte)0x3F;
            }
        }

        /// <summary>
        /// Encodes parameters as Big-endian UTF-16 with byte order mark.
        /// </summary>
        /// <param name="parameter">The parameter to encode.</param>
        /// <returns>The encoded parameter.</returns>
        public static string EncodeCommandParameter(string parameter)
        {
            // GetBytes does not emit the byte order mark, so "A" becomes "0041" with no FEFF
            // prefix.
            System.Text.UnicodeEncoding myEncoding = new System.Text.UnicodeEncoding(true, true);
            System.Text.StringBuilder tempResult = new System.Text.StringBuilder();
            byte[] tempArray;
            string result;

            tempArray = new Byte[myEncoding.GetByteCount(parameter)];
            myEncoding.GetBytes(parameter, 0, parameter.Length, tempArray, 0);

            for (int cnt = 0; cnt < tempArray.Length; cnt++)
            {
                tempResult.Append(string.Format("{0:X2}", tempArray[cnt]));
            }
            result = tempResult.ToString();

            return result;
        }

        /// <summary>
        /// Decodes Big-endian UTF-16 parameters with byte order mark.
        /// </summary>
        /// <param name="parameter">The parameter to decode.</param>
        /// <returns>The decoded parameter.</returns>
        public static string DecodeResponseParameter(string parameter)
        {
            System.Text.UnicodeEncoding myEncoding = new System.Text.UnicodeEncoding(true, true);
            char[] tempArray = parameter.ToCharArray();
            byte[] msgArray = new byte[parameter.Length / 2];

            // Upper and lower case hex are both accepted. Any other character counts as 0, and an
            // odd last character is ignored. "0041" gives "A".
            for (int n = 0; n < msgArray.Length; n += 1)
            {
                msgArray[n] = 0;
                if (tempArray[n * 2] >= '0' && tempArray[n * 2] <= '9')
                {
                    msgArray[n] += (byte)((char)tempArray[n * 2] - '0');
                }
                else if (tempArray[n * 2] >= 'A' && tempArray[n * 2] <= 'F')
                {
                    msgArray[n] += (byte)((char)tempArray[n * 2] - 'A' + 10);
                }
                else if (tempArray[n * 2] >= 'a' && tempArray[n * 2] <= 'f')
                {
                    msgArray[n] += (byte)((char)tempArray[n * 2] - 'a' + 10);
                }
                // The high nibble is at most 15 x 16 = 240, so the byte cannot overflow before the
                // low nibble is added.
                msgArray[n] *= 16;

                if (tempArray[n * 2 + 1] >= '0' && tempArray[n * 2 + 1] <= '9')
                {
                    msgArray[n] += (byte)((char)tempArray[n * 2 + 1] - '0');
                }
                else if (tempArray[n * 2 + 1] >= 'A' && tempArray[n * 2 + 1] <= 'F')
                {
                    msgArray[n] += (byte)((char)tempArray[n * 2 + 1] - 'A' + 10);
                }
                else if (tempArray[n * 2 + 1] >= 'a' && tempArray[n * 2 + 1] <= 'f')
                {
                    msgArray[n] += (byte)((char)tempArray[n * 2 + 1] - 'a' + 10);
                }
            }
            char[] tempResult = myEncoding.GetChars(msgArray);
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            for (int n = 0; n < tempResult.Length; n += 1)
            {
                s.Append(tempResult[n]);
            }
            return s.ToString();
        }

        public static void CultureOverride()
        {

             
            // Every failure is swallowed, including a value that is not a number or not a known
            // culture identifier, and the cultures stay as they were.
            try
            {
                RegistryKey rkey = null;
                object sOverride = null;
                string sKey = @"SOFTWARE\Sony Calvalin\Wireless Manager 5";

                rkey = Registry.LocalMachine.OpenSubKey(sKey);

                if(rkey != null)
                {
                	sOverride = rkey.GetValue("Culture Override");
                }
                // If the key or value is missing in the native view, the 32-bit registry view
                // under Wow6432Node is tried.
                if(sOverride == null)
                {
                    // Win7 fix for local machine registry query
                	sKey = @"SOFTWARE\Wow6432Node\Sony Calvalin\Wireless Manager 5";
                	
	                rkey = Registry.LocalMachine.OpenSubKey(sKey);
	
	                if(rkey != null)
	                {
	                	sOverride = rkey.GetValue("Culture Override");
	                }
                }
               		 if (sOverride != null)
               		 { 
						string cultureOverride = sOverride.ToString();
	                    if (cultureOverride != string.Empty)
	                    {
	                        int x = 0;
	                        // The value must be a decimal Windows culture identifier, for example
	                        // 1033 for en-US.
	                        x = Convert.ToInt32(cultureOverride);
	                        CultureInfo ci = new CultureInfo(x);
	                        // Only the calling thread is changed; other threads keep their
	                        // cultures.
	                        System.Threading.Thread.CurrentThread.CurrentCulture = ci;
	                        System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
	                    }
                	}
            }
            catch 
            { 
            }

        }

    }
}
