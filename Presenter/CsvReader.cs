/*
 * Loads connection profiles from a comma-separated file into an in-memory list. Start reads the
 * file through ReadCsv, which returns each line as an array of trimmed fields.
 * ParseConnectionProfileList then turns each usable row into a ConnectionProfile and appends it to
 * myProfiles. ProfilesReady becomes true once Start finishes, whether or not any rows were read,
 * and Profiles exposes the list read-only.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Reads connection profiles from CSV files
    /// </summary>
    public class CsvReader
    {
        /// <summary>
        /// The list starts empty and is filled by ParseConnectionProfileList or AddProfile.
        /// </summary>
        public CsvReader()
        {
            myProfiles = new List<ConnectionProfile>();
        }

        /// <summary>
        /// Each read returns a new read-only wrapper over the live list rather than a copy, so
        /// profiles added later also show through a wrapper taken earlier.
        /// </summary>
        public ReadOnlyCollection<ConnectionProfile> Profiles
        {
            get
            {
                return new ReadOnlyCollection<ConnectionProfile>(myProfiles);
            }
        }

        /// <summary>
        /// Set by Start after parsing and never reset, so it is true even when the file was missing
        /// or held no valid rows.
        /// </summary>
        public bool ProfilesReady
        {
            get
            {
                return this.myProfilesReady;
            }
        }

        /// <summary>
        /// Nothing clears myProfiles first, so calling Start twice appends every profile again.
        /// </summary>
        public void Start()
        {
            Log.Presenter("Start reading CSV files");

            string fileName;
            ReadOnlyCollection<string[]> csvList;

            // The name is relative, so the file is looked up relative to the process's current
            // directory.
            fileName = "ConnectionProfiles.csv";
            csvList = ReadCsv(fileName);
            ParseConnectionProfileList(csvList);

            this.myProfilesReady = true;
            Log.Presenter(String.Format("CsvReader Read {0} Networks from {1}", myProfiles.Count, fileName));
        }

        /// <summary>
        /// Field 0 is the mobile country code. Field 1 is either a T or F flag for three-digit
        /// network codes or, when there is no flag, already the network code list. mncIndex is 1
        /// with the flag and 0 without, and each later field is read at mncIndex plus an offset: +1
        /// codes, +2 name, +3 APN, +4 user name and +5 password, then the optional +6 DNS address,
        /// +7 auto-load and +10 authentication protocols. Offsets +8 and +9 are not read.
        /// </summary>
        protected void ParseConnectionProfileList(ReadOnlyCollection<string[]> csvList)
        {
            // An empty collection, as ReadCsv returns for a missing or empty file, is logged and
            // adds no profiles.
            if (csvList.Count <= 0)
            {
                Log.Error("GetConnections has empty list!");
                return;
            }
            
            string mncLengthString;
            
            foreach (string[] csvLine in csvList)
            {
                // Rows with fewer than six fields, such as blank lines, are skipped. Rows whose
                // first field starts with a semicolon are skipped as comments.
                if (csvLine.Length < 6 || csvLine[0].StartsWith(";"))
                {
                    continue;
                }

                ConnectionProfile profile = new ConnectionProfile();

                int mcc;
                // A row whose first field is not an integer is dropped without a log entry.
                if (Int32.TryParse(csvLine[0], out mcc))
                {
                    profile.MobileCountryCode = mcc;

                    int mncIndex;
                    if (csvLine[1] == "T")
                    {
                        mncIndex = 1;
                        profile.ThreeDigitMnc = true;
                        mncLengthString = "3 digit MNC";
                    }
                    else if (csvLine[1] == "F")
                    {
                        mncIndex = 1;
                        profile.ThreeDigitMnc = false;
                        mncLengthString = "2 digit MNC";
                    }
                    else
                    {
                        mncIndex = 0;
                        profile.ThreeDigitMnc = false;
                        mncLengthString = "2 digit MNC";
                    }

                    // With the flag present the row needs seven fields, not the six checked above.
                    // For example, a row of 7 fields with "T" passes (1 + 6), but a row of 6
                    // fields with "T" is skipped.
                    if (csvLine.Length < mncIndex + 6)
                    {
                        continue;
                    }

                    profile.MobileNetworkCodes = ParseMobileNetworkCodeString(csvLine[mncIndex + 1], profile.ThreeDigitMnc);
                    profile.Name = csvLine[mncIndex + 2];
                    profile.Apn = csvLine[mncIndex + 3];
                    profile.UserName = csvLine[mncIndex + 4];
                    profile.Password = csvLine[mncIndex + 5];
                    if (csvLine.Length > mncIndex + 6)
                    {
                        profile.DnsAddress = csvLine[mncIndex + 6];
                    }
                    if (csvLine.Length > mncIndex + 7)
                    {
                        // Only the exact text 1 turns auto-load on, and any other value sets it
                        // false. When the field is absent the property keeps its default.
                        profile.AutoLoad = (csvLine[mncIndex + 7] == "1") ? true : false;
                    }

                    #region AuthenticationProtocols
                    int apNumericValue = 0;
                    bool apNone = false, apPAP = false, apCHAP = false, apMSCHAP = false, apMSCHAPv2 = false;

                    // Protocol names are separated by semicolons inside this one field and
                    // compared case-insensitively against the MiscStrings names. Unknown names are
                    // ignored.
                    if (csvLine.Length > mncIndex + 10)
                    {
                        string[] authArray = csvLine[mncIndex + 10].Split(';');
                        for (int authi = 0; authi < authArray.Length; authi++)
                        {
                            if (authArray[authi].ToUpper() == MiscStrings.AuthenticationProtocol_None.ToUpper())
                                apNone = true;
                            if (authArray[authi].ToUpper() == MiscStrings.AuthenticationProtocol_PAP.ToUpper())
                                apPAP = true;
                            if (authArray[authi].ToUpper() == MiscStrings.AuthenticationProtocol_CHAP.ToUpper())
                                apCHAP = true;
                            if (authArray[authi].ToUpper() == MiscStrings.AuthenticationProtocol_MSCHAP.ToUpper())
                                apMSCHAP = true;
                            if (authArray[authi].ToUpper() == MiscStrings.AuthenticationProtocol_MSCHAPv2.ToUpper())
                                apMSCHAPv2 = true;
                        }
                    }

                    // If no known name was found, including when the field is absent, the profile
                    // gets None, PAP and CHAP.
                    if (!(apNone || apPAP || apCHAP  || apMSCHAP || apMSCHAPv2))
                    {
                        apNone = true;
                        apPAP = true;
                        apCHAP = true;
                    }

                    // Each protocol adds its own bit: None 1, PAP 2, CHAP 4, MSCHAP 8, MSCHAPv2
                    // 16. For example "pap;chap" gives 2 + 4 = 6, and the default above gives 1 +
                    // 2 + 4 = 7.
                    if (apNone) {apNumericValue += 1;}
                    if (apPAP) {apNumericValue += 2;}
                    if (apCHAP)  {apNumericValue += 4;}
                    if (apMSCHAP) {apNumericValue += 8;}
                    if (apMSCHAPv2) {apNumericValue += 16;}
                    profile.AuthenticationProtocols = apNumericValue;
                    #endregion

                    // MobileNetworkCodes[0] always exists because Split returns at least one
                    // element.
                    Log.Presenter(String.Format("CsvReader Add Profile {0} {1} {2} " + mncLengthString, profile.MobileNetworkCodes[0], profile.MobileCountryCode, profile.Name));
                    myProfiles.Add(profile);
                }
            }
        }

        /// <summary>
        /// Splits the semicolon-separated list into one integer per entry, and an entry that does
        /// not parse stays 0. With threeDigit set, an entry written with fewer than three
        /// characters is multiplied by 10: "12" becomes 120 and "05" becomes 50, while "120" stays
        /// 120.
        /// </summary>
        private int[] ParseMobileNetworkCodeString(string mncString, bool threeDigit)
        {
            string[] array;
            array = mncString.Split(';');

            int[] values;
            values = new int[array.Length];

            int parsedMnc;
            for (int i = 0; i < array.Length; ++i)
            {
                if (Int32.TryParse(array[i], out parsedMnc))
                {
                    values[i] = parsedMnc;
                    if (threeDigit && array[i].Length < 3)
                    {
                        values[i] *= 10;
                    }
                }
            }

            return values;
        }

        #region FactoryMethods
        /// <summary>
        /// Returns a ReadOnlyCollection of a collection of fields per line split on the
        /// comma delimiter from the given fileName with a .csv extension in the same
        /// directory as the program startup path lised by field: e = csv[line][field]
        /// </summary>
        /// <param name="fileName">Valid .csv file name.</param>
        /// <returns>Collection of collection of comma separated fields per line.</returns>
        public virtual ReadOnlyCollection<string[]> ReadCsv(string fileName)
        {
            // Because this method is virtual, it can be overridden to feed rows to Start without
            // reading a file.
            List<string[]> parsedList = new List<string[]>();

            // The default System.IO.File encoding is UTF-8.
            // Using a StreamReader so that we can override the
            // encoding option.
            if (!File.Exists(fileName))
            {
                Log.Error("ReadCsv cannot open " + fileName);
                return new ReadOnlyCollection<string[]>(parsedList);
            }

            Encoding enc = Encoding.GetEncoding("ISO-8859-1");
            TextReader tr = new StreamReader(fileName, enc);
            string line;
            while ((line = tr.ReadLine()) != null)
            {
                // Every comma splits, with no quoting, so a field cannot itself contain a comma.
                // Each field is trimmed of surrounding whitespace.
                string[] splitLine = line.Split(',');
                for (int i = 0; i < splitLine.Length; ++i)
                {
                    splitLine[i] = splitLine[i].Trim();
                }
                parsedList.Add(splitLine);
            }
            tr.Close();
            return new ReadOnlyCollection<string[]>(parsedList);
        }
        #endregion

        #region TestMethods
        /// <summary>
        /// These helpers change the list directly and leave ProfilesReady untouched.
        /// </summary>
        internal void AddProfile(ConnectionProfile profile)
        {
            myProfiles.Add(profile);
        }

        internal void ClearProfiles()
        {
            myProfiles.Clear();
        }
        #endregion

        #region privateMembers
        private List<ConnectionProfile> myProfiles;
        
        private bool myProfilesReady;
        #endregion
    }
}
