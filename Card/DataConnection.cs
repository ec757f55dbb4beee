using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// State of the packet data connection. The first three values are the *ENAP states
    /// (0 not connected, 1 connected, 2 setting up) and the driver's GprsStatus state, which the
    /// connection agents cast straight to this type.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected = 0,
        Connected = 1,
        ConnectingStart = 2,
        Disconnecting = 3,
        /// <summary>Dial-up: opening the port.</summary>
        ConnectingOpen,
        /// <summary>Dial-up: connecting the device.</summary>
        ConnectingDevice,
        /// <summary>Dial-up: authenticating.</summary>
        ConnectingAuthenticating,
        /// <summary>Dial-up: authenticated, network being set up.</summary>
        ConnectingAuthenticated,
        /// <summary>The View's texts also name these three; the card reports none of them.</summary>
        Error,
        ChannelDown,
        NoConnection
    }

    /// <summary>
    /// Why the connection state last changed. Unknown is 0, the reason an *ENAP poll reports.
    /// </summary>
    public enum ConnectionReason
    {
        Unknown = 0,
        UserInitiated,
        CmeError
    }

    /// <summary>
    /// Packet data connection state, addresses and the last connect error.
    /// </summary>
    public sealed class ConnectionData
        : DataAbstractBase
    {
        private ConnectionState myState;
        private ConnectionReason myReason;
        private string myIPAdress;
        private string myDNSAdress;
        private int myCmeeErrorCode;
        private bool myIsRasError;
        private uint myRasErrorCode;

        public ConnectionState State
        {
            get { return myState; }
            internal set { myState = value; }
        }

        public ConnectionReason Reason
        {
            get { return myReason; }
            internal set { myReason = value; }
        }

        public bool IsConnected
        {
            get { return myState == ConnectionState.Connected; }
        }

        public bool IsDisconnected
        {
            get { return myState == ConnectionState.Disconnected; }
        }

        public bool IsDisconnecting
        {
            get { return myState == ConnectionState.Disconnecting; }
        }

        /// <summary>
        /// True for ConnectingStart and every dial-up connecting step.
        /// </summary>
        public bool IsConnecting
        {
            get
            {
                return myState == ConnectionState.ConnectingStart
                    || myState == ConnectionState.ConnectingOpen
                    || myState == ConnectionState.ConnectingDevice
                    || myState == ConnectionState.ConnectingAuthenticating
                    || myState == ConnectionState.ConnectingAuthenticated;
            }
        }

        public string IPAdress
        {
            get { return myIPAdress; }
            internal set { myIPAdress = value; }
        }

        public string DNSAdress
        {
            get { return myDNSAdress; }
            internal set { myDNSAdress = value; }
        }

        /// <summary>+CME ERROR code of the last failed connect step.</summary>
        public int CmeeErrorCode
        {
            get { return myCmeeErrorCode; }
            set { myCmeeErrorCode = value; }
        }

        public bool IsRasError
        {
            get { return myIsRasError; }
            internal set { myIsRasError = value; }
        }

        public uint RasErrorCode
        {
            get { return myRasErrorCode; }
            internal set { myRasErrorCode = value; }
        }

        public ConnectionData()
        {
            Erase();
        }

        /// <summary>Notifies with the data marked valid.</summary>
        internal void Notify()
        {
            Notify(true);
        }

        internal override void Erase()
        {
            IsValid = false;
            myState = ConnectionState.Disconnected;
            myReason = ConnectionReason.Unknown;
            myIPAdress = string.Empty;
            myDNSAdress = string.Empty;
        }

        internal override string InfoString()
        {
            return "ConnectionData " + myState + " " + myReason;
        }
    }

    /// <summary>
    /// Traffic counters of the current connection and the averaged rates in bytes per second.
    /// </summary>
    public sealed class StatisticsData
        : DataAbstractBase
    {
        private UInt64 myTxBytes;
        private UInt64 myRxBytes;
        private UInt64 myTxFrames;
        private UInt64 myRxFrames;
        private UInt64 myErrors;
        private UInt64 myMilliseconds;
        private UInt64 myTxRate;
        private UInt64 myRxRate;
        private int myRateAveragingWindow;

        public UInt64 TxBytes { get { return myTxBytes; } internal set { myTxBytes = value; } }
        public UInt64 RxBytes { get { return myRxBytes; } internal set { myRxBytes = value; } }
        public UInt64 TxFrames { get { return myTxFrames; } internal set { myTxFrames = value; } }
        public UInt64 RxFrames { get { return myRxFrames; } internal set { myRxFrames = value; } }
        public UInt64 Errors { get { return myErrors; } internal set { myErrors = value; } }
        public UInt64 Milliseconds { get { return myMilliseconds; } internal set { myMilliseconds = value; } }
        public UInt64 TxRate { get { return myTxRate; } internal set { myTxRate = value; } }
        public UInt64 RxRate { get { return myRxRate; } internal set { myRxRate = value; } }

        /// <summary>
        /// Number of one-second samples the statistics agents average the rates over.
        /// </summary>
        public int RateAveragingWindow
        {
            get { return myRateAveragingWindow; }
        }

        public StatisticsData()
        {
            myRateAveragingWindow = 5;
            Erase();
        }

        internal override void Erase()
        {
            IsValid = false;
            myTxBytes = 0;
            myRxBytes = 0;
            myTxFrames = 0;
            myRxFrames = 0;
            myErrors = 0;
            myMilliseconds = 0;
            myTxRate = 0;
            myRxRate = 0;
        }

        internal override string InfoString()
        {
            return "StatisticsData";
        }
    }

    /// <summary>
    /// Cause of the last failed connection, read with AT+CEER.
    /// </summary>
    public sealed class ConnectionDiagnosticData
        : DataAbstractBase
    {
        private CmeeErrorCodes myCMEError;
        private SMCauses mySMCause;

        public CmeeErrorCodes CMEError
        {
            get { return myCMEError; }
            internal set { myCMEError = value; }
        }

        public SMCauses SMCause
        {
            get { return mySMCause; }
            internal set { mySMCause = value; }
        }

        public ConnectionDiagnosticData()
        {
            Erase();
        }

        internal override void Erase()
        {
            IsValid = false;
            myCMEError = CmeeErrorCodes.Cmee100;
            mySMCause = SMCauses.Unknown;
        }

        internal override string InfoString()
        {
            return "ConnectionDiagnosticData " + mySMCause;
        }
    }
}
