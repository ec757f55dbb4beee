#region Using Directives

using System;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;

#endregion

namespace Gardetix.TeldaLor.Pcsw.Card
{
    #region Public Methods

    /// <summary>
    /// This is the class the client should use to create the card object.
    /// </summary>
    public class CardCore : ICardCore
    {
        #region Fields
    
        /// <summary>
        /// An extra delay between command tick executions.
        /// </summary>
        int myRunInterval;

        // Pointers down
        IDevice myDevice;               // When the card connects to a device, it is stored in this field.
        IRas myRas;
        IGpsDevice myGPSDevice;             // When the card connects to a GPS device, it is stored in this field.

        // Pointers up
        Agency myAgency;                // The card itself.
        CmdCenter myCmdCenter;         // Command Center is up here so that clients can subscribe to AT command events.

        // Threading
        Thread myThread;                // Thread that does all the work
        bool myRunFlag;                 // This tells the thread to keep running or quit
        bool myUseUcs2 = false;
        bool myConnectionTypeNdis = false;

        // Dialog systems
        SystemConnection myConnection;      // Connect/Disconnect dialog.
        SystemNetwork myNetwork;            // Network query dialog.
        SystemHardware myHardware;          // Battery, Display, Keypad dialog.
        SystemSubscriber mySubscriber;      // Subscriber dialog.
        SystemStartup myStartup;            // Dialog that does startup tasks.
        SystemSTK mySTK;
        SystemMessages myMessages;          // Message dialog.
        SystemPhonebook myPhoneBook;        // Reading Phonebook
        SystemGPS myGPS;

        public CmeeMap myCmeeMap;

        private int myLastCfunSent;
        private bool myIsSuspending;

        public int LastCfunSent
        {
            get { return myLastCfunSent; }
            set { myLastCfunSent = value; }
        }


        public bool IsSuspending
        {
            get { return myIsSuspending; }
            set { myIsSuspending = value; }
        }

        #endregion

        #region Properties

        // Public

        public SystemSubscriber Subscriber
        {
            get { return mySubscriber; }
        }

        public SystemConnection Connection
        {
            get { return myConnection; }
        }

        public SystemNetwork Network
        {
            get { return myNetwork; }
        }

        public SystemHardware Hardware
        {
            get { return myHardware; }
        }

        public SystemSTK STK
        {
            get { return mySTK; }
        }

        public SystemStartup Startup
        {
            get { return myStartup; }
        }

        public SystemMessages Messages
        {
            get { return myMessages; }
        }

        public SystemPhonebook Phonebook
        {
            get { return myPhoneBook; }
        }

        public SystemGPS GPS
        {
            get { return myGPS; }
        }

        private bool voiceMailAlert;
        public bool VoiceMailAlert
        {
            get { return voiceMailAlert; }
            set { voiceMailAlert = value; }

        }

        public bool IsRunning
        {
            get
            {
                if (myThread == null)
                    return false;
                return myThread.IsAlive;
            }
        }
        public DataText CmdAtData
        {
            get { return myCmdCenter.CmdAtData; }
        }


        public DataText CmdIoData
        {
            get { return myCmdCenter.CmdIoData; }
        }

        public DataText CmdOsData
        {
            get { return CmdOs.TextData; }
        }

	    public DataText DeviceLogs
	    {
		    get { return Log.DeviceLogData; }
	    }

	    public DataText CardLogs
	    {
		    get { return Log.CardLogData; }
	    }

	    public DataText PresenterLogs
	    {
		    get { return Log.PresenterLogData; }
	    }
        public DataText ViewLogs
        {
            get { return Log.ViewLogData; }
        }

        public DataText WarningLogs
        {
            get { return Log.WarningLogData; }
        }

        public DataText ErrorLogs
        {
            get { return Log.ErrorLogData; }
        }

        // Protected

	    /// <summary>
        /// This is the device that the card connects to.
        /// </summary>
        protected IDevice Device
        {
            get { return myDevice; }
        }

	    /// <summary>
        /// Ras device.
        /// </summary>
        internal IRas Ras
        {
            get { return myRas; }
        }

