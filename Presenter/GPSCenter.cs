using System;
using Gardetix.TeldaLor.Pcsw.Card;
using System.Runtime.InteropServices;
using System.IO;

namespace Gardetix.TeldaLor.Pcsw.Presenter {
    /// <summary>
    /// GPSCenter class to check LTOFile, check internet conection and correct internet time.
    /// </summary>
    public class GPSCenter {

        #region Private variables
        private string ltoInFile = "LtoIn.dat";
        private string path = System.Environment.CurrentDirectory + "\\";
        private DateTime myNISTTime;
        private TimeSpan myTimeOffSet;
        private PresenterCore myCore;
        private bool myIsCorrectNISTTime;
        private bool myIsCorrectLTOFile;
        private bool myIsCorrectSysTime;
        private bool myIsCorrectLTOFile48Hr;
        private bool myTriedLTOFileDownLoad;
        #endregion

        #region Internal Object

        internal System.Threading.Thread myGetDatathread;
        private LTOManager myLTOManager;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public GPSCenter() {
            myLTOManager = new LTOManager();
        }


        /// <summary>
        /// Return true if LTO file download was tried.
        /// </summary>
        public bool TriedLTOFileDownLoad {
            get { return myTriedLTOFileDownLoad; }
        }

        /// <summary>
        /// Return true if phone is connected to Internet.
        /// </summary>
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int connectionDescription, int reservedValue);

        public static bool IsConnected() {
            int i = 0;
            return InternetGetConnectedState(out i, 0);
        }

        /// <summary>
        /// Return or set time differance.
        /// </summary>
        public TimeSpan TimeOffSet {
            get { return myTimeOffSet; }
            set { myTimeOffSet = value; }
        }

        /// <summary>
        /// Get if LTO file is not older than 48 hours.
        /// </summary>
        public bool IsCorrectLTOFile48Hr {
            get { return myIsCorrectLTOFile48Hr; }
        }
        
        /// <summary>
        /// Get or Set if System Time is Correct.
        /// </summary>
        public bool ISCorrectSysTime {
            get { return myIsCorrectSysTime; }
            set { myIsCorrectSysTime = value; }
        }

        /// <summary>
        /// Return NIST/Internet Time
        /// </summary>
        public DateTime NISTTime {
            get { return myNISTTime; }
        }

        /// <summary>
        /// Return True if NIST Time can be received,
        /// </summary>
        public bool IsCorrectNISTTime {
            get { return myIsCorrectNISTTime; }
        }

        /// <summary>
        /// Return True if Correct LTOFile is Received.
        /// </summary>
        public bool IsCorrectLTOFile {
            get { return myIsCorrectLTOFile; }
        }

        /// <summary>
        /// Return True is LTO file EXists.
        /// </summary>
        public bool IsLtoFileExist {
            get {
                return File.Exists(path + ltoInFile);
            }
        }


        /// <summary>
        /// Startup the GPSCenter with presenter core.
        /// </summary>
        /// <param name="core"></param>
        public void Start(PresenterCore core) {
            myCore = core;
        }

        //Get NIST Time
        public void GetNISTTime() {
            // DayTime.GetTime signals failure with DateTime.MinValue, which is checked only after
            // the offset is computed, so on failure TimeOffSet holds a large meaningless span.
            myNISTTime = DayTime.GetTime();
            DateTime time = myNISTTime.ToLocalTime();
            // The offset is internet time minus the local clock, so a positive value means the PC
            // clock is behind.
            myTimeOffSet = myNISTTime.Subtract(DateTime.UtcNow);

            if (myNISTTime == DateTime.MinValue) {
                myIsCorrectNISTTime = false;
                Log.Presenter("GPSCenter : Unable to get NIST Time");
                return;
            } 
            else {
                myIsCorrectNISTTime = true;
                Log.Presenter("GPSCenter : Get NIST Time");

                // The clock is flagged wrong when the local form of the internet time and the PC
                // clock differ by the threshold tested in CheckTimeDiff15Sec.
                if (DayTime.CheckTimeDiff15Sec(time, DateTime.Now)) {
                    myIsCorrectSysTime = false;
                    Log.Presenter("GPSCenter : System Time is not Correct");
                } 
                else {
                    Log.Presenter("GPSCenter : System Time is Correct");
                    myIsCorrectSysTime = true;
                }
            }
        }

