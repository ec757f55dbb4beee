/*
 * Drives the GPS window. It subscribes to the card's GPS, radio, service, identity and power
 * events and copies receiver state into fields the view reads. A background thread reads NMEA text
 * from the GPS port, parses it and pushes the results to the view through Synchronize. Start must
 * run first: it builds the view, hooks the events, loads saved settings and starts the reader if
 * the receiver is already on. The on/off button either disables the GPS or, when LTO is wanted,
 * may first download LTO data on a BackgroundWorker and then picks PE or Standalone mode from
 * clock and file checks.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;
using Microsoft.Win32;
using CardResources = Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public class GPSMainPresenter : IGPSMainPresenter
    {
		#region "Members"
		/// <summary>
		/// Holds "COM " plus the port number when a device is found, e.g. "COM 3", and "?"
		/// otherwise. Start and OnGPSFoundEvent refresh it.
		/// </summary>
		string myCOMPort;
		GPSStatus myReceiverStatus;
		GPSMode myGPSMode;
		PresenterCore myCore;
		IGPSMainView myView;
		
		string myGPSTime;
		string myLatitude;
		string myLongitude;
		double myAltitude;
		double mySpeed;
		string myCourse;
        /// <summary>
        /// True while the receiver is off, so the button offers to turn GPS on. ClickButtonGPSOnOff
        /// branches on this flag.
        /// </summary>
        bool myGPSButtonShowOn;
        /// <summary>
        /// Raw text of the last read from the port, which may hold several $-separated sentences.
        /// Only the reader thread writes it.
        /// </summary>
        string myLatestNMEASentence;
		
		string myGPSTimeHHMMSS;
        string myDecimalLatitude;
        string myDecimalLongitude;
        string myDDMMSSLatitude;
        string myDDMMSSLongitude;
        string myLongitudePosition;
        string myLatitudePosition;
        private GPSUserSettings.GPSUnitSettingType myGPSUnitSettings;

        /// <summary>
        /// Hour, minute and second strings of the last fix. They start empty, so LocalGPSTime
        /// returns "" until a locked fix arrives.
        /// </summary>
        string myGPSTimeHH;
        string myGPSTimeMM;
        string myGPSTimeSS;
        private GPSUserSettings.GPSLocalTimeType myGPSLocalTimeSettingsType;
        /// <summary>
        /// Reset whenever a receiver status event arrives; otherwise it changes only through the
        /// GPSOnOffButtonClick property.
        /// </summary>
        private bool myGPSOnOffButtonClick;
        GPSMode myGPSSelectedMode;
        /// <summary>
        /// Map URL prefix. Start sets it once from the user's saved prefix if there is one, or else
        /// from the application default.
        /// </summary>
        private string myGoogleMapsPrefix;
        private bool myEnableDebugging;
        private bool myLTOForHomeOnly;
        #endregion

        #region "Properties"
        /// <summary>
        /// Like the other settings properties below, the setter writes through to GPSUserSettings
        /// so the choice persists. Start reads the value back on its first run.
        /// </summary>
        public bool LTOForHomeOnly
        {
            get { return myLTOForHomeOnly; }
            set{myLTOForHomeOnly= value;myCore.GPSUserSettings.LTOForHomeOnly=value;}
        }

        public bool AllowDebugMenu
        {
            get
            {                
                return myCore.ApplicationSettings.AllowDebugMenu;                
            }
        }
        public bool EnableDebugging
        {
            get { return myEnableDebugging; }
            set{myEnableDebugging= value;myCore.GPSUserSettings.EnableDebugging=value;}
        }
       


        public RegistrationType Registration
        {
            get { return myCore.CardCore.Network.Service.Registration; }
        }

        public string GoogleMapsPrefix
        {
            get { return myGoogleMapsPrefix; }
            set 
            { 
                myGoogleMapsPrefix = value;
                // Only a value that differs from the application default is saved as a user
                // override. Picking the default leaves the stored user prefix unchanged.
                if (value != myCore.ApplicationSettings.GoogleMapsURL)
                {
                    myCore.UserSettings.GoogleMapsPrefix = value;
                }
            }
        }
        public bool GPSOnOffButtonClick
        {
            get { return myGPSOnOffButtonClick; }
            set { myGPSOnOffButtonClick = value; }
        }
        public GPSMode GPSSelectedMode
        {
            get { return myGPSSelectedMode; }
            set 
            {
                myGPSSelectedMode = value;
                myCore.GPSUserSettings.LastGPSMode = value;
            }
        }
	
        public GPSUserSettings.GPSLocalTimeType GPSLocalTimeSettingsType
        {
            get { return myGPSLocalTimeSettingsType; }
            set { myGPSLocalTimeSettingsType = value; myCore.GPSUserSettings.GPSLocalTimeSettingType = value; }
        }
        public string LocalGPSTime
        {
            get
            {
                DateTime gpsDateTimeStamp;
                string localTime;
                try
                {
                    // Builds a DateTime from today's date and the fix's hour, minute and second.
                    // Its Kind is Unspecified, so ToLocalTime treats it as UTC: 14:30:05 at UTC+2
                    // gives "16:30:05". Empty parts give "", and so do unparsable digits or
                    // out-of-range values, through the catch.
                    if (myGPSTimeHH.Length > 0 && myGPSTimeMM.Length > 0 && myGPSTimeSS.Length > 0)
                    {
                        gpsDateTimeStamp = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, Convert.ToInt16(myGPSTimeHH), Convert.ToInt16(myGPSTimeMM), Convert.ToInt16(myGPSTimeSS));
                        gpsDateTimeStamp = gpsDateTimeStamp.ToLocalTime();
                        // Only the time of day is kept, so it wraps past midnight: 23:00:00 at
                        // UTC+2 gives "01:00:00".
                        localTime = Convert.ToString(gpsDateTimeStamp.TimeOfDay);
                    }
                    else
                    {
                        localTime = "";
                    }
                }
                catch                
                {
                    localTime = "";
                }


                return localTime;
            }
        }
        public bool IsRadioOn
        {
            get { return myCore.CardCore.Hardware.Radio.IsOn; }
        }
        
		internal IGPSMainView View
		{
			get{ return myView; }
		}

        public string COMPort
        {
            get { return myCOMPort; }
        }

        public GPSStatus ReceiverStatus
        {
            get { return myReceiverStatus;}
        }

        public GPSMode GPSMode
        {
            get { return myGPSMode; }
        }

        public string GPSTime
        {
            get { return myGPSTime; }
        }

        public string GPSTimeHHMMSS
        {
            get { return myGPSTimeHHMMSS; }
        }

        public string Latitude
        {
            get { return myLatitude; }
        }

        public string Longitude
        {
            get { return myLongitude; }
        }
        public string DDMMSSLatitude
        {
            get { return myDDMMSSLatitude; }
        }
        public string DDMMSSLongitude
        {
            get { return myDDMMSSLongitude; }
        }
        public string DecimalLatitude
        {
            get { return myDecimalLatitude; }
        }
        public string DecimalLongitude
        {
            get { return myDecimalLongitude; }
        }
        public string LatitudePosition
        {
            get { return myLatitudePosition; }
        }
        public string LongitudePosition
        {
            get { return myLongitudePosition; }
        }
        public string Altitude
        {
            get
            {
                try
                {
                    if (myGPSUnitSettings == GPSUserSettings.GPSUnitSettingType.Metric)
                    {
                        // A zero altitude counts as no data and is shown blank, as before the
                        // first fix.
                        if (myAltitude != 0)
                            return myAltitude.ToString("###0.00");
                        else
                            return "";
                    }
                    else
                    {
                        // The metric branch shows the stored value unchanged, so here it is scaled
                        // by 3.28 feet per metre: 100 becomes "328.00". A zero result is still
                        // shown blank.
                        double altitude = myAltitude * 3.28;
                        if (altitude != 0)
                            return altitude.ToString("###0.00");
                        else
                            return "";
                    }
                }
                catch
                {
                    if (myAltitude != 0)
                        return myAltitude.ToString("###0.00");
                    else
                        return "";
                }

            }
        }

        public string Speed
        {
            get
            {
                try
                {

                    if (myGPSUnitSettings == GPSUserSettings.GPSUnitSettingType.Metric)
                    {
                        // The parser gives mph; 1.609344 km to the mile, e.g. 10 knots = 11.51 mph
                        // = 18.52 km/h. Unlike altitude, a zero speed is still shown.
                        double speed = mySpeed * 1.609344;
                        return speed.ToString("##0.00");
                    }
                    else
                    {
                        return mySpeed.ToString("####0.00");
                    }
                }
                catch
                {
                    return mySpeed.ToString("##0.00");
                }
            }
        }

        public string Course
        {
            get { return myCourse; }
        }

        public bool GPSButtonShowOn
        {
            get { return myGPSButtonShowOn; }
        }

        public string LatestNMEASentence
        {
            get { return myLatestNMEASentence; }
        }

        public bool GoogleMapStatus
        {
            get
            {
                // A map can be shown only when the receiver reports LockedAndTracking and the card has
                // a live data connection.
                if (myCore.CardCore.GPS.GPSReceiverStatus.Status == GPSStatus.LockedAndTracking && myCore.CardCore.Connection.Status.IsConnected)
                    return true;
                else
                    return false;
            }
        }
        
        public GPSUserSettings.GPSUnitSettingType GPSUnitSettings
        {
            get { return myGPSUnitSettings; }
            set { myGPSUnitSettings = value; myCore.GPSUserSettings.GPSUnitSetting = value; }
        }
		
        public PresenterCore PresenterCore
        {
            get { return myCore; }
        }
		
		#endregion

        /// <summary>
        /// Time, position and course strings start empty, so their getters and LocalGPSTime return
        /// "" before the first fix. The worker is wired here once and reused for every LTO download
        /// until Clean disposes it.
        /// </summary>
        public GPSMainPresenter(PresenterCore core)
        {
            Log.Presenter("GPSPresenter");
            myCore = core;
			myGPSTime = "";
			myLatitude = "";
			myLongitude = "";
			myAltitude = 0.0;
			mySpeed = 0.0;
			myCourse = "";
            myLatestNMEASentence = "";
            myGPSTimeHH = "";
            myGPSTimeMM = "";
            myGPSTimeSS = "";
            // Default mode, used until Start loads LastGPSMode from the saved settings.
            myGPSSelectedMode = GPSMode.Standalone;
            myGPSBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            myGPSBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(GPSBackgroundWorker_DoWork);
            myGPSBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(GPSBackgroundWorker_RunWorkerCompleted);
            
        }

        #region "Methods"

        public void Start()
        {
            // Only the first call, when there is no view yet, creates the view, subscribes to
            // events and loads saved settings. Later calls just refresh the port and status,
            // restart the view and start the reader if needed.
            if (myView == null)
            {
                myView = myCore.ViewCore.GPSMainView(this);
                myCore.CardCore.GPS.GPSDeviceFound.Subscribe(OnGPSFoundEvent);
                myCore.CardCore.GPS.GPSControl.Subscribe(OnGPSModeEvent);
                myCore.CardCore.GPS.GPSReceiverStatus.Subscribe(OnGPSStatusEvent);
                myCore.CardCore.Hardware.Radio.Subscribe(OnRadioEvent);
                SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(OnPowerEvents);
                myCore.CardCore.Network.Service.Subscribe(OnServiceEvents);
                myCore.CardCore.Startup.Identity.Subscribe(OnCardChange);
                
                myGPSUnitSettings = myCore.GPSUserSettings.GPSUnitSetting;
                myGPSLocalTimeSettingsType = myCore.GPSUserSettings.GPSLocalTimeSettingType;
                myGPSSelectedMode = myCore.GPSUserSettings.LastGPSMode;
                myEnableDebugging = myCore.GPSUserSettings.EnableDebugging;
                myLTOForHomeOnly = myCore.GPSUserSettings.LTOForHomeOnly;
                // The user's prefix wins over the application URL. If both are empty, the prefix
                // keeps its previous value, which is null on the first run.
                if (myCore.UserSettings.GoogleMapsPrefix != null && myCore.UserSettings.GoogleMapsPrefix.Length > 0)
                {
                    myGoogleMapsPrefix = myCore.UserSettings.GoogleMapsPrefix;
                }
                else if (myCore.ApplicationSettings.GoogleMapsURL != null && myCore.ApplicationSettings.GoogleMapsURL.Length > 0)
                {
                    myGoogleMapsPrefix = myCore.ApplicationSettings.GoogleMapsURL;
                }
                
            }

            if (myCore.CardCore.GPS.GPSDeviceFound.IsFound) {
                myCOMPort = "COM "+ myCore.CardCore.GPS.GPSDeviceFound.GPSComPortNumber;
            }
            else {
                myCOMPort = "?";
            }

            GetGPSStatusData();
            if(myView!=null)
            myView.Start();
            // The reader starts here only if the receiver is already on and no reader thread is
            // alive. Otherwise OnGPSStatusEvent starts it when the receiver reports on.
            if (myCore.CardCore.GPS.GPSReceiverStatus.GPSReceiverOn)
            {                
                if (myNMEAThread == null || myNMEAThread.IsAlive == false)
                {
                    
                    myNMEAThread = new System.Threading.Thread(ThreadNMEARead);
                    myNMEAThread.Name = "NMEA_Thread";
                    myNMEAThread.Start();
                }
            }
        }

        
        /// <summary>
        /// Copies the receiver status and mode from the card into fields the view reads, and
        /// inverts the receiver-on flag into myGPSButtonShowOn.
        /// </summary>
        void GetGPSStatusData()
        {
            myReceiverStatus = myCore.CardCore.GPS.GPSReceiverStatus.Status;
            myGPSMode = myCore.CardCore.GPS.GPSControl.Mode;        
            if (myCore.CardCore.GPS.GPSReceiverStatus.GPSReceiverOn == false)
            {
                myGPSButtonShowOn = true;
            }
            else
            {
                myGPSButtonShowOn = false;
            }

         
        }

        /// <summary>
        /// Stops the reader thread, waiting up to one second for it to end, then closes the port.
        /// It runs on form close, on resume from sleep and when the receiver turns off.
        /// </summary>
        public void Disconnect()
        {
            
            if (myNMEAThread != null)
            {
                if (myNMEAThread.IsAlive)
                {                   
                    myNMEAThread.Abort();
                    myNMEAThread.Join(1000);

                }
            }
            myCore.CardCore.GPS.CloseGPSPort();
            
        }

        public void FormClosing()
        {
            // Disconnect runs first so the reader is gone before events are unhooked. Clearing
            // myView afterwards makes any remaining handlers skip view updates.
            Disconnect();
            myCore.CardCore.GPS.GPSDeviceFound.Unsubscribe(OnGPSFoundEvent);
            myCore.CardCore.GPS.GPSControl.Unsubscribe(OnGPSModeEvent);
            myCore.CardCore.GPS.GPSReceiverStatus.Unsubscribe(OnGPSStatusEvent);
            SystemEvents.PowerModeChanged -= new PowerModeChangedEventHandler(OnPowerEvents);
            myCore.CardCore.Network.Service.Unsubscribe(OnServiceEvents);

            myView = null;
        }
        public void Clean()
        {
            // Once the worker is disposed and nulled, ClickButtonGPSOnOff can no longer start an
            // LTO download. GPSCenter's download thread is aborted only if it is still running.
            if (myGPSBackgroundWorker != null)
            {
                myGPSBackgroundWorker.Dispose();
                myGPSBackgroundWorker = null;
            }

            //Abort the download LTO file thread
            if (myCore.GPSCenter.myGetDatathread != null && myCore.GPSCenter.myGetDatathread.IsAlive)
            {
                
                myCore.GPSCenter.myGetDatathread.Abort();
                myCore.GPSCenter.myGetDatathread = null;

            }
        }
        /// <summary>
        /// GPS View Event handler all the close buttons (X or close)
        /// </summary>
        public void ClickButtonClose()
        {
            myView.Stop();
        }

        /// <summary>
        /// GPS View Event handler for 'GPS on/off' buton Click.
        /// </summary>
        public void ClickButtonGPSOnOff(bool LTOEnabled)
        {

            // True means the receiver is off, so this click turns it on. With the radio off, the
            // click does nothing.
            if (myGPSButtonShowOn)//if GPSbutton show ON is true
            {
                if (myCore.CardCore.Hardware.Radio.IsOn)//Check Radio ON status
                {
                    bool gpsEnableFlag;
                    if (LTOEnabled)
                    {
                        // The first-time notice is shown once, and the flag is persisted in
                        // GPSUserSettings.
                        if (myCore.GPSUserSettings.SecondorMoreTimeLTOStart == false)
                        {
                            MessageDisplay.ShowStatusMessage(CardResources.GPSMessage.FirstTime_LTO_Start, MessageDisplay.Severity.Info);
                            myCore.GPSUserSettings.SecondorMoreTimeLTOStart = true;
                        }

                        // Until a download has been tried, the click only starts the worker, and
                        // mode selection waits. The worker's completion handler calls this method
                        // again with true. If the worker is already busy, the click does nothing.
                        if (myCore.GPSCenter.TriedLTOFileDownLoad == false)
                        {
                            //This is just to get GPS start from thread
                            if (myGPSBackgroundWorker != null)
                            {
                                if (myGPSBackgroundWorker.IsBusy != true)
                                {
                                    myGPSBackgroundWorker.RunWorkerAsync();

                                }
                            }
                            return;
                        }

                        // PE is tried only when CheckLTOFileStatus returns it. If EnableGPS
                        // reports failure, the user is told and Standalone is enabled instead.
                        GPSMode selectedMode = CheckLTOFileStatus();
                        if (selectedMode == GPSMode.PE)
                        {
                            Log.Presenter("Turn GPS ON in LTO mode");
                            gpsEnableFlag = myCore.CardCore.GPS.EnableGPS(GPSMode.PE, 1, EnableDebugging);
                            if (gpsEnableFlag == false)
                            {
                                MessageDisplay.ShowStatusMessage(CardResources.GPSMessage.Unable_To_Process_LTO_File_Standalone, MessageDisplay.Severity.Info);
                                Log.Presenter(" Unable to Initilize the LTO Data, Start GPS in Standalone Mode");
                                gpsEnableFlag = myCore.CardCore.GPS.EnableGPS(GPSMode.Standalone, 1, EnableDebugging);
                            }

                        }
                        else
                        {
                            Log.Presenter("Turn GPS ON in Standalone mode");
                            gpsEnableFlag = myCore.CardCore.GPS.EnableGPS(GPSMode.Standalone, 1, EnableDebugging);
                        }
                    }
                    else
                    {
                        Log.Presenter("Turn GPS ON in Standalone mode");
                        gpsEnableFlag = myCore.CardCore.GPS.EnableGPS(GPSMode.Standalone, 1, EnableDebugging);
                        return;
                    }
                }

            }
            else
            {
                //Switch off the GPS                
                myCore.CardCore.GPS.DisableGPS();
            }

        }

        /// <summary>
        /// This function will check the GPS file system date and current GPS date is greater than 48Hr or not
        /// </summary>
     private GPSMode CheckLTOFileStatus()
     {
         
         // Returns PE in just two cases. Either system time and the LTO file are both correct, or,
         // off Vista, the file is correct, the user agrees to shift the clock by TimeOffSet and
         // SetWindowClock succeeds. Every other path returns Standalone, most of them after a
         // message saying why.
         if (myCore.GPSCenter.ISCorrectSysTime == true)
         {
             if (myCore.GPSCenter.IsCorrectLTOFile48Hr == true)
             {
                 Log.Presenter("Correct System time & LTO file...LTO Mode");
                 return GPSMode.PE;
             }
             else
             {
                 MessageDisplay.ShowStatusMessage(CardResources.GPSMessage.Start_In_Standalone_Mode, MessageDisplay.Severity.Info);
                 Log.Presenter("Correct System time but incorrect LTO file...Standalone Mode");
                 return GPSMode.Standalone;
             }
             
         }
         else
         {
             //If OS Windows Vista, user can not change time and prompt user to select standalone mode.
             if (GPSUtility.GetCurrentOSVersion() == GPSUtility.OSName.Vista)
             {
                 // On Vista the clock is never changed here; the message only names which check
                 // failed.
                 if (myCore.GPSCenter.IsCorrectNISTTime == false)
                 {
                     MessageDisplay.ShowStatusMessage(CardResources.GPSMessage.Unable_Get_Internet_Time, MessageDisplay.Severity.Info);
                 }
                 else
                 {
                     if (myCore.GPSCenter.IsCorrectLTOFile48Hr == false)
                     {
                         MessageDisplay.ShowStatusMessage(CardResources.GPSMessage.Start_In_Standalone_Mode, MessageDisplay.Severity.Info);
                         Log.Presenter("Incorrect LTO file...Standlone Mode");
                     }
                     else
                     {
                         Log.Presenter("Incorrect System time OS Vista,System time is not changed...Standlone Mode");
                         MessageDisplay.ShowStatusMessage(CardResources.GPSMessage.Start_In_Standalone_Mode_Vista, MessageDisplay.Severity.Info);

                     }
                 }

                 return GPSMode.Standalone;
             }
             else
             {
                 // The clock change is offered only when the file itself is correct, because only
                 // then could fixing the time allow PE.
                 if (myCore.GPSCenter.IsCorrectLTOFile48Hr == true)
                 {
                     DialogResult dr = MessageBox.Show(CardResources.GPSMessage.Change_Window_Time_XP, "GPS Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                     if (dr == System.Windows.Forms.DialogResult.Yes)
                     {
                         //ADD the OFFSET           
                         DateTime toBeWindowTime = DateTime.Now.Add(myCore.GPSCenter.TimeOffSet);
                         //true if the time changed else false
                         bool timeChanged = Card.DayTime.SetWindowClock(toBeWindowTime);
                         if (timeChanged == true)
                         {
                             // Zeroing the offset and marking the time correct makes later calls
                             // take the first branch without asking again.
                             myCore.GPSCenter.TimeOffSet = new TimeSpan(0, 0, 0, 0, 0);
                             myCore.GPSCenter.ISCorrectSysTime = true;
                             Log.Presenter("Incorrect System time OS XP, System time is changed...LTO Mode");
                             return GPSMode.PE;
                         }
                         else
                         {
                             return GPSMode.Standalone;
                         }
                     }
                     else
                     {
                         Log.Presenter("Incorrect System time OS XP,System time is not changed...Standlone Mode");
                         return GPSMode.Standalone;
                     }
                 }
                 else
                 {
                     if (myCore.GPSCenter.IsCorrectNISTTime == false)
                     {
                         MessageDisplay.ShowStatusMessage(CardResources.GPSMessage.Unable_Get_Internet_Time, MessageDisplay.Severity.Info);
                         Log.Presenter("Incorrect LTO file...Standlone Mode");

                     }
                     else
                     {
                         MessageDisplay.ShowStatusMessage(CardResources.GPSMessage.Start_In_Standalone_Mode, MessageDisplay.Severity.Info);
                         Log.Presenter("Incorrect LTO file...Standlone Mode");
                     }
                 }

                 return GPSMode.Standalone;
             }
         }
     }

        public object ClickMenuHelp(object sender, string HelpPage)
        {
            myCore.DisplyHelpGPS(sender, HelpPage);
            return null;
        }

        public void CenterOnMainView()
        {
            myCore.ViewCore.CenterOnMainView(myView as Form);
        }

        
        #endregion

        #region "Read GPS"
        /// <summary>
        /// Reader thread. Start, OnGPSStatusEvent or IsThreadAlive create a new one whenever it is
        /// missing or has finished.
        /// </summary>
        Thread myNMEAThread;

        void ThreadNMEARead()
        {
            
            // If the port cannot be opened, the thread ends at once. A later status event or
            // IsThreadAlive call can start a new one.
            if (myCore.CardCore.GPS.OpenGPSPort() == false)
            {
                Log.Presenter("Could not open GPS COM port");
                return;
            }

            NMEAParser NMEA = new NMEAParser(myCore);
            // Loops until the card reports the receiver off, or until Disconnect aborts the
            // thread.
            while (myCore.CardCore.GPS.GPSReceiverStatus.GPSReceiverOn)
            {

                myLatestNMEASentence = myCore.CardCore.GPS.ReadNMEASentence();

                try
                {
                    // Null, or text without "$G", means nothing usable arrived, so the thread
                    // sleeps 500 ms instead of spinning.
                    if (myLatestNMEASentence != null && IsNMEASentence(myLatestNMEASentence))
                    {
                        // Fields update only while the receiver is locked and tracking. Otherwise
                        // only SynchronizeLog is called, and the position values stay as they
                        // were.
                        if (myCore.CardCore.GPS.GPSReceiverStatus.Status == GPSStatus.LockedAndTracking)
                        {
                            // One read can carry several sentences. Splitting on '$' leaves the
                            // text before the first '$' at index 0, which is skipped, and each
                            // piece gets its '$' back. For example, "$GPGGA,..$GPRMC,.." splits
                            // into "", "GPGGA,.." and "GPRMC,..".
                            string[] stringNMEAs = myLatestNMEASentence.Split('$');
                            for (int i = 1; i < stringNMEAs.Length; ++i)
                            {
                                NMEA.ParseNmeaString('$' + stringNMEAs[i]);
                            }

                            // Latitude and Longitude is DDMM,MM index
                            myLatitude = NMEA.GetLatitude();
                            // These fields are written on this thread and read by the view through
                            // the properties after Synchronize.
                            myLongitude = NMEA.GetLongitude();
                            myAltitude = NMEA.GetAltitude();
                            myGPSTime = NMEA.GetCurrentGpsTime();
                            myGPSTimeHHMMSS = NMEA.GetCurrentGpsTimeHHMMSS();
                            myDecimalLatitude = NMEA.GetDecimalLatitude();
                            myDecimalLongitude = NMEA.GetDecimalLongitude();

                            myDDMMSSLatitude = NMEA.GetDDMMSSLatitude();
                            myDDMMSSLongitude = NMEA.GetDDMMSSLongitude();
                            myLatitudePosition = NMEA.GetLatitudePosition();
                            myLongitudePosition = NMEA.GetLongitudePosition();

                            myGPSTimeHH = NMEA.GetCurrentGpsTimeHH();
                            myGPSTimeMM = NMEA.GetCurrentGpsTimeMM();
                            myGPSTimeSS = NMEA.GetCurrentGpsTimeSS();

                            // Stored in the parser's units; the Speed property does the unit
                            // conversion for display.
                            mySpeed = NMEA.GetCurrentSpeed();

                            if (myView != null)
                            {
                                myView.Synchronize();
                            }
                        }
                        else
                        {
                            if(myView!=null)
                            myView.SynchronizeLog();
                        }
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                }
                catch (Exception ee)
                {
                    // Any parse or view error is logged and the loop keeps reading.
                    Log.Presenter("Exception : ThreadNMEARead : " + ee.ToString());
                }
            }
        }

        private bool IsNMEASentence(string s)
        {
            // Accepts text that contains "$G" anywhere, such as "$GPRMC,...", even with other text
            // before it.
            return s.Contains("$G");
        }
        /// <summary>
        /// Starts a new reader if the receiver is on and no reader is alive. Errors while starting
        /// it are logged, not thrown.
        /// </summary>
        public void IsThreadAlive()
        {
            try
            {
                if (myCore.CardCore.GPS.GPSReceiverStatus.GPSReceiverOn)
                {
                    if (myNMEAThread == null || myNMEAThread.IsAlive == false)
                    {
                        Log.Presenter("Start NMEA thread");
                        
                        myNMEAThread = new System.Threading.Thread(ThreadNMEARead);
                        myNMEAThread.Name = "NMEA_Thread";
                        myNMEAThread.Start();
                    }
                }
            }
            catch(Exception ex)
            {
                Log.LogString(LogLevels.UIMessage, "Exception IsThreadAlive: "+ex.ToString());
            }
        }
        #endregion

        #region "Event Handlers"
        void OnServiceEvents(object sender, System.EventArgs e)
        {
            if (myView != null)
            {
                // Update contents
                myView.Synchronize();
            }
        }

        void OnPowerEvents(object sender, System.Object e)
        {
            PowerModeChangedEventArgs ee = e as PowerModeChangedEventArgs;
            // On resume from sleep, the reader stops and the port closes. They come back when a
            // status event or IsThreadAlive restarts the thread.
            if (ee.Mode == PowerModes.Resume)
            {
                Disconnect();
            }
        }

        void OnGPSFoundEvent(object sender, System.EventArgs e)
        {
            if (myCore.CardCore.GPS.GPSDeviceFound.IsFound)
            {
                myCOMPort = "COM " + myCore.CardCore.GPS.GPSDeviceFound.GPSComPortNumber;
            }
            else
            {
                myCOMPort = "?";
            }

            GetGPSStatusData();

            if (myView != null)
            {
                myView.Synchronize();
            }
        }

        void OnGPSStatusEvent(object sender, System.EventArgs e)
        {
            GetGPSStatusData();
            
            if (myView != null)
            {               
                myView.Synchronize();  
            }
            // A status change ends any pending on/off click, so the flag is cleared after the view
            // refresh.
            myGPSOnOffButtonClick = false;
            // Receiver on starts a reader if none is alive. Receiver off stops the reader and
            // closes the port.
            if (myCore.CardCore.GPS.GPSReceiverStatus.GPSReceiverOn)
            {
                if (myNMEAThread == null || myNMEAThread.IsAlive == false)
                {
                    Log.Presenter("Start NMEA thread");
                    myNMEAThread = new System.Threading.Thread(ThreadNMEARead);
                    myNMEAThread.Name = "NMEA_Thread";
                    myNMEAThread.Start();
                }
            }
            else
            {
                Disconnect();
              
            }
            
        }

        void OnGPSModeEvent(object sender, System.EventArgs e)
        {
            GetGPSStatusData();

            if (myView != null)
            {
                myView.Synchronize();
            }
        }

       
        void OnRadioEvent(object sender, System.EventArgs e)
        {
            // IsRadioOn is read live from the card, so the view needs only a refresh here.
            Log.Presenter("GPS Main - Radio mode changed! isRadioOn = " + IsRadioOn);

            if (myView != null)
            {
                myView.Synchronize();
            }
        }

        void OnCardChange(object sender, System.EventArgs e)
        {
            // With no card identified, the port is closed. The reader loop itself ends once the
            // receiver reports off.
            if (myCore.CardCore.Startup.Identity.Type == CardType.None)
            {
                myCore.CardCore.GPS.CloseGPSPort();
            }

        }
        #endregion

		#region Global GPSBackgroundWorker variable
		/// <summary>
		/// Created in the constructor and disposed in Clean. DoWork downloads LTO data, and
		/// completion replays the on/off click.
		/// </summary>
		internal System.ComponentModel.BackgroundWorker myGPSBackgroundWorker;
		#endregion

		/// <summary>
		/// Runs on a pool thread, so the download does not block the window.
		/// </summary>
		private void GPSBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            this.myCore.GPSCenter.getData();
		}

		/// <summary>
		/// RunWorkerCompleted is raised on the context where RunWorkerAsync was called, so the
		/// click handler runs there again with LTO enabled.
		/// </summary>
		private void GPSBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
            ClickButtonGPSOnOff(true);
		}
    }

}