	    /// <summary>
        /// This is the GPS device that the card connects to.
        /// </summary>
        protected IGpsDevice GPSDevice
        {
            get { return myGPSDevice; }
        }

	    /// <summary>
        /// This is the agent pointer.
        /// </summary>
        internal Agency Agency
        {
            get { return myAgency; }
            set { myAgency = value; }
        }

	    /// <summary>
        /// This is the command agent pointer.
        /// </summary>
        protected internal CmdCenter CmdCenter
        {
            get { return myCmdCenter; }
            set { myCmdCenter = value; }
        }

	    /// <summary>
        /// This is the main core thread.
        /// </summary>
        protected Thread CoreThread
        {
            get { return myThread; }
            set { myThread = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor used when there is no GPS device.
        /// The CardCore object constructor is intended to be called by the
        /// constructors of specific implementations.  It requires a 
        /// device object (as in framework devices).  The derived classes 
        /// should define constructors that accept specific device objects 
        /// (e.g. an entire frame).
        /// </summary>
        /// <param name="device">Device for the card to use.</param>
        public CardCore(IDevice device, IRas ras) : this(device, ras, null)
        {
        }
        
        /// <summary>
        /// The CardCore object constructor is intended to be called by the
        /// constructors of specific implementations.  It requires a 
        /// device object (as in framework devices).  The derived classes 
        /// should define constructors that accept specific device objects 
        /// (e.g. an entire frame).
        /// </summary>
        /// <param name="device">Device for the card to use.</param>
        /// <param name="gpsDevice">Gps device for the card to use.</param>
        public CardCore(IDevice device, IRas ras, IGpsDevice gpsDevice)
        {
            // Both constructors end up here. The text sink for CmdOs is replaced on every
            // construction, so it is shared by whichever card was built last.
            Log.Card("CardCore constructor");
            CmdOs.TextData = new DataText();

            // The agency must exist before the command center, which receives it. Every system
            // object is created afterwards from this fully assigned card.
            myAgency = new Agency(this);

            myDevice = device;
            myRas = ras;
            myGPSDevice = gpsDevice;

            myCmdCenter = new CmdCenter(myAgency, device, ras);

            // Minimum time in ms between the starts of two ticks. The loop sleeps for this value
            // minus the time the tick took. A 150 ms tick is followed by a 50 ms sleep; a 250 ms
            // tick is followed by no sleep at all.
            myRunInterval = 200;        // minimum time in ms between the starts of two ticks
            // This is the value reported until something assigns LastCfunSent.
            myLastCfunSent = 4;         // We don't know the last CFUN that was sent, so we'll use 4

            myConnection = new SystemConnection(this);
            myNetwork = new SystemNetwork(this);
            myStartup = new SystemStartup(this);
            myHardware = new SystemHardware(this);
            mySubscriber = new SystemSubscriber(this);
            myMessages = new SystemMessages(this);
            myPhoneBook = new SystemPhonebook(this);
            // The GPS system receives the device given here, which is null when the two-argument
            // constructor was used.
            myGPS = new SystemGPS(this, myGPSDevice);
            mySTK = new SystemSTK(this);

            // Lookups in both directions scan this list from the front and stop at the first
            // match. A duplicate code or a duplicate mapped value added later would never be
            // reached. The order of entries otherwise does not matter, so 149 coming before 148
            // changes nothing.
            myCmeeMap = new CmeeMap();
            myCmeeMap.Add(new CmeeMapEntry(0, CmeeErrorCodes.Cmee0));
            myCmeeMap.Add(new CmeeMapEntry(1, CmeeErrorCodes.Cmee1));
            myCmeeMap.Add(new CmeeMapEntry(3, CmeeErrorCodes.Cmee3));
            myCmeeMap.Add(new CmeeMapEntry(4, CmeeErrorCodes.Cmee4));
            myCmeeMap.Add(new CmeeMapEntry(5, CmeeErrorCodes.Cmee5));
            myCmeeMap.Add(new CmeeMapEntry(6, CmeeErrorCodes.Cmee6));
            myCmeeMap.Add(new CmeeMapEntry(7, CmeeErrorCodes.Cmee7));
            myCmeeMap.Add(new CmeeMapEntry(10, CmeeErrorCodes.Cmee10));
            myCmeeMap.Add(new CmeeMapEntry(11, CmeeErrorCodes.Cmee11));
            myCmeeMap.Add(new CmeeMapEntry(12, CmeeErrorCodes.Cmee12));
            myCmeeMap.Add(new CmeeMapEntry(13, CmeeErrorCodes.Cmee13));
            myCmeeMap.Add(new CmeeMapEntry(14, CmeeErrorCodes.Cmee14));
            myCmeeMap.Add(new CmeeMapEntry(15, CmeeErrorCodes.Cmee15));
            myCmeeMap.Add(new CmeeMapEntry(16, CmeeErrorCodes.Cmee16));
            myCmeeMap.Add(new CmeeMapEntry(17, CmeeErrorCodes.Cmee17));
            myCmeeMap.Add(new CmeeMapEntry(18, CmeeErrorCodes.Cmee18));
            myCmeeMap.Add(new CmeeMapEntry(20, CmeeErrorCodes.Cmee20));
            myCmeeMap.Add(new CmeeMapEntry(21, CmeeErrorCodes.Cmee21));
            myCmeeMap.Add(new CmeeMapEntry(22, CmeeErrorCodes.Cmee22));
            myCmeeMap.Add(new CmeeMapEntry(23, CmeeErrorCodes.Cmee23));
            myCmeeMap.Add(new CmeeMapEntry(24, CmeeErrorCodes.Cmee24));
            myCmeeMap.Add(new CmeeMapEntry(25, CmeeErrorCodes.Cmee25));
            myCmeeMap.Add(new CmeeMapEntry(26, CmeeErrorCodes.Cmee26));
            myCmeeMap.Add(new CmeeMapEntry(27, CmeeErrorCodes.Cmee27));
            myCmeeMap.Add(new CmeeMapEntry(30, CmeeErrorCodes.Cmee30));
            myCmeeMap.Add(new CmeeMapEntry(31, CmeeErrorCodes.Cmee31));
            myCmeeMap.Add(new CmeeMapEntry(32, CmeeErrorCodes.Cmee32));
            myCmeeMap.Add(new CmeeMapEntry(40, CmeeErrorCodes.Cmee40));
            myCmeeMap.Add(new CmeeMapEntry(41, CmeeErrorCodes.Cmee41));
            myCmeeMap.Add(new CmeeMapEntry(42, CmeeErrorCodes.Cmee42));
            myCmeeMap.Add(new CmeeMapEntry(43, CmeeErrorCodes.Cmee43));
            myCmeeMap.Add(new CmeeMapEntry(44, CmeeErrorCodes.Cmee44));
            myCmeeMap.Add(new CmeeMapEntry(45, CmeeErrorCodes.Cmee45));
            myCmeeMap.Add(new CmeeMapEntry(46, CmeeErrorCodes.Cmee46));
            myCmeeMap.Add(new CmeeMapEntry(47, CmeeErrorCodes.Cmee47));
            myCmeeMap.Add(new CmeeMapEntry(100, CmeeErrorCodes.Cmee100));
            myCmeeMap.Add(new CmeeMapEntry(103, CmeeErrorCodes.Cmee103));
            myCmeeMap.Add(new CmeeMapEntry(106, CmeeErrorCodes.Cmee106));
            myCmeeMap.Add(new CmeeMapEntry(107, CmeeErrorCodes.Cmee107));
            myCmeeMap.Add(new CmeeMapEntry(111, CmeeErrorCodes.Cmee111));
            myCmeeMap.Add(new CmeeMapEntry(112, CmeeErrorCodes.Cmee112));
            myCmeeMap.Add(new CmeeMapEntry(113, CmeeErrorCodes.Cmee113));
            myCmeeMap.Add(new CmeeMapEntry(132, CmeeErrorCodes.Cmee132));
            myCmeeMap.Add(new CmeeMapEntry(133, CmeeErrorCodes.Cmee133));
            myCmeeMap.Add(new CmeeMapEntry(134, CmeeErrorCodes.Cmee134));
            myCmeeMap.Add(new CmeeMapEntry(149, CmeeErrorCodes.Cmee149));
            myCmeeMap.Add(new CmeeMapEntry(148, CmeeErrorCodes.Cmee148));
            myCmeeMap.Add(new CmeeMapEntry(150, CmeeErrorCodes.Cmee150));
            myCmeeMap.Add(new CmeeMapEntry(257, CmeeErrorCodes.Cmee257));
            myCmeeMap.Add(new CmeeMapEntry(258, CmeeErrorCodes.Cmee258));
            myCmeeMap.Add(new CmeeMapEntry(259, CmeeErrorCodes.Cmee259));
            myCmeeMap.Add(new CmeeMapEntry(260, CmeeErrorCodes.Cmee260));
            myCmeeMap.Add(new CmeeMapEntry(261, CmeeErrorCodes.Cmee261));
            myCmeeMap.Add(new CmeeMapEntry(262, CmeeErrorCodes.Cmee262));
            myCmeeMap.Add(new CmeeMapEntry(263, CmeeErrorCodes.Cmee263));
            myCmeeMap.Add(new CmeeMapEntry(264, CmeeErrorCodes.Cmee264));
            myCmeeMap.Add(new CmeeMapEntry(265, CmeeErrorCodes.Cmee265));
            myCmeeMap.Add(new CmeeMapEntry(266, CmeeErrorCodes.Cmee266));
            myCmeeMap.Add(new CmeeMapEntry(267, CmeeErrorCodes.Cmee267));
            myCmeeMap.Add(new CmeeMapEntry(268, CmeeErrorCodes.Cmee268));
            myCmeeMap.Add(new CmeeMapEntry(269, CmeeErrorCodes.Cmee269));
            myCmeeMap.Add(new CmeeMapEntry(270, CmeeErrorCodes.Cmee270));
            myCmeeMap.Add(new CmeeMapEntry(271, CmeeErrorCodes.Cmee271));
            myCmeeMap.Add(new CmeeMapEntry(300, CmeeErrorCodes.Cmee300));
            myCmeeMap.Add(new CmeeMapEntry(301, CmeeErrorCodes.Cmee301));
            myCmeeMap.Add(new CmeeMapEntry(302, CmeeErrorCodes.Cmee302));
            myCmeeMap.Add(new CmeeMapEntry(303, CmeeErrorCodes.Cmee303));
            myCmeeMap.Add(new CmeeMapEntry(304, CmeeErrorCodes.Cmee304));
            myCmeeMap.Add(new CmeeMapEntry(305, CmeeErrorCodes.Cmee305));
            myCmeeMap.Add(new CmeeMapEntry(306, CmeeErrorCodes.Cmee306));
        }

        /// <summary>
        /// The CardCore object destructor stops the card.
        /// </summary>
        ~CardCore()
        {
            Log.Card("CardCore destructor");
            // This runs on the finalizer thread. Stop returns at once when the core thread is not
            // alive.
            this.Stop();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Version tells the version of the card and the underlying device.
        /// </summary>
        /// <returns>The string arrays returns the version of the card with value at index 0
        /// and the underlying device with index value of 1 and so forth.</returns>
        public virtual string[] Version()
        {
            // The card's own entry goes at index 0 and the device entries follow it. A device
            // reporting two strings therefore yields an array of three.
            string[] deviceVersion = myDevice.Version();
            int len = deviceVersion.Length;
            string[] result = new string[len + 1];
            result[0] = "" + Assembly.GetExecutingAssembly().GetName().Version + " Card";
            deviceVersion.CopyTo(result, 1);
            return result;
        }

        /// <summary>
        /// Sets the flags that enable or disable logging.
        /// </summary>
        /// <param name="levels">The new logging flags.</param>
        public void SetLogLevel(LogLevels levels)
        {
            Log.SetLevel(levels);
        }

        /// <summary>
        /// Log any string the App want log in LogView.
        /// </summary>
        /// <param name="text">Text to log.</param>
        public virtual void LogString(LogLevels level, string text)
        {
            Log.LogString(level, text);
        }

        /// <summary>
        /// Closes the device.  This means closing a serial port or
        /// a socket.
        /// <seealso cref="IDevice.Close">IDevice.Close</seealso>
        /// </summary>
        public void CloseDevice()
        {
            myDevice.Close();
        }

        /// <summary>
        /// Saves the log data into a file with the given file name. If the file
        /// exists, it is overwritten.
        /// </summary>
        /// <param name="fileName">Name of the file where the log data is saved.</param>
        /// <returns>True, if saved. False, otherwise.</returns>
        public bool SaveLogFile(String fileName)
        {
            Log.Card("SaveLogFile " + fileName);
            return Log.TheLog().SaveLog(fileName);
        }

        /// <summary>
        /// Stop this object and its device.  The core thread must quit; this
        /// method waits up to five seconds for that thread to stop and
        /// aborts it otherwise.
        /// </summary>
        public virtual void Stop()
        {
            Log.Card(" ------- CardCore Stop -------");
            // Stopping a card that was never started, or that has already stopped, does nothing,
            // so Stop may be called more than once.
            if (IsRunning == false)     // Do not try to stop if the Thread is still not Started or it has already stopped
                return;

            // The GPS port is closed and a disconnect is requested before the run flag is cleared.
            // The core thread must still be ticking while the disconnect is carried out.
            GPS.CloseGPSPort();
            if (Connection.Status.IsDisconnected == false) { Connection.Disconnect(); }

            // The condition is delay >= 0, so the wait polls up to 11 times at 100 ms, about 1.1
            // s. If the disconnect has not finished by then, it is only logged and shutdown
            // continues.
            int delay = 1000;
            while (Connection.Status.IsDisconnected == false && delay >= 0)
            {
                Thread.Sleep(100);
                delay -= 100;
            }            // Wait for 1 s for the Disconnection 
            if (Connection.Status.IsDisconnected == false)
            {
                Log.Error("Core Stop() Failed to disconnect");
            }

            myRunFlag = false;
            // The thread gets up to 50 polls of 100 ms, about 5 s, to see the cleared flag and
            // leave ThreadLoop.
            delay = 5000;
            while (myThread.IsAlive && delay > 0)
            {
                Thread.Sleep(100);
                delay -= 100;
            }

            if (myThread.IsAlive) {
                Log.Error("Core thread failed to exit");
                // An aborted thread never reaches the Close at the end of ThreadLoop, so the
                // device is closed here instead.
                myThread.Abort();
                myDevice.Close();
            }
        }
        #endregion

        /// <summary>
        /// The new value reaches the command center at once. The startup and connection systems
        /// only receive it on the next Start, through StartSystems.
        /// </summary>
        public void SetUcs2State(bool useUcs2)
        {
            myUseUcs2 = useUcs2;
            myCmdCenter.UseUcs2 = useUcs2;
        }

        /// <summary>
        /// This is only stored here and is passed to the connection system on the next Start.
        /// </summary>
        public void SetConnectionType(bool ConnectionTypeNdis)
        {
            myConnectionTypeNdis = ConnectionTypeNdis;
        }

        /// <summary>
        /// Start begins a core thread that loops as long as it is running.  Thus the desired
        /// way to begin card processing is to create a card, hook up the events you want to 
        /// deal with, and then say Start().  Each time you say Start
        /// the thread is created anew.
        /// <seealso cref="CardCore.Stop"/> 
        /// </summary>
        public virtual void Start()
        {
            // A second Start while the thread is alive is ignored. After a stop, Start builds a
            // new thread and runs StartSystems again.
            if (myThread == null || myThread.IsAlive == false)
            {
                Log.Card(" ------- CardCore Start -------");

                // The systems are started on the calling thread before the core thread exists, so
                // the first tick already sees them started.
                StartSystems();

                myRunFlag = true;
                myThread = new Thread(new ThreadStart(this.ThreadLoop));
                myThread.Name = "CardCore";
                myThread.Start();
            }
        }

        /// <summary>
        /// Each call creates its own DataText. The handler is subscribed before the special agent
        /// is registered, so no output from that agent is emitted before the handler is attached.
        /// </summary>
        public virtual void SendATCmd(string at, int timeout, EventHandler<CardTextEventArgs> handler)
        {
            DataText dt = new DataText();
            dt.Subscribe(handler);
            AgentSpecial sp =  new AgentSpecial(dt, at, timeout);
            sp.Register();
        }

        /// <summary>
        /// Method to map the cme error returned from ME to the matching CMEE error code set in the map.
        /// </summary>
        /// <param name="code">CME error returned from ME.</param>
        /// <returns>Matching CMEE</returns>
        public CmeeErrorCodes MapCmeeError(int code)
        {
            // Any code that is not in the map, including negative codes, falls through to Cmee100.
            for (int i = 0 ; i < myCmeeMap.Count; i++) {
                if (myCmeeMap[i].cmeeCode == code) {
                    return myCmeeMap[i].mappedValue;
                }
            }
            return CmeeErrorCodes.Cmee100; // default code if no match found
        }

        /// <summary>
        /// Method to map CMEE to matching CMEE error code.
        /// </summary>
        /// <param name="CMECode">CMEE error code.</param>
        /// <returns>CMEE error code.</returns>
        public int MapCMEErrorCode(CmeeErrorCodes CMECode)
        {
            // This is the reverse of MapCmeeError. A value that is not in the map gives 100.
            for (int i = 0 ; i < myCmeeMap.Count ; i++) {
                if (myCmeeMap[i].mappedValue == CMECode) {
                    return myCmeeMap[i].cmeeCode;
                }
            }
            return 100;
        }

        #region Private Methods

        /// <summary>
        /// Handles the starting of the systems serially.
        /// </summary>
        private void StartSystems()
        {
            // Systems are started one after another in this order, and the agency is started last.
            myStartup.Start(myUseUcs2);
            mySTK.Start();
            myHardware.Start();
            myConnection.Start(myUseUcs2, myConnectionTypeNdis);
            myNetwork.Start();
            mySubscriber.Start();
            myMessages.Start();
            myPhoneBook.Start();
            myGPS.Start();
            myAgency.Start();
        }

        /// <summary>
        /// Contains the onging processing of commands, received data, events, and tasks.
        /// This is the main thread of the set of core threads.  The core thread iterates
        /// around here as long a the run flag is true.
        /// </summary>
        private void ThreadLoop()
        {
            // The elapsed time passed to Run is measured from the start of the previous tick. It
            // therefore includes that tick's sleep, about 200 ms at steady state.
            DateTime oldNow = DateTime.Now;

            Log.Card("Core ThreadLoop started");
            while (myRunFlag == true)
            {
                // Handle the second resolution time process - the clock might go backwards!
                if (oldNow > DateTime.Now) oldNow = DateTime.Now;   // the clock went backwards; upper limit of process running time

                TimeSpan elapsedTime = DateTime.Now - oldNow;
                oldNow = DateTime.Now;

                // The command center runs before the agency in every tick, so agents see the
                // results pumped in during the same tick. The elapsed milliseconds are truncated
                // to int.
                myCmdCenter.Run((int)elapsedTime.TotalMilliseconds);       // pump out the queue, log anything we find
                myAgency.Run((int)elapsedTime.TotalMilliseconds);          // run agents, handle events, post AT commands

                // This second measurement covers only the two Run calls, so the sleep below makes
                // up the rest of the interval.
                DateTime newNowTime = DateTime.Now;
                if (oldNow > newNowTime) oldNow = newNowTime;           // Clock went backwards (handles 1/10 resolution of Log)
                elapsedTime = newNowTime - oldNow;
                int sleepTime = myRunInterval - (int)elapsedTime.TotalMilliseconds;        // Deduct time of Run() cycle from delay time requested
                if (sleepTime <= 0) { sleepTime = 0; }
                Thread.Sleep(sleepTime);                         // For a part of one second every time
            }
            // The device is closed by the core thread itself when the run flag is cleared. Stop
            // only closes it when the thread has to be aborted.
            myDevice.Close();
        }

        #endregion

    }
    #endregion
}