        /// <summary>
        /// Method to check to see if LTO file is downolad is 12 hours or older. 
        /// If so download latest file.
        /// </summary>
        public void checkLTOFile() {
            // Without a valid internet time the age of the stored file cannot be judged, so both
            // LTO flags are cleared rather than trusting the PC clock.
            if (myIsCorrectNISTTime) {
                DateTime lastLTOTime = myCore.GPSUserSettings.LTOFileDownLoadTime;
                Log.Presenter("GPSCenter : Last LTO File Download time: " + lastLTOTime.ToString());

                // A download is attempted when the last recorded download is outside the 12 hour
                // window or when LtoIn.dat is missing from the working directory.
                if (DayTime.CheckTimeDiff12Hr(myNISTTime, lastLTOTime) || !File.Exists(path + ltoInFile)) {
                    myIsCorrectLTOFile = myLTOManager.GetLTOFile();
                    // The 48 hour flag starts equal to the download result and is only re-derived
                    // from the last download time when the download fails.
                    myIsCorrectLTOFile48Hr = myIsCorrectLTOFile;

                    if (myIsCorrectLTOFile) {
                        // The download time is stored as internet time, not PC time, so a wrong PC
                        // clock cannot make the file look newer or older than it is.
                        myCore.GPSUserSettings.LTOFileDownLoadTime = myNISTTime;
                        Log.Presenter("GPSCenter : LTO File Downloaded Successfully");
                    } 
                    else {
                        // After a failed download the existing file is still accepted if it is
                        // within 48 hours; a missing file always counts as too old.
                        if (DayTime.CheckTimeDiff48Hr(myNISTTime, lastLTOTime) || !File.Exists(path + ltoInFile)) {
                            myIsCorrectLTOFile48Hr = false;
                        	Log.Presenter("GPSCenter: LTO File is older then 48Hr");
                        }
                        else {
                            myIsCorrectLTOFile48Hr = true;
                            Log.Presenter("GPSCenter: LTO File is not older then 48Hr");
                        }
                    }
                } 
                else {
                    // Here the file exists and is inside the 12 hour window, so no download is
                    // attempted and both flags are set.
                    myIsCorrectLTOFile = true;
                    myIsCorrectLTOFile48Hr = true;
                    Log.Presenter("GPSCenter : Correct LTO File found");
                }
            } 
            else {
                myIsCorrectLTOFile = false;
                myIsCorrectLTOFile48Hr = false;
                Log.Presenter("GPSCenter : LTO file not found or incorrect");
            }
        }

        //thread to get NISTTime and check for LTO File
        public void getData_thread() {
        }
    		
        //function to check for LTO file and access NIST time.
        public void getData() {
        }


        //Event Handler for card inserted.
        //Create a new thread to download LTO file from internet if NISTTime is not found.
        private void onCardInserted(Object sender, EventArgs e) {
            try {
            	
                // A worker is only started when the model and GPS mode allow it and internet time
                // is still unknown, so repeated insert events do not refetch it.
                if (myCore.CardCore.Startup.Inserted.IsInserted && ShouldAllowLTOThread() && !myIsCorrectNISTTime) {
                    // At most one GetData worker runs at a time; a new one is created only when
                    // none exists or the previous one has finished.
                    if (myGetDatathread == null || (!myGetDatathread.IsAlive)) {
                        myGetDatathread = new System.Threading.Thread(new System.Threading.ThreadStart(getData_thread));
                        myGetDatathread.Name = "GetData";
                        myGetDatathread.Start();
                    }
                }
                
            }
            catch {
                Log.Presenter("GPSCenter : Error on Card inserted");
            }
        }

        //Event Handler for Connection Status
        //Create a new thread if connection is availble and we need the nist time for LTO file validation.
        private void onConnectionStatusChanged(Object sender, EventArgs e) {
            try {
            	
                if (myCore.CardCore.Connection.Status.IsConnected && ShouldAllowLTOThread()) {
                    if (myGetDatathread == null || (!myGetDatathread.IsAlive)) {
                        // A connection only triggers a worker when something is still unresolved:
                        // the file, the internet time, or the file's presence on disk.
                        if (!myIsCorrectLTOFile || !myIsCorrectNISTTime || !File.Exists(path + ltoInFile)) {
                            // Resetting this lets a fresh connection try the download again.
                            myTriedLTOFileDownLoad = false;
                            myGetDatathread = new System.Threading.Thread(new System.Threading.ThreadStart(getData_thread));
                            myGetDatathread.Name = "GetData";
                            myGetDatathread.Start();
                        }
                    }
                }
				
            }
            catch {
                Log.Presenter("GPSCenter : Error on connection state changed");
            }
        }

        //Eventhandler for timechage.
        //This should trigger a new thread to get NIST time and see if LTO file still current.
        private void onTimeChanged(Object sender, EventArgs e) {
            try {
                // A change of the PC clock invalidates every earlier time comparison, so all
                // results are cleared before the worker re-checks them.
                myIsCorrectNISTTime = false;
                myIsCorrectSysTime = false;
                myIsCorrectLTOFile = false;
                myTriedLTOFileDownLoad = false;
                if (myGetDatathread == null || (!myGetDatathread.IsAlive)) {
                    if (ShouldAllowLTOThread()) {
                        myGetDatathread = new System.Threading.Thread(new System.Threading.ThreadStart(getData_thread));
                        myGetDatathread.Name = "GetData";
                        myGetDatathread.Start();
                    }
                }
            }
            catch {
                Log.Presenter("GPSCenter: Error On system time change");
            }
        }

        //check to see if GPS mode is konsole and if the card model supports the LTO download
        private bool ShouldAllowLTOThread() {
            // Both conditions are required: the last GPS mode must be Konsole and the card model
            // must be one of the four listed; any other case returns false.
            if(myCore.GPSUserSettings.LastGPSMode == Card.GPSMode.Konsole) {
                if (myCore.CardCore.Startup.Identity.Model == CardModel.RTT ||
                    myCore.CardCore.Startup.Identity.Model == CardModel.RT26 ||
                    myCore.CardCore.Startup.Identity.Model == CardModel.TC13 ||
                    myCore.CardCore.Startup.Identity.Model == CardModel.BT13) {
                    return true;
                }
            }
            return false;
        }
    }
}
