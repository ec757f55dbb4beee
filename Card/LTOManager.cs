/*
 * Prepares LTO data through two native functions in Lto2At.dll, reads the resulting lines, and
 * computes the current GPS week and time of week. All files are named relative to the current
 * directory as it was when the object was created. GetLTOFile downloads into the input file and
 * accepts an existing output file when that fails; ConvertLTOFile passes the input file to the
 * converter; GetLTOData returns the non-empty lines of the output file. GetGPSTime counts leap
 * seconds from a dates file that is read on every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Data.SqlTypes;


namespace Gardetix.TeldaLor.Pcsw.Card
{
    // This manager functions is used to retrieve LTO from the Internet.
    //  The Function assumes a Internet connection is already been established.
    // All files with LTO Information will reside in the current directory.
    //-------------------------------------------------------------------------
    public class LTOManager
    {
        /// <summary>
        /// Callers treat any nonzero return from these native functions as failure.
        /// </summary>
        [DllImport("Lto2At.dll")]
        public static extern int GetLtoFile(string fName);
        [DllImport("Lto2At.dll")]
        public static extern int ConvLtoData(string fName);

        private string ltoInFile = @"LtoIn.dat";
        private string ltoOutFile = @"LtoOut.dat";
        private string leapTimeFile = @"LTOLeaptimeDates.txt";
        
        /// <summary>
        /// Captured at construction, so a later change of the current directory does not move the
        /// files used.
        /// </summary>
        private string path = System.Environment.CurrentDirectory + @"\";

        /// <summary>
        /// Constructor
        /// </summary>
        public LTOManager()
        {
        }
        //----------------------------------------------------------------------
        // Function : GetGPSTime
        // Purpose  : Get GPS Time and returns week,tow
        // just get the gpsTime, no update in multitast
        //----------------------------------------------------------------------
        public bool GetGPSTime(ref int tow, ref int week)
        {
            // UTC2GPS yields seconds into the GPS week. That value is divided by 1.5 and rounded,
            // so 90000 becomes 60000, and the week is reduced modulo 1024, so 2200 becomes 152.
            DateTime now = DateTime.Now.ToUniversalTime();
            UTC2GPS(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, ref week, ref tow);
            
            try
            {
                tow = Convert.ToInt32(tow / (1.5));
            }
            catch (Exception)
            {
                return false;
            }
            week = (int)SqlInt32.Modulus(week, 1024);
            return true;
        }

        //Get a LTO file -he size of LTO File is 128Kb
        public bool GetLTOFile()
        {
            // GetLtoFile return != 0 if failed to connect to Internet!
            if (GetLtoFile(path + ltoInFile) != 0)
            {
                // however if LTOOutFile(LtoOut.dat) exist, we may use it.
                if (!File.Exists(path + ltoOutFile))
                {
                    Log.Card("LTOManager could not access Internet or no saved LTO file was found.");
                    return false;
                }
                else
                {
                    Log.Card("LTOManager could not access Internet, old saved LTO file was found.");
                }
            }
            else
            {
                Log.Card("LTOManager received a new LTO file from Internet.");
            }
            // Returns true both after a fresh download and when only an older output file exists;
            // only the log tells them apart.
            return true;
        }

        public bool ConvertLTOFile()
        {
            if (ConvLtoData(path + ltoInFile) != 0)
            {
                Log.Card("LTOManager could not decrypt LTO file");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns an empty list if the output file cannot be opened; otherwise returns all
        /// non-blank lines in file order.
        /// </summary>
        public List<String> GetLTOData()
        {
            List<String> ltoStrings = new List<String>();
            StreamReader sr;
            String line = "";

            // Read the file line by line.
            try
            {
                sr = new StreamReader(path + ltoOutFile);
            }
            catch (Exception ex)
            {
                Log.Card("LTOManager. Exception reading LTOOutFile (File not found or input fileName empty): " + ex.Message);
                return ltoStrings;
            }

            line = sr.ReadLine();

            while (line != null)
            {
                if (line.Length > 0)
                {
                    ltoStrings.Add(line);
                }
                line = sr.ReadLine();
            }
            sr.Close();
            return ltoStrings;
        }

        /// <summary>
        /// Counts days in a calendar that starts each year in March from 1600, so the leap day
        /// falls at year end and the day table needs no leap adjustment. Subtracting 138737 puts
        /// zero at 6 January 1980: year 379 and month index 10 give 6 + 305 + 138335 + 94 - 3 =
        /// 138737. Leap seconds are added to the second of day before it is split into whole weeks
        /// and seconds within the week.
        /// </summary>
        private void UTC2GPS(int year, int month, int day, int hour, int min, int sec, ref int gpsweek, ref int gpssec)
        {
            int actualYear = year, actualMonth = month, actualDay = day;
            int[] dayTable = { -1, 30, 60, 91, 121, 152, 183, 213, 244, 274, 305, 336, 366 };
            year -= 1600;
            month -= 3;
            if (month < 0)
            {
                year--;
                month += 12;
            }
            int gpsDays = day + dayTable[month] + year * 365 + (year >> 2) - year / 100 + year / 400;
            gpsDays -= 138737;  // Decrement for gps epoch
            int leapsec;
            int gpssod = sec + min * 60 + hour * 3600;
            DateTime dateOfGpsTime = new DateTime(actualYear, actualMonth, actualDay);            
            leapsec = leapseconds(dateOfGpsTime);
            
            gpssod += leapsec; //Add the amount of leapsec to get gps time
            // Added leap seconds can pass midnight, so the excess rolls into the next day.
            if (gpssod >= 86400)
            {
                gpsDays++;
                gpssod -= 86400;
            }
            int gpsWeekLong = gpsDays / 7;

            gpssod += (gpsDays - gpsWeekLong * 7) * 86400;
            gpsweek = gpsWeekLong;
            gpssec = gpssod;
        }

        /// <summary>
        /// Counts listed dates strictly before the given date, both taken at midnight. A missing
        /// file gives zero.
        /// </summary>
        private int leapseconds(DateTime date)
        {
            List<DateTime> LTODates = new List<DateTime>();
            int leapsec = 0;

            //Reads all knows LTO Leap time from file into LTODates object
            if (!ReadLTOLeapTimeDateFile(path + leapTimeFile, ref LTODates))
            {
                Log.Error("LTOManager didn't manage to calculate LTO leaptime");
            }

            foreach (DateTime leapDate in LTODates)
            {
                if (date > leapDate)
                {
                    leapsec += 1;
                }
            }
            return leapsec;
        }

        //Reads LTO Leap time Date to DateTime List
        private bool ReadLTOLeapTimeDateFile(string file, ref List<DateTime> LTODates)
        {
            // Each non-blank line holds year, month and day separated by hyphens, with spaces
            // allowed around them. The parsed dates are appended to the caller's list.
            if (!File.Exists(file))
            {
                Log.Error("LTOManager cannot open file: " + file);
                return false;
            }

            TextReader reader = new StreamReader(file);
            string lineData;
            while ((lineData = reader.ReadLine()) != null)
            {
                if (lineData.Trim().Length == 0)
                {
                    continue;
                }
                string[] itemStrings = lineData.Split('-');
                for (int i = 0; i < itemStrings.Length; ++i)
                {
                    itemStrings[i] = itemStrings[i].Trim();
                }
                LTODates.Add(new DateTime(Convert.ToInt32(itemStrings[0]), Convert.ToInt32(itemStrings[1]), Convert.ToInt32(itemStrings[2])));
            }
            reader.Close();
            return true;
        }
    }
}
