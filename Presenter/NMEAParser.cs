namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    using System;
    using System.Globalization;

    /// <summary>
    /// NMEAParser sorts out what type of NMEASentence it deals with.
    /// </summary>
    internal class NMEAParser
    {
        private PresenterCore myCore;
        private string myLatestLatitude;
        private string myLatestLongitude;
        private string myLatestGpsTime;
        private string myLatestAltitude;
        private string myLatestSpeed;
        private string myLatestDate;
        private string myLatestGPSTimeHHMMSS;
        private string myDecimalLatitude;
        private string myDecimalLatitudeEnglish;

        /// <summary>
        ///   deimal value holders
        /// </summary>
        private string myDecimalLongitude;
        private string myDecimalLongitudeEnglish;
        private double myDecimalAltitude;
        private string myDDMMSSLatitude;
        private string myDDMMSSLongitude;
        private string myLongitudePosition;
        private string myLatitudePosition;
        private string myLatestGPSTimeHH;
        private string myLatestGPSTimeMM;
        private string myLatestGPSTimeSS;

        /// <summary>
        /// Basic constructor.
        /// </summary>
        /// <param name="Core">Reference to the core this service instance will use.</param>
        public NMEAParser(PresenterCore Core)
        {
            this.myLatestGpsTime = string.Empty;
            this.myLatestLongitude = string.Empty;
            this.myLatestLatitude = string.Empty;
            this.myLatestAltitude = string.Empty;
            this.myLatestSpeed = string.Empty;
            this.myLatestDate = string.Empty;
            this.myCore = Core;
            this.myDecimalAltitude = 0;
        }

        #region PublicMethods

        /// <summary>
        /// Returns current GPS hour
        /// </summary>
        /// <returns>a string representation of current GPS hour</returns>
        public string GetCurrentGpsTimeHH()
        {
            return this.myLatestGPSTimeHH;
        }

        /// <summary>
        /// Returns current GPS minute
        /// </summary>
        /// <returns>a string representation of GPS minute</returns>
        public string GetCurrentGpsTimeMM()
        {
            return this.myLatestGPSTimeMM;
        }

        /// <summary>
        /// Returns current GPS second
        /// </summary>
        /// <returns>a string representation of current GPS second</returns>
        public string GetCurrentGpsTimeSS()
        {
            return this.myLatestGPSTimeSS;
        }
        
        /// <summary>
        /// This parses a NMEA string to determine which type of sentence we are
        /// dealing with. This is needed to set up field lengths correctly.
        /// </summary>
        /// <param name="NmeaString">NmeaString</param>
        public void ParseNmeaString(string NmeaString)
        {
            // Only sentences starting with '$' are used; others are ignored. A null string throws
            // here.
            if (this.IsValidNmeaSentence(NmeaString))
            {
                // Matches the "$GP" talker prefix only; other talkers and sentence types are
                // ignored.
                if (this.IsGGANmeaSentence(NmeaString))
                {
                    this.ParseGGASentence(NmeaString);
                }
                else if (this.IsGSANmeaSentence(NmeaString))
                {
                    this.ParseGSASentence(NmeaString);
                }
                else if (this.IsGSVNmeaSentence(NmeaString) == true)
                {
                    this.ParseGSVSentence(NmeaString);
                }
                else if (this.IsRMCNmeaSentence(NmeaString) == true)
                {
                    this.ParseRMCSentence(NmeaString);
                }
            }
        }

        /// <summary>
        /// Returns the latest DDMMSS format Latitude
        /// </summary>
        /// <returns>The Latest Latitude in DDMMSS format</returns>
        public string GetDDMMSSLatitude()
        {
            return this.myDDMMSSLatitude;
        }

        /// <summary>
        /// Returns the latest DDMMSS format Longitude
        /// </summary>
        /// <returns>The Latest Longitude in DDMMSS format</returns>
        public string GetDDMMSSLongitude()
        {
            return this.myDDMMSSLongitude;
        }

        /// <summary>
        /// Returns the latest Decimal Latitude
        /// </summary>
        /// <returns>The Latest Latitude in Decimal</returns>
        public string GetDecimalLatitude()
        {
            return this.myDecimalLatitudeEnglish;
        }

        /// <summary>
        /// Returns the latest Decimal Longitude
        /// </summary>
        /// <returns>The Latest Longitude in Decimal</returns>
        public string GetDecimalLongitude()
        {
            return this.myDecimalLongitudeEnglish; // Always English convention regardless of culture
        }

        /// <summary>
        /// Returns the latest Latitude
        /// </summary>
        /// <returns>The Latest Latitude</returns>
        public string GetLatitude()
        {
            return this.myLatestLatitude;
        }

        /// <summary>
        /// Returns the latest Longitude
        /// </summary>
        /// <returns>The Latest Longitude</returns>
        public string GetLongitude()
        {
            return this.myLatestLongitude;
        }

        /// <summary>
        /// Returns current Latitude position
        /// </summary>
        /// <returns>The position of the Latitude relative to the GPS antenna (N , S)</returns>
        public string GetLatitudePosition()
        {
            return this.myLatitudePosition;
        }

        /// <summary>
        /// Returns current Longitude position
        /// </summary>
        /// <returns>The position of the Longitude relative to the GPS antenna (E , W)</returns>
        public string GetLongitudePosition()
        {
            return this.myLongitudePosition;
        }

        /// <summary>
        /// Returns latest antenna altitude
        /// </summary>
        /// <returns>Returns the latest antenna altitude</returns>
        public double GetAltitude()
        {
            return this.myDecimalAltitude;
        }

        /// <summary>
        /// Returns Latest GPS Time
        /// </summary>
        /// <returns>Returns Latest GPS time</returns>
        public string GetCurrentGpsTime()
        {
            return this.myLatestGpsTime;
        }

        /// <summary>
        /// Returns Latest GPS Time in HHMMSS format
        /// </summary>
        /// <returns>Returns Latest GPS time in HHMMSS format</returns>
        public string GetCurrentGpsTimeHHMMSS()
        {
            return this.myLatestGPSTimeHHMMSS;
        }

        /// <summary>
        /// Return current speed in knots converted into miles per hour
        /// </summary>
        /// <returns>Returns the current speed multiplied by the knots to miles per hour factor</returns>
        public double GetCurrentSpeed()
        {
            try
            {
                if (this.myLatestSpeed != null && this.myLatestSpeed.Length != 0)
                {
                    // One knot is 1.150779 mph; a speed field of "10.0" gives 11.50779. A field
                    // that will not parse gives 0.
                    double Tempval = Convert.ToDouble(this.myLatestSpeed,
                                    this.myCore.GPSUserSettings.NumberFormatProvider) * 1.150779;
                    
                    return Tempval;
                }
                
                return 0D;
            }
            catch
            {
                return 0D;
            }
        }

        /// <summary>
        /// Returns Latest date in string format
        /// </summary>
        /// <returns>Returns latest date in string format</returns>
        public string GetCurrentDate()
        {
            return this.myLatestDate;
        }
        #endregion

        #region ParsingHelpers

        /// <summary>
        /// This parses a string to determine if it is a valid NMEA 
        /// string.In this version of the parser we are only 
        /// identifying valid NMEA sentences based on the first character sign.
        /// </summary>
        /// <param name="CurrentNmeaString">Current nmea sentence string</param>
        /// <returns>Returns true if the given nmea string is valid else returns false</returns>
        private bool IsValidNmeaSentence(string CurrentNmeaString)
        {
            if (CurrentNmeaString.StartsWith("$"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method determines if the nmea string starts with $GPRMC
        /// </summary>
        /// <param name="CurrentNmeaString">Current nmea string</param>
        /// <returns>Returns true if the NMEA string returns with $GPRMC else returns false</returns>
        private bool IsRMCNmeaSentence(string CurrentNmeaString)
        {
            if (CurrentNmeaString.StartsWith("$GPRMC"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method determines if the nmea string starts with $GPGGA
        /// </summary>
        /// <param name="CurrentNmeaString">Current nmea string</param>
        /// <returns>Returns true if the NMEA string returns with $GPGGA else returns false</returns>
        private bool IsGGANmeaSentence(string CurrentNmeaString)
        {
            if (CurrentNmeaString.StartsWith("$GPGGA"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method determines if the nmea string starts with $GPGSA
        /// </summary>
        /// <param name="CurrentNmeaString">Current nmea string</param>
        /// <returns>Returns true if the NMEA string returns with $GPGSA else returns false</returns>
        private bool IsGSANmeaSentence(string CurrentNmeaString)
        {
            if (CurrentNmeaString.StartsWith("$GPGSA"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method determines if the nmea string starts with $GPGSV
        /// </summary>
        /// <param name="CurrentNmeaString">Current nmea string</param>
        /// <returns>Returns true if the NMEA string returns with $GPGSV else returns false</returns>
        private bool IsGSVNmeaSentence(string CurrentNmeaString)
        {
            if (CurrentNmeaString.StartsWith("$GPGSV"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses the string for RMC sentence specific information
        /// </summary>
        /// <param name="CurrentNMEASentence">Current NMEA string</param>
        private void ParseRMCSentence(string CurrentNMEASentence)
        {
            string[] ArrayOfNMEA = CurrentNMEASentence.Split(',');
            // RMC fields are read only if the sentence has at least the 12 comma fields of NMEA
            // 2.0 (2.3 adds a 13th, the mode); shorter ones leave all values unchanged.
            if (ArrayOfNMEA.Length < 12)
            {
                return;
            }

            string strGPSTime = ArrayOfNMEA[1].ToString();
            string strLatitude = ArrayOfNMEA[3].ToString();
            string strLatitudePosition = ArrayOfNMEA[4].ToString();
            string strLongitude = ArrayOfNMEA[5].ToString();
            string strLongitudePosition = ArrayOfNMEA[6].ToString();
            string strSpeed = ArrayOfNMEA[7].ToString();
            string strDate = ArrayOfNMEA[9].ToString();

            // An empty latitude is stored as "unknown,<hemisphere>", the format that GetLatitude
            // returns.
            if (strLatitude.Length == 0)
            {
                this.myLatestLatitude = "unknown" + "," + strLatitudePosition;
            }
            else
            {
                this.myLatestLatitude = strLatitude + "," + strLatitudePosition;
            }

            if (strLongitude.Length == 0)
            {
                this.myLatestLongitude = "unknown" + "," + strLongitudePosition;
            }
            else
            {
                this.myLatestLongitude = strLongitude + "," + strLongitudePosition;
            }

            // RMC updates the raw time, date and speed, but not the HH/MM/SS parts or the decimal
            // and DDMMSS positions; only GGA fills those.
            this.myLatestGpsTime = strGPSTime;
            this.myLatestDate = strDate;
            this.myLatestSpeed = strSpeed;
        }

        /// <summary>
        /// Parses the string for GGA sentence specific information
        /// </summary>
        /// <param name="CurrentNMEASentence">Current NMEA string</param>
        private void ParseGGASentence(string CurrentNMEASentence)
        {
            char[] delimiter = new char[] { ',' };
            string strLatitude;
            string strLongitude;
            string strAltitude;

            // A GGA sentence with fewer than 15 fields, such as a line cut short, leaves all
            // values unchanged.
            string[] ArrayOfNMEA = CurrentNMEASentence.Split(delimiter);
            if (ArrayOfNMEA.Length < 15)
            {
                return;
            }
            string strGPSTime = ArrayOfNMEA[1].ToString();

            this.myLatestGpsTime = strGPSTime;
            this.ConvertGPSTime(this.myLatestGpsTime);

            if (ArrayOfNMEA[2].Length != 0)
            {
                strLatitude = ArrayOfNMEA[2].ToString();
            }
            else
            {
                strLatitude = "unknown";
            }

            string strLatitudePosition = ArrayOfNMEA[3].ToString();

            this.myLatitudePosition = strLatitudePosition;

            // Passed as "ddmm.mmmm,N"; the converter takes the last character as the hemisphere
            // and drops the last two (comma and letter).
            this.myLatestLatitude = strLatitude + "," + strLatitudePosition;
            this.ConvertLatitudeToDecimal(this.myLatestLatitude);
            // Uses the culture-specific decimal string; if the conversion failed it still holds
            // the previous fix.
            this.myDDMMSSLatitude = this.ConvertDecimalDegreeToDDMMSS(this.myDecimalLatitude);

            if (ArrayOfNMEA[4].Length != 0)
            {
                strLongitude = ArrayOfNMEA[4].ToString();
            }
            else
            {
                strLongitude = "unknown";
            }

            string strLongitudePosition = ArrayOfNMEA[5].ToString();

            this.myLongitudePosition = strLongitudePosition;

            // Passed as "dddmm.mmmm,E", with a three-digit degree part, unlike latitude.
            this.myLatestLongitude = strLongitude + "," + strLongitudePosition;
            this.ConvertLongitudeToDecimal(this.myLatestLongitude);
            this.myDDMMSSLongitude = this.ConvertDecimalDegreeToDDMMSS(this.myDecimalLongitude);

            string strQuality = ArrayOfNMEA[6].ToString();
            string strNoOfSatellites = ArrayOfNMEA[7].ToString();
            string strHDOP = ArrayOfNMEA[8].ToString();

            if (ArrayOfNMEA[9].Length != 0)
            {
                strAltitude = ArrayOfNMEA[9].ToString();
                // Formats to two decimals; "###.00" gives ".50" for 0.5, as the hash digits add no
                // leading zero.
                strAltitude = Convert.ToDouble(strAltitude, this.myCore.GPSUserSettings.NumberFormatProvider).ToString("###.00");

                this.myDecimalAltitude = Convert.ToDouble(ArrayOfNMEA[9].ToString(), this.myCore.GPSUserSettings.NumberFormatProvider);
            }
            else
            {
                strAltitude = "unknown";
                this.myDecimalAltitude = 0;
            }

            this.myLatestAltitude = strAltitude;

            string strGeoIdSEPn = ArrayOfNMEA[11].ToString();
            string strDGPSID = ArrayOfNMEA[14].ToString();    // includes CRC sum
        }

        /// <summary>
        /// Parses the string for GSV sentence specific information
        /// </summary>
        /// <param name="CurrentNMEASentence">Current NMEA string</param>
        private void ParseGSVSentence(string CurrentNMEASentence)
        {
        }

        /// <summary>
        /// Parses the string for GSA sentence specific information
        /// </summary>
        /// <param name="CurrentNMEASentence">Current NMEA string</param>
        private void ParseGSASentence(string CurrentNMEASentence)
        {
            string[] ArrayOfNMEA = CurrentNMEASentence.Split(',');
            if (ArrayOfNMEA.Length < 18)
            {
                return;
            }

            string strVDOPvalue = ArrayOfNMEA[17].ToString(); // includes CRC
        }

        /// <summary>
        /// Converts GPS time from hhmmss.ssss format to HH, MM and SS
        /// </summary>
        /// <param name="GPSTime">Current GPS Time</param>
        private void ConvertGPSTime(string GPSTime)
        {
            try
            {
                if (GPSTime != null && GPSTime.Length > 0)
                {
                    // Assumes at least six characters "hhmmss"; "123519" gives "12:35:19". A
                    // shorter value throws part way and the catch leaves some fields updated and
                    // others stale.
                    this.myLatestGPSTimeHH = GPSTime.Substring(0, 2);
                    this.myLatestGPSTimeMM = GPSTime.Substring(2, 2);
                    this.myLatestGPSTimeSS = GPSTime.Substring(4, 2);
                    this.myLatestGPSTimeHHMMSS = GPSTime.Substring(0, 2) + ":";
                    this.myLatestGPSTimeHHMMSS += GPSTime.Substring(2, 2) + ":";
                    this.myLatestGPSTimeHHMMSS += GPSTime.Substring(4, 2);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts Latitude to its decimal format
        /// </summary>
        /// <param name="Latitude">Latitude in its ddmm format</param>
        private void ConvertLatitudeToDecimal(string Latitude)
        {
            int Hemisphere;
            Hemisphere = 0;
            
            try
            {
                if (Latitude.StartsWith("unknown"))
                {
                    this.myDecimalLatitude = Latitude;
                    this.myDecimalLatitudeEnglish = Latitude;
                }
                else
                {
                    double Latdec, LatFinaldec;

                    CultureInfo provider = new CultureInfo("en-US");

                    // "4807.038,N" gives degrees 48 and minutes "07.038" / 60 = 0.1173, so
                    // 48.1173.
                    Latdec = Convert.ToDouble(Latitude.Substring(0, 2), this.myCore.GPSUserSettings.NumberFormatProvider);
                    LatFinaldec = Convert.ToDouble(Latitude.Substring(2, Latitude.Length - 4), this.myCore.GPSUserSettings.NumberFormatProvider) / 60;

                    string LatPosition;
                    LatPosition = Latitude.Substring(Latitude.Length - 1, 1);
                    // Any hemisphere letter other than "N", including an empty one, is taken as
                    // south and gives a negative value.
                    if (LatPosition == "N")
                    {
                        Hemisphere = 1;
                    }
                    else
                    {
                        Hemisphere = -1;
                    }

                    // This string uses the current culture for the DDMMSS conversion, which parses
                    // it the same way; the English copy always uses en-US, so the decimal point is
                    // '.'.
                    Latitude = Convert.ToString((Latdec + LatFinaldec) * Hemisphere);

                    this.myDecimalLatitudeEnglish = Convert.ToString((Latdec + LatFinaldec) * Hemisphere, provider.NumberFormat);
                    
                    this.myDecimalLatitude = Latitude;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Convert Longitude to its decimal format. Actually it is more like degrees/minutes.
        /// </summary>
        /// <param name="Longitude">Longitude in ddmm format</param>
        private void ConvertLongitudeToDecimal(string Longitude)
        {
            try
            {
                if (Longitude.StartsWith("unknown"))
                {
                    this.myDecimalLongitude = Longitude;
                    this.myDecimalLongitudeEnglish = Longitude;
                }
                else
                {
                    double LongitudeFirstPortion, LongitudeFinalPortion;
                    int Hemisphere;
                    string Hemi;

                    CultureInfo provider = new CultureInfo("en-US");

                    // "01131.000,E" gives degrees 11 and minutes "31.000" / 60 = 0.5167, so
                    // 11.5167.
                    LongitudeFirstPortion = Convert.ToDouble(Longitude.Substring(0, 3), this.myCore.GPSUserSettings.NumberFormatProvider);
                    LongitudeFinalPortion = Convert.ToDouble(Longitude.Substring(3, Longitude.Length - 5), this.myCore.GPSUserSettings.NumberFormatProvider) / 60;
                    Hemi = Longitude.Substring(Longitude.Length - 1, 1);

                    // Any letter other than "E" is taken as west and gives a negative value.
                    if (Hemi == "E")
                    {
                        Hemisphere = 1;
                    }
                    else
                    {
                        Hemisphere = -1;
                    }

                    Longitude = Convert.ToString((LongitudeFirstPortion + LongitudeFinalPortion) * Hemisphere);
                    
                    this.myDecimalLongitudeEnglish = Convert.ToString((LongitudeFirstPortion + LongitudeFinalPortion) * Hemisphere, provider.NumberFormat);

                    this.myDecimalLongitude = Longitude;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts decimal degrees to DDMMSS.SSSS format
        /// </summary>
        /// <param name="ValueString">Latitude or Longitude</param>
        /// <returns>Latitude or Longitude in DDMMSS format</returns>
        private string ConvertDecimalDegreeToDDMMSS(string ValueString)
        {
            int origDeg;
            int minutes;
            double seconds;
            double fraction;
            string returnString;

            try
            {
                if (ValueString.StartsWith("unknown"))
                {
                    returnString = "unknown";
                }
                else
                {
                    // Parses with the current culture, matching how the decimal string was
                    // written; the sign is dropped, so hemisphere appears only through the
                    // position fields.
                    double value = Convert.ToDouble(ValueString);
                    value = Math.Abs(value);
                    // Convert.ToInt16 limits the degree part to the short range, which all valid
                    // coordinates fit.
                    origDeg = Convert.ToInt16(Math.Floor(value));
                    fraction = value - origDeg;
                    minutes = Convert.ToInt16(Math.Floor(fraction * 60));
                    // 48.1173 gives 48° 7' and (0.1173*60 - 7)*60 = 2.28 seconds, rounded to two
                    // places.
                    seconds = Math.Round(((fraction * 60) - minutes) * 60, 2);

                    returnString = Convert.ToString(origDeg) +
                        "° " + Convert.ToString(minutes) +
                        "' " + Convert.ToString(seconds) + "\"";
                }
            }
            catch
            {
                returnString = "unknown";
            }

            return returnString;
        }
        #endregion
    }
}
