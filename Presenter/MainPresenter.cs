namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Microsoft.Win32;
    using System.Text;
    using System.Windows.Forms;

    using Gardetix.TeldaLor.Pcsw.Card;
    using Gardetix.TeldaLor.Pcsw.Card.Resources;

    /// <summary>
    /// The main presenter.
    /// </summary>
    public class MainPresenter : IMainPresenter
    {
        private const int MAX_ADAPTER_DESCRIPTION_LENGTH = 128;
        private const int ERROR_BUFFER_OVERFLOW = 111;
        private const int MAX_ADAPTER_NAME_LENGTH = 256;
        private const int MAX_ADAPTER_ADDRESS_LENGTH = 8;


        private const int MIB_IF_TYPE_OTHER = 1;
        private const int MIB_IF_TYPE_ETHERNET = 6;
        private const int MIB_IF_TYPE_TOKENRING = 9;
        private const int MIB_IF_TYPE_FDDI = 15;
        private const int MIB_IF_TYPE_PPP = 23;
        private const int MIB_IF_TYPE_LOOPBACK = 24;
        private const int MIB_IF_TYPE_SLIP = 28;

        private PresenterCore myCore;
        private ICardCore myCard;
        private MainRoot myMain;
        private IMainView myView;
        private UserSettings mySettings;
        private int myViewCount;
        private string myPin;
        private bool mySuppressModalDialog;
        private bool myWrongPinPopupDisplayed;
        private bool closing;
        private bool blnAutoLaunched;
        private bool myForceMainView;
        private string myIpAddress;
        private int myAutoLaunchTimer;
        private bool myConnectionFailed;
        private bool mySetOperatorInProcess;
        private CmeeErrorCodes myConnectionCMEError;
        private SMCauses mySMCause;
        private string mySTKDisplayMessage;
        private bool mySTKDisplayFlag;
        private bool mySTKDisplayResult;

        /// <summary>
        /// The fixed-size string and array fields must match the native IP_ADAPTER_INFO layout byte
        /// for byte. PtrToStructure and Next depend on these offsets, so the SizeConst values and
        /// the field order must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct IP_ADDRESS_STRING
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string Address;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct IP_ADDR_STRING
        {
            public IntPtr Next;
            public IP_ADDRESS_STRING IpAddress;
            public IP_ADDRESS_STRING Mask;
            public Int32 Context;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct IP_ADAPTER_INFO
        {
            public IntPtr Next;
            public Int32 ComboIndex;

            /// <summary>
            /// The native name and description buffers are the maximum length plus 4 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ADAPTER_NAME_LENGTH + 4)]
            public string AdapterName;

            [System.Runtime.InteropServices.MarshalAs(
                         System.Runtime.InteropServices.UnmanagedType.ByValTStr,
                         SizeConst = MAX_ADAPTER_DESCRIPTION_LENGTH + 4)]
            public string AdapterDescription;

            public UInt32 AddressLength;

            [System.Runtime.InteropServices.MarshalAs(
                         System.Runtime.InteropServices.UnmanagedType.ByValArray,
                         SizeConst = MAX_ADAPTER_ADDRESS_LENGTH)]
            public Byte[] Address;
            public int Index;
            public uint Type;
            public uint DhcpEnabled;
            public IntPtr CurrentIpAddress;

            public IP_ADDR_STRING IpAddressList;
            public IP_ADDR_STRING GatewayList;
            public IP_ADDR_STRING DhcpServer;

            public bool HaveWins;
            public IP_ADDR_STRING PrimaryWinsServer;
            public IP_ADDR_STRING SecondaryWinsServer;

            public int LeaseObtained;
            public int LeaseExpires;
        }

        [System.Runtime.InteropServices.DllImport(
                      "iphlpapi.dll",
                      CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public static extern int GetAdaptersInfo(
                                  IntPtr pAdapterInfo,
                                  ref Int64 pBufOutLen);

        #region Implementation - IMainPresenter
        public bool STKDisplayFlag
        {
            get { return this.mySTKDisplayFlag; }
            set { this.mySTKDisplayFlag = value; }
        }
        public bool STKDisplayResult
        {
            get { return this.mySTKDisplayResult; }
            set { this.mySTKDisplayResult = value; }
        }
        public string STKDisplayMessage
        {
            get { return this.mySTKDisplayMessage; }
            set { this.mySTKDisplayMessage = value; }
        }
        public bool SetOperatorInProcess
        {
            get
            {
                return this.mySetOperatorInProcess;
            }

            set
            {
                // The view is synchronized only when the value actually changes, so repeated
                // writes of the same value do not trigger a redraw.
                bool oldValue = this.mySetOperatorInProcess;
                this.mySetOperatorInProcess = value;

                if (this.myView != null && oldValue != this.mySetOperatorInProcess)
                {
                    this.myView.Synchronize();
                }
            }
        }

        public bool ForceMainView
        {
            get { return this.myForceMainView; }
            set { this.myForceMainView = value; }
        }

        /// <summary>
        /// Get the main root.
        /// </summary>
        /// <value>The main root.</value>
        public MainRoot Main
        {
            get { return this.myMain; }
        }

        public int WDisabled
        {
            get { return this.myCard.Hardware.Radio.LastWDisableRecv; }
        }

        /// <summary>
        /// Gets a value indicating whether the suppress modal dialog.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if [suppress modal dialog]; otherwise, <see langword="false"/>.
        /// </value>
        public bool SuppressModalDialog
        {
            get { return this.mySuppressModalDialog; }
            set { this.mySuppressModalDialog = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the wrong pin popup is displayed.
        /// </summary>
        /// <value>
        /// <see langword="true"/>, if wrong pin popup is displayed; otherwise, <see langword="false"/>.
        /// </value>
        public bool WrongPinPopupDisplayed
        {
            get { return this.myWrongPinPopupDisplayed; }
            set { this.myWrongPinPopupDisplayed = value; }
        }
        /// <summary>
        /// Gets a value indicating whether [show performance meter].
        /// </summary>
        /// <value>
        /// <see langword="true"/> if [show performance meter]; otherwise, <see langword="false"/>.
        /// </value>
        public bool ShowPerformanceMeter
        {
            get
            {
                return this.myCore.ApplicationSettings.PerformanceMeter;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show incoming call list].
        /// </summary>
        /// <value>
        /// <see langword="true"/> if [show incoming call list]; otherwise, <see langword="false"/>.
        /// </value>
        public bool ShowIncomingCallList
        {
            get
            {
                // The incoming call list is shown only for the PC300 and MD300 models, matched by
                // exact model string.
                return (this.myCore.CardCore.Hardware.Information.Model == "PC300" || this.myCore.CardCore.Hardware.Information.Model == "MD300");
            }
        }

        /// <summary>
        /// Gets the sound file played for a new message.
        /// </summary>
        /// <value>The new message sound file.</value>
        public string MessageSoundFile
        {
            get { return this.myCore.NewMessageSound; }
        }

        /// <summary>
        /// Gets the active profile.
        /// </summary>
        /// <value>The active profile.</value>
        public string ActiveProfile
        {
            get
            {
                if (this.myCore.ConnectionProfileManager.ActiveProfile != null)
                {
                    return this.myCore.ConnectionProfileManager.ActiveProfile.Name;
                }

                return string.Empty;
            }
        }

        public bool PlayNotifySound
        {
            get { return this.myMain.PlayNotifySound; }
            set { this.myMain.PlayNotifySound = value; }
        }
        /// <summary>
        /// Gets a value indicating new voicemail received.
        /// </summary>
        /// <value>
        /// <see langword="true"/> when there is a new voice mail
        /// otherwise <see langword="false"/>.
        /// </value>
        public bool NewVoicemail
        {
            get
            {
                // Message and voicemail indicators are suppressed while no card is inserted.
                return this.myCore.CardCore.Startup.Inserted.IsInserted && this.myMain.NewVoicemail;
            }
        }

        public bool blnRedraw
        {
            get { return this.myCore.blnRedraw; }
            set { this.myCore.blnRedraw = value; }
        }

        /// <summary>
        /// Gets a value indicating new message.
        /// </summary>
        /// <value>
        /// <see langword="true"/> when there is a new message
        /// otherwise <see langword="false"/>.
        /// </value>
        public bool NewMessage
        {
            get
            {
                return this.myCore.CardCore.Startup.Inserted.IsInserted && this.myCore.MessageCenter.HasUnopenedMessage;
            }
        }
        public void synchronizeview()
        {
            if (this.myView != null)
            {
                this.myView.Synchronize();
            }
        }

        /// <summary>
        /// Gets the GSM signal strength image index.
        /// </summary>
        /// <value>The GSM signal strength image index.</value>
        public SignalStrengthImageIdentifier SignalImageIndex
        {
            get { return this.myMain.SignalImageIndex; }
        }

        /// <summary>
        /// Gets the GSM radio state.
        /// <list type="table">
        /// <listheader>
        ///     <term>Value</term>
        ///     <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="RadioState.Normal"/></term>
        /// <description>Radio is connected to network and has signal</description>
        /// </item>
        /// <item>
        /// <term><see cref="RadioState.RadioOff"/></term>
        /// <description>Radio is off</description>
        /// </item>
        /// <item>
        /// <term><see cref="RadioState.LimitedService"/></term>
        /// <description>Radio is on and has no service</description>
        /// </item>
        /// <item>
        /// <term><see cref="RadioState.NoSignal"/></term>
        /// <description>Radio is on and there is no signal</description>
        /// </item>
        /// <item>
        /// <term><see cref="RadioState.SimLocked"/></term>
        /// <description>Radio is on, but PIN-code is required</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <value>The GSM radio state.</value>
        public RadioState GsmRadioState
        {
            get { return this.myMain.GsmRadioState; }
        }

        /// <summary>
        /// Gets a value indicating whether to show check box always.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if [show check box always]; otherwise, <see langword="false"/>.
        /// </value>
        public bool ShowCheckBoxAlways
        {
            get
            {
                // The always-enable box is shown while the radio is off, unless the user turned
                // the radio off.
                return this.GsmRadioState == RadioState.RadioOff
                       && !this.myMain.TurnedRadioOff;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [enable button ok].
        /// </summary>
        /// <value>
        /// <see langword="true"/> if [enable button ok]; otherwise, <see langword="false"/>.
        /// </value>
        public bool EnableButtonOk
        {
            get
            {
                // OK is enabled only while the SIM waits for a PIN, no unlock is already running,
                // and the typed PIN has at least the card's minimum length. myPin starts as the
                // empty string, so Length is safe before any input arrives.
                return this.GsmRadioState == RadioState.SimLocked
                       && !this.IsSimUnlocking
                       && !(this.myPin.Length < this.myMain.PinMinLength);
            }
        }

        /// <summary>
        /// Gets the current pin.
        /// </summary>
        /// <value>The current pin.</value>
        public string Pin
        {
            get { return this.myPin; }
        }

        /// <summary>
        /// Gets the pin code unlock type.
        /// </summary>
        /// <list type="table">
        /// <listheader>
        ///     <term>Value</term>
        ///     <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="LockType.PinOn"/></term>
        /// <description>Asks for password on start and then a PIN-code at startup.</description>
        /// </item>
        /// <item>
        /// <term><see cref="LockType.PinOff"/></term>
        /// <description>Asks for password on start</description>
        /// </item>
        /// <item>
        /// <term><see cref="LockType.Unlock"/></term>
        /// <description>No pin-code or password needed</description>
        /// </item>
        /// </list>
        /// <value>The sim lock.</value>
        public LockType SimLock
        {
            get { return this.myMain.SimLock; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="MainPresenter"/> is
        /// the Sim pin locked.
        /// <list type="bullet">
        /// <item>
        /// <description><see langword="true"/> if state sim locked.</description>
        /// </item>
        /// <item>
        /// <description><see langword="false"/> otherwise.</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <value><c>true</c> if this instance is sim pin locked; <c>false</c> otherwise.</value>
        public bool IsSimPinLocked
        {
            get { return this.myMain.IsSimPinLocked; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="MainPresenter"/> is
        /// the Sim puk locked.
        /// <list type="bullet">
        /// <item>
        /// <description><see langword="true"/> if state sim puk locked.</description>
        /// </item>
        /// <item>
        /// <description><see langword="false"/> otherwise.</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <value><c>true</c> if this instance is sim puk locked; <c>false</c> otherwise.</value>
        public bool IsSimPukLocked
        {
            get { return this.myMain.IsSimPukLocked; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="MainPresenter"/> is
        /// the Sim unlocking.
        /// <list type="bullet">
        /// <item>
        /// <description><see langword="true"/> if state sim unlocking.</description>
        /// </item>
        /// <item>
        /// <description><see langword="false"/> otherwise.</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <value><c>true</c> if this instance is sim unlocking; <c>false</c> otherwise.</value>
        public bool IsSimUnlocking
        {
            get { return this.myMain.IsSimUnlocking; }
        }

        /// <summary>
        /// Gets a value indicating whether the Card is communicating
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the card communicating; otherwise, <see langword="false"/>.
        /// </value>
        public bool CardCommunicating
        {
            get { return this.myMain.CardCommunicating; }
        }

        /// <summary>
        /// Gets the total seconds.
        /// </summary>
        /// <value>The total seconds.</value>
        public ulong TotalSeconds
        {
            get { return this.myMain.TotalSeconds; }
        }

        /// <summary>
        /// Gets the User settings .
        /// </summary>
        /// <value>The User settings object.</value>
        public UserSettings GetUserSettings
        {
            get { return this.myCore.UserSettings; }
        }

        /// <summary>
        /// Gets the RX bytes.
        /// </summary>
        /// <value>The RX bytes.</value>
        public ulong RxBytes
        {
            get { return this.myMain.RxBytes; }
        }

        /// <summary>
        /// Gets the RX formatted bytes.
        /// </summary>
        /// <value>The RX formatted bytes.</value>
        public string RxFormattedBytes
        {
            get { return this.myMain.RxFormattedBytes; }
        }

        /// <summary>
        /// Gets the RX rate.
        /// </summary>
        /// <value>The RX rate.</value>
        public ulong RxRate
        {
            get { return this.myMain.RxRate; }
        }

        /// <summary>
        /// Gets the RX formatted rate.
        /// </summary>
        /// <value>The RX formatted rate.</value>
        public string RxFormattedRate
        {
            get { return this.myMain.RxFormattedRate; }
        }

        /// <summary>
        /// Gets the TX rate.
        /// </summary>
        /// <value>The TX rate.</value>
        public ulong TxRate
        {
            get { return this.myMain.TxRate; }
        }

        /// <summary>
        /// Gets the TX formatted rate.
        /// </summary>
        /// <value>The TX formatted rate.</value>
        public string TxFormattedRate
        {
            get { return this.myMain.TxFormattedRate; }
        }

        /// <summary>
        /// Gets the TX bytes.
        /// </summary>
        /// <value>The TX bytes.</value>
        public ulong TxBytes
        {
            get { return this.myMain.TxBytes; }
        }

        /// <summary>
        /// Gets the TX formatted bytes.
        /// </summary>
        /// <value>The TX formatted bytes.</value>
        public string TxFormattedBytes
        {
            get { return this.myMain.TxFormattedBytes; }
        }

        /// <summary>
        /// Gets a value indicating whether the card is connected to internet.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the card is connected; otherwise, <see langword="false"/>.
        /// </value>
        public bool GsmConnected
        {
            get { return this.myMain.GsmConnected; }
        }

        /// <summary>
        /// Gets a value indicating whether the pc is connecting to internet.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if connecting; otherwise, <see langword="false"/>.
        /// </value>
        public bool IsConnecting
        {
            get { return this.myMain.IsConnecting; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the connection failed.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the connection failed; otherwise, <see langword="false"/>.
        /// </value>
        public bool ConnectionFailed
        {
            get { return this.myConnectionFailed; }
            set { this.myConnectionFailed = value; }
        }

        /// <summary>
        /// Gets or sets the SM cause when the connection failed.
        /// </summary>
        /// <value>
        /// The SM cause; otherwise, <see langword="null"/>.
        /// </value>
        public SMCauses ConnectionSMCause
        {
            get { return this.mySMCause; }
            set { this.mySMCause = value; }
        }

        /// <summary>
        /// Gets or sets the CMEE error code when the connection failed.
        /// </summary>
        /// <value>
        /// Error code if connection failed; otherwise, <see langword="null" />.
        /// </value>
        public CmeeErrorCodes ConnectionCMEError
        {
            get { return this.myConnectionCMEError; }
            set { this.myConnectionCMEError = value; }
        }

        /// <summary>
        /// Gets the connection state.
        /// <list type="table">
        /// <listheader>
        ///     <term>Value</term>
        ///     <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ConnectionState.Connected"/></term>
        /// <description>Connected</description>
        /// </item>
        /// <item>
        /// <term><see cref="ConnectionState.Connecting"/></term>
        /// <description>Connecting</description>
        /// </item>
        /// <item>
        /// <term><see cref="ConnectionState.Disconnected"/></term>
        /// <description>Disconnected</description>
        /// </item>
        /// <item>
        /// <term><see cref="ConnectionState.Disconnecting"/></term>
        /// <description>Disconnecting</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <value>The connection state.</value>
        public ConnectionState ConnectionState
        {
            get { return this.myMain.ConnectionState; }
        }

        /// <summary>
        /// Gets the GSM service type.
        /// <list type="table">
        /// <listheader>
        ///     <term>Value</term>
        ///     <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ServiceType.Normal"/></term>
        /// <description>Normal service</description>
        /// </item>
        /// <item>
        /// <term><see cref="ServiceType.Emergency"/></term>
        /// <description>Emergency calls only</description>
        /// </item>
        /// <item>
        /// <term><see cref="ServiceType.Limited"/></term>
        /// <description>Limited service</description>
        /// </item>
        /// <item>
        /// <term><see cref="ServiceType.None"/></term>
        /// <description>No service</description>
        /// </item>
        /// <item>
        /// <term><see cref="ServiceType.Unknown"/></term>
        /// <description>Unknown</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <value>The GSM service type.</value>
        public ServiceType GsmServiceType
        {
            get { return this.myMain.GsmServiceType; }
        }

        /// <summary>
        /// Gets a value indicating whether the GSM has service.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the gsm has service; otherwise, <see langword="false"/>.
        /// </value>
        public bool GsmHasService
        {
            get { return this.myMain.GsmHasService; }
        }

        /// <summary>
        /// Gets the GSM signal strength bars.
        /// <list type="table">
        /// <listheader>
        ///     <term>Value</term>
        ///     <description>Description</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="SignalStrength.Full"/></term>
        /// <description>Full strength</description>
        /// </item>
        /// <item>
        /// <term><see cref="SignalStrength.Good"/></term>
        /// <description>Good strength</description>
        /// </item>
        /// <item>
        /// <term><see cref="SignalStrength.Low"/></term>
        /// <description>Low strength</description>
        /// </item>
        /// <item>
        /// <term><see cref="SignalStrength.Marginal"/></term>
        /// <description>Marginal strength</description>
        /// </item>
        /// <item>
        /// <term><see cref="SignalStrength.None"/></term>
        /// <description>No signal strength</description>
        /// </item>
        /// </list>
        /// </summary>
        public SignalStrength GsmBars
        {
            get { return this.myMain.GsmBars; }
        }

        /// <summary>
        /// Gets the name of the GSM operator.
        /// </summary>
        /// <value>The name of the GSM operator.</value>
        public string GsmOperatorName
        {
            get { return this.myMain.GsmOperatorName; }
        }

        public bool ShowMenuRadioDisable
        {
            get { return this.myMain.ShowMenuRadioDisable; }
        }

        public bool ShowMenuRadioEnable
        {
            get { return this.myMain.ShowMenuRadioEnable; }
        }

        public bool ShowEnableRadioButton
        {
            get { return (this.myMain.GsmRadioState == RadioState.RadioOff); }
        }

        public ConnectButtonState GsmConnectButtonState
        {
            get { return this.myMain.GsmConnectButtonState; }
        }

        public bool SuppressSplashScreen
        {
            get { return this.myCore.ApplicationSettings.SuppressSplashScreen; }
        }


        public string ApplicationName
        {
            get { return this.myCore.ApplicationSettings.ApplicationName; }
        }

        public string ApplicationVersion
        {
            get { return this.myCore.ApplicationSettings.ApplicationVersion; }
        }

        public string CompanyName
        {
            get { return this.myCore.ApplicationSettings.CompanyName; }
        }

        public bool Closing
        {
            get { return this.closing; }
        }

        public bool AllowDebugMenu
        {
            get { return this.myCore.ApplicationSettings.AllowDebugMenu; }
        }

        public Boolean SimInboxIsFull
        {
            get
            {
                return (this.myCore.CardCore.Startup.Inserted.IsInserted && this.myCore.MessageCenter.IsSimInboxFull());
            }
        }

        /// <summary>
        /// Gets a value indicating whether the wmanager is autolaunched.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if [Autolaunched]; otherwise, <see langword="false"/>.
        /// </value>
        public bool Autolaunched
        {
            // Returns false only after the card has been connected with a real IP address for more
            // than five reads in a row and blnAutoLaunched has not been set. Reads 1 to 5 return
            // true while the counter climbs from 0 to 5, and the sixth read returns false. Any
            // disconnect, missing address or exception resets the count to 0 and returns true.
            get
            {
                try
                {
                    if (this.myCard.Connection.Status.IsConnected && !this.blnAutoLaunched)
                    {
                        // GetAdapters updates myIpAddress only when a matching adapter is found,
                        // so a stale address from an earlier call can remain.
                        GetAdapters();
                        // An empty or all-zero address means the adapter has no usable IP yet, so
                        // the counter starts over.
                        if ((this.myIpAddress.Trim() != "0.0.0.0") &&
                             (this.myIpAddress.Trim() != ""))
                        {
                            if (this.myAutoLaunchTimer > 4)
                            {
                                return this.blnAutoLaunched;
                            }

                            this.myAutoLaunchTimer = this.myAutoLaunchTimer + 1;
                            return true;
                        }
                        else
                        {
                            this.myAutoLaunchTimer = 0;
                            return true;
                        }
                    }
                    else
                    {
                        this.myAutoLaunchTimer = 0;
                        return true;
                    }
                }
                catch
                {
                    this.myAutoLaunchTimer = 0;
                    return true;
                }
            }
            set { this.blnAutoLaunched = value; }
        }

        public bool IsGPSDisplay
        {
            get
            {
                //verify model for GPS display; the Ericsson models with a GPS receiver are driven by
                //the card's *E2GPS commands
                if (this.myCard.Startup.Identity.Model == CardModel.F3507g ||
                     this.myCard.Startup.Identity.Model == CardModel.DellWireless5530 ||
                     this.myCard.Startup.Identity.Model == CardModel.MC85 ||
                     this.myCard.Startup.Identity.Model == CardModel.MC87 ||
                     this.myCard.Startup.Identity.Model == CardModel.MC7330G ||
                     this.myCard.Startup.Identity.Model == CardModel.MC8790G)
                {
                    return true;
                }

                return false;
            }
        }

        public ICardCore CardCore
        {
            get { return this.myCard; }
        }

        public PresenterCore PresenterCore
        {
            get { return this.myCore; }
        }
        #endregion

        internal MainPresenter(PresenterCore core, MainRoot main)
        {
            this.myCore = core;
            this.myCard = this.myCore.CardCore;
            this.myMain = main;
            this.mySettings = this.myCore.UserSettings;
            Log.Presenter("Main Constructor");
            this.myPin = string.Empty;
            this.myConnectionFailed = false;
            this.myIpAddress = string.Empty;
        }

        #region Implementation - IMainPresenter
        /// <summary>
        /// Handles a key press.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public bool PressKey(char key)
        {
            // Enter acts as the OK button only under the same conditions that enable OK. Otherwise
            // false lets the view handle the key.
            if (key == (char)Keys.Enter && this.EnableButtonOk)
            {
                Log.Presenter("Main KeyPress Enter PIN");
                // The PIN is cleared right after it is passed to the card, so a wrong PIN is not
                // kept for a second attempt.
                this.myCard.Hardware.Unlock(this.myPin);
                this.myPin = string.Empty;
                this.myView.Synchronize();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Pins the changed.
        /// </summary>
        /// <param name="pin">The pin.</param>
        public void PinChanged(string pin)
        {
            this.myPin = pin;
            this.myView.Synchronize();
        }

        /// <summary>
        /// A click on the OK button.
        /// </summary>
        public void ClickButtonOk()
        {
            Log.Presenter("ClickButtonOK");
            // Unlike PressKey, this does not check EnableButtonOk and relies on the view to
            // disable the button.
            this.myCard.Hardware.Unlock(this.myPin);
            this.myPin = string.Empty;
            this.myView.Synchronize();
        }

        /// <summary>
        /// A click on the VPN button.
        /// </summary>
        public Process ClickButtonVpn()
        {
            try
            {
                return Process.Start("iexplore.exe");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A click on the Launch Button 1.
        /// </summary>
        public Process ClickButtonLaunchBtn1()
        {
            string progToStart;
            string args;
            string strMessage;
            string strCaption;

            try
            {
                // The special values "<Default EMail Client>" and "<Default Web Browser>" are
                // replaced by the executable registered for mailto or http. Any failure, including
                // a missing registry key, shows the invalid-argument message for button 1.
                progToStart = this.myCore.UserSettings.ExecutableBtn1.Trim();
                if (progToStart == "<Default EMail Client>")
                { progToStart = this.GetDefaultEMailClient(); }
                else if (progToStart == "<Default Web Browser>")
                { progToStart = this.GetDefaultWebBrowser(); }
                args = this.myCore.UserSettings.ArgsBtn1.Trim();
                // Arguments are passed only when set, because an empty string otherwise goes to
                // Process.Start(file, args).
                if (args == string.Empty)
                {
                    return Process.Start(progToStart);
                }
                else
                {
                    return Process.Start(progToStart, args);
                }
            }
            catch
            {
                strMessage = Messages.Main_Error_InvalidArgumentForLaunchButton + "1";
                strCaption = MiscStrings.ApplicationName;
                MessageDisplay.ShowStatusMessage(strMessage, strCaption, MessageDisplay.Severity.Failed);

                return null;
            }
        }

        /// <summary>
        /// A click on the Launch Button 2.
        /// </summary>
        public Process ClickButtonLaunchBtn2()
        {

            string progToStart;
            string args;
            string strMessage;
            string strCaption;

            try
            {
                progToStart = this.myCore.UserSettings.ExecutableBtn2.Trim();
                if (progToStart == "<Default EMail Client>")
                { progToStart = this.GetDefaultEMailClient(); }
                else if (progToStart == "<Default Web Browser>")
                { progToStart = this.GetDefaultWebBrowser(); }
                args = this.myCore.UserSettings.ArgsBtn2.Trim();
                if (args == string.Empty)
                {
                    return Process.Start(progToStart);
                }
                else
                {
                    return Process.Start(progToStart, args);
                }
            }
            catch
            {

                strMessage = Messages.Main_Error_InvalidArgumentForLaunchButton + "2";
                strCaption = MiscStrings.ApplicationName;
                MessageDisplay.ShowStatusMessage(strMessage, strCaption, MessageDisplay.Severity.Failed);

                return null;
            }
        }

        /// <summary>
        /// A click on the Launch Button 3.
        /// </summary>
        public Process ClickButtonLaunchBtn3()
        {

            string progToStart;
            string args;
            string strMessage;
            string strCaption;

            try
            {
                progToStart = this.myCore.UserSettings.ExecutableBtn3.Trim();
                if (progToStart == "<Default EMail Client>")
                { progToStart = this.GetDefaultEMailClient(); }
                else if (progToStart == "<Default Web Browser>")
                { progToStart = this.GetDefaultWebBrowser(); }
                args = this.myCore.UserSettings.ArgsBtn3.Trim();
                if (args == string.Empty)
                {
                    return Process.Start(progToStart);
                }
                else
                {
                    return Process.Start(progToStart, args);
                }
            }
            catch
            {

                strMessage = Messages.Main_Error_InvalidArgumentForLaunchButton + "3";
                strCaption = MiscStrings.ApplicationName;
                MessageDisplay.ShowStatusMessage(strMessage, strCaption, MessageDisplay.Severity.Failed);

                return null;
            }
        }

        /// <summary>
        /// A click on the Main Help Menu (System Information).
        /// </summary>
        public Process ClickMenuHelpSystemInformation()
        {
            try
            {
                return Process.Start("msinfo32.exe");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Displays the HTML Help Page.
        /// </summary>
        public object ClickMenuHelp(object sender, string HelpPage)
        {
            this.myCore.DisplyHelp(sender, HelpPage);
            return null;
        }

        public object ClickMenuHelpForThisWindow()
        {
            return null;
        }

        /// <summary>
        /// A click on the close button.
        /// </summary>
        public void ClickButtonClose()
        {
            // With exit confirmation on and no view, the click is ignored and the application is
            // not closed.
            if (this.myCore.UserSettings.ConfirmExit)
            {
                if (null != this.myView && this.myView.ConfirmExitRequest())
                {
                    this.myMain.ClickButtonClose();
                }
            }
            else
            {
                this.myMain.ClickButtonClose();
            }
        }

        /// <summary>
        /// A click on the TrayClose menu item.
        /// </summary>
        public void ClickButtonTrayClose()
        {
            this.myMain.ClickButtonClose();
        }

        /// <summary>
        /// A click on the Minimize button.
        /// </summary>
        public void ClickButtonMinimize()
        {
            this.myMain.ClickButtonMinimize();
        }

        /// <summary>
        /// A click on the Terminal Menu item.
        /// </summary>
        public ITerminalView ClickMenuDebugTerminal()
        {
            return this.myCore.StartTerminalPresenter();
        }

        /// <summary>
        /// A click on the Debug->Log menu item.
        /// </summary>
        public ILogView ClickMenuDebugLog()
        {
            return this.myCore.StartLogPresenter();
        }

        /// <summary>
        /// A click on the Debug->IOCTL menu item.
        /// </summary>
        public IIoctlView ClickMenuDebugIoctl()
        {
            return this.myCore.StartIoctlPresenter();
        }

        /// <summary>
        /// A click on the View->Performance menu item.
        /// </summary>
        public IPerformanceView ClickMenuViewPerformance()
        {
            return this.myCore.StartPerformancePresenter();
        }

        /// <summary>
        /// A click on the Phonebook button.
        /// </summary>
        public IPhonebookView ClickButtonPhonebook()
        {
            return this.myCore.StartPhonebookPresenter();
        }

        /// <summary>
        /// A click on the phonebook menuitem.
        /// </summary>
        public IPhonebookView ClickMenuViewPhonebook()
        {
            return this.myCore.StartPhonebookPresenter();
        }

        /// <summary>
        /// A click on the About menu item.
        /// </summary>
        public IAboutView ClickMenuHelpAbout()
        {
            return this.myCore.StartAboutPresenter();
        }

        /// <summary>
        /// A click on the Diagnostics menu item.
        /// </summary>
        public IDiagnosticsView ClickMenuHelpDiagnostics()
        {
            return this.myCore.StartDiagnosticsPresenter();
        }

        /// <summary>
        /// A click on the Settings menu item.
        /// </summary>
        public ISettingsView ClickMenuViewSettings()
        {
            return this.myCore.StartSettingsPresenter();
        }

        /// <summary>
        /// A click on the Settings button.
        /// </summary>
        public ISettingsView ClickButtonSettings()
        {
            return this.myCore.StartSettingsPresenter();
        }
        /// <summary>
        /// A click on the Feedback menu item.
        /// </summary>
        public Process ClickMenuHelpFeedback()
        {
            try
            {
                return Process.Start("iexplore.exe", "http://feedbackportal.example/Lists/Wireless%20Manager%2050%20Instant%20Feedback/NewForm.aspx?Source=http%3A%2F%2Ffeedbackportal.example%2FLists%2FWireless%2520Manager%252050%2520Instant%2520Feedback%2Foverview%2Easpx");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A click on the Firmware Updates menu item.
        /// </summary>
        public Process ClickMenuHelpFirmwareUpdates()
        {
            try
            {
                return Process.Start("iexplore.exe", "http://www.devicevendor.example/support");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A click on the manger Updates menu item.
        /// </summary>
        public Process ClickMenuHelpManagerUpdates()
        {
            try
            {
                return Process.Start("iexplore.exe", "http://www.devicevendor.example/support");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A click on the Messages menu item.
        /// </summary>
        public IMessagesView ClickMenuViewMessages()
        {
            return this.myCore.StartMessagesPresenter();
        }

        /// <summary>
        /// a click on the messagebutton.
        /// </summary>
        /// <returns>returns the Messagesview</returns>
        public IMessagesView ClickButtonMessages()
        {
            return this.myCore.StartMessagesPresenter();
        }

        /// <summary>
        /// A click on the Usage Summary menu item.
        /// </summary>
        public IUsageView ClickMenuViewUsageSummary()
        {
            return this.myCore.StartUsagePresenter();
        }

        /// <summary>
        /// A click on the Information menu item.
        /// </summary>
        public IInformationView ClickMenuViewInformation()
        {
            IInformationView view = this.myCore.StartInformationPresenter();

            return view;
        }

        /// <summary>
        /// A click on the GPS menu item.
        /// </summary>
        public IGPSMainView ClickMenuGPS()
        {
            IGPSMainView view = this.myCore.StartGPSPresenter();

            return view;
        }

        /// <summary>
        /// A click on the view incoming call log menu item.
        /// </summary>
        public void ClickMenuViewIncomingCallLog()
        {
            // The call list presenter is created on first use, and the call is then made on the
            // new instance.
            if (this.myCore.CallListPresenter != null)
            {
                this.myCore.CallListPresenter.ClickViewIncomingCallLog();
            }
            else
            {
                this.myCore.StartCallListPresenter();
                this.myCore.CallListPresenter.ClickViewIncomingCallLog();
            }
        }

        /// <summary>
        /// A click on the Connect button.
        /// </summary>
        public void ClickButtonConnect()
        {
            this.myMain.ConnectDisconnect();
        }

        /// <summary>
        /// A click on the aways enable radio check box.
        /// </summary>
        /// <param name="always">if set to <see langword="true"/> [always].</param>
        public void ClickCheckBoxAlwaysEnableRadio(bool always)
        {
            // The setting is saved before the card command is sent, so the choice is kept even if
            // the command fails.
            this.myCore.UserSettings.EnableRadio = always;

            if (always)
            {
                this.myCore.CardCore.Hardware.SetFunctionFull();
            }
            else
            {
                this.myCore.CardCore.Hardware.SetFuncMinimal();
            }
        }

        /// <summary>
        /// A click on the Enable radio button.
        /// </summary>
        public void ClickButtonEnableRadio()
        {
            Log.Presenter("Main ClickButtonEnableRadio");
            this.myMain.EnableDisableRadio();
        }

        /// <summary>
        /// A click on the mini view button.
        /// </summary>
        /// <returns>The new view.</returns>
        public IMainView ClickButtonMiniView(int pixelX, int pixelY)
        {
            Log.Presenter("Main ClickButtonMiniView");
            // The old view is stopped before the mode flag and the view are switched. The new view
            // is then placed at the given pixel position and synchronized once before it is
            // returned to the caller.
            this.myView.Stop();

            this.myMain.IsMiniView = true;
            this.myView = this.myCore.ViewCore.MiniView(this);
            this.myView.Restart(pixelX, pixelY);
            this.myView.Synchronize();

            return this.myView;
        }

        /// <summary>
        /// A click on the main view button.
        /// </summary>
        /// <returns>The new view.</returns>
        public IMainView ClickButtonMainView(int pixelX, int pixelY)
        {
            Log.Presenter("Main ClickButtonMainView");
            this.myView.Stop();

            this.myMain.IsMiniView = false;
            this.myView = this.myCore.ViewCore.MainView(this);
            this.myView.Restart(pixelX, pixelY);
            this.myView.Synchronize();

            return this.myView;
        }

        /// <summary>
        /// Save  the Log File.
        /// </summary>
        public void ClickMenuDebugSaveLog(string fileName)
        {
            Log.Presenter("Main ClickMenuDebugSaveLog");
            this.myCard.SaveLogFile(fileName);
        }

        /// <summary>
        /// Gets the default web browser.
        /// </summary>
        /// <returns></returns>
        public string GetDefaultWebBrowser()
        {
            // The registered open command is split on double quotes, and the first piece
            // containing ".exe" is cut just after that extension, so any arguments are dropped.
            // For example, the command "C:\x\b.exe" -url "%1" gives C:\x\b.exe. If no piece
            // contains ".exe", an empty string is returned.
            RegistryKey subkey = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command");
            string strKey = subkey.GetValue("").ToString();
            char[] splitter = { '"' };
            string[] strPath = strKey.Split(splitter);

            for (int pos = 0; pos < strPath.Length; pos++)
            {
                if (strPath[pos].ToLower().Contains(".exe"))
                {
                    string fullPath = strPath[pos].Substring(0, strPath[pos].ToLower().IndexOf(".exe") + 4);
                    return fullPath;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the default mail client.
        /// </summary>
        /// <returns></returns>
        public string GetDefaultEMailClient()
        {
            // The same quote-split parsing as for the web browser, but the mailto handler is read
            // from the machine-wide classes key.
            RegistryKey subkey = Registry.LocalMachine.OpenSubKey("software\\classes\\mailto\\shell\\open\\command");
            string strKey = subkey.GetValue("").ToString();
            char[] splitter = { '"' };
            string[] strPath = strKey.Split(splitter);

            for (int pos = 0; pos < strPath.Length; pos++)
            {
                if (strPath[pos].ToLower().Contains(".exe"))
                {
                    string fullPath = strPath[pos].Substring(0, strPath[pos].ToLower().IndexOf(".exe") + 4);
                    return fullPath;
                }
            }
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Starts the latest view.
        /// </summary>
        public void Start()
        {
            this.mySuppressModalDialog = false;
            this.myMain.MainViewHidden = false;
            // Event subscriptions and the radio startup action run only the first time a view is
            // created. Later calls only restore the existing window, so handlers are never
            // subscribed twice.
            if (null == this.myView)
            {
                // create view                
                this.myView = this.myCore.ViewCore.MainView(this);

                // Handlers are attached before the view starts, and OnMainEvent is then called
                // directly once so the first paint reflects the current state, not a default one.
                this.myMain.MainEventHandler += this.OnMainEvent;
                this.myCard.Connection.Status.Subscribe(this.OnConnectionEvent);
                this.myCard.Connection.Diagnostic.Subscribe(this.OnConnectionErrorDiagnostic);
                this.myCard.STK.STKDisplay.Subscribe(this.OnSTKDisplayMessage);
                this.myView.Start();
                this.OnMainEvent(null, null);

                // check if we shall enable radio on startup.
                if (this.myCore.UserSettings.RadioStartup == (int)RadioStartup.EnableRadio
                     && this.myCard.Hardware.Radio.LastWDisableRecv == 0)
                {
                    // The radio access technology passed in is chosen from user settings according
                    // to the technology of the inserted SIM.
                    this.myCore.CardCore.Hardware.EnableGsmRadio(this.myCore.UserSettings.GetRAT(this.myCard.Subscriber.Sim.SimTechnology));
                }
                else if (this.myCore.UserSettings.RadioStartup == (int)RadioStartup.DisableRadio
                     && !this.myCore.UserSettings.EnableRadio)
                {
                    // Always disable if that is set in user settings. This happens if radio
                    // starup is "Disable radio" and the Enable radio check box is unchecked.
                    this.myCore.CardCore.Hardware.DisableGsmRadio();
                }
            }
            else
            {
                this.myView.Normalize();
            }
        }


        /// <summary>
        /// Confirms the STK display message.
        /// </summary>
        public void SendSTKDisplayOK()
        {
            this.myCard.STK.SendSTKDisplayResponse(true);
        }

        /// <summary>
        /// STK message Cancel.
        /// </summary>
        public void SendSTKDisplayCancel()
        {
            this.myCard.STK.SendSTKDisplayResponse(false);
        }

        /// <summary>
        /// Called when the STK Display Message Is displayed.
        /// </summary>
        private void OnSTKDisplayMessage(object sender, EventArgs e)
        {
            // A new toolkit prompt sets the flag, resets the result to false, and copies the text
            // before the view is refreshed, so the view reads a complete prompt.
            this.mySTKDisplayFlag = true;
            this.mySTKDisplayResult = false;
            this.mySTKDisplayMessage = this.myCard.STK.STKDisplay.DisplayText;
            this.synchronizeview();
        }

        /// <summary>
        /// Stops the latest view.
        /// </summary>
        internal void Stop()
        {
            // myView is cleared before the old view is stopped. Handlers such as OnMainEvent and
            // synchronizeview that run during shutdown then see null and skip the view.
            Log.Presenter("MainPresenter Stop");
            // closing is never reset, so a stopped presenter stays in the closing state.
            this.closing = true;
            IMainView v = this.myView;
            this.myView = null;
            if (null != v)
            {
                v.Stop();
                v.Exit();
            }
        }

        /// <summary>
        /// Hide the main view.
        /// </summary>
        internal void Hide()
        {
            this.myMain.MainViewHidden = true;
            if (null != this.myView)
            {
                this.myView.Hide();
            }
        }

        /// <summary>
        /// Minimize the view.
        /// </summary>
        internal void Minimize()
        {
            if (null != this.myView)
            {
                this.myView.Minimize();
            }
        }

        internal void PopupWrongPin()
        {
            this.WrongPinPopupDisplayed = true;
            // The flag is set even when the popup is suppressed or no view exists, so the view can
            // still tell that a wrong PIN was reported.
            if (null != this.myView && !this.SuppressModalDialog)
            {
                this.myView.PopupWrongPin();
            }
        }

        public void WDisableWarningClosed()
        {
            this.myCard.Hardware.Radio.WDisableWarningShowing = false;
        }

        /// <summary>
        /// Handles a event form Main.
        /// </summary>
        private void OnMainEvent(object sender, EventArgs ea)
        {
            // myViewCount counts synchronizations in progress. It is always decremented after
            // Synchronize returns, unless Synchronize throws.
            if (null != this.myView)
            {
                ++this.myViewCount;
                this.myView.Synchronize();
                --this.myViewCount;
            }
        }

        /// <summary>
        /// Handles a event from the connection.
        /// </summary>
        public void OnConnectionEvent(object sender, EventArgs ea)
        {
            // Each connection event first clears the failure flag. A failure is reported only for
            // a failed connect (CmeError reason), or for a terminated connection that ends as Disconnected while
            // the card is still inserted.
            Utilities.CultureOverride();

            this.myConnectionFailed = false;
            if ((this.myCard.Connection.Status.Reason == ConnectionReason.CmeError)
                || (this.myMain.ConnectionTerminatedFlag && this.myCard.Connection.Status.State == ConnectionState.Disconnected && this.myCard.Startup.Inserted.IsInserted))
            {
                // Resetting the CME code to -1 and clearing ConnectionTerminatedFlag makes the
                // terminated case fire only once, for the first Disconnected event after
                // termination.
                if (this.myMain.ConnectionTerminatedFlag && this.myCard.Connection.Status.State == ConnectionState.Disconnected)
                {
                    this.myCard.Connection.Status.CmeeErrorCode = -1;
                    this.myMain.ConnectionTerminatedFlag = false;
                }

                // Only the RAS error path refreshes the view here. The CME path sets the flag and
                // relies on a later synchronization, for example one from the diagnostic event.
                if (this.myCard.Connection.Status.IsRasError)
                {
                    Log.Error("RAS Error " + this.myCard.Connection.Status.RasErrorCode);
                    this.myConnectionFailed = true;
                    this.synchronizeview();
                }
                else
                {
                    // there was a error with the 3G connection.
                    Log.Error("CME Error " + this.myCard.Connection.Status.CmeeErrorCode);
                    this.myConnectionFailed = true;
                }
            }
        }


        /// <summary>
        /// Handles a diagnostic event from the connection.
        /// </summary>
        public void OnConnectionErrorDiagnostic(object sender, EventArgs ea)
        {
            Utilities.CultureOverride();

            // The SM cause and CME error are cached so the view can read them after the diagnostic
            // object changes.
            this.mySMCause = this.myCard.Connection.Diagnostic.SMCause;
            this.myConnectionCMEError = this.myCard.Connection.Diagnostic.CMEError;
            this.synchronizeview();

        }


        /// <summary>
        /// Calls the Win32 API GetAdapters Info
        /// For getting a list of valid adapter Info
        /// </summary>
        private void GetAdapters()
        {
            // Reads the IP address of the card's adapter from the Win32 GetAdaptersInfo list into
            // myIpAddress. Errors are swallowed, and the address is then left as it was.
            IntPtr pAdapterInfo;
            Int64 ulOutBufLen;

            // The first attempt uses a buffer the size of a single adapter record. When more room
            // is needed, the call returns ERROR_BUFFER_OVERFLOW (111) and writes the required size
            // into ulOutBufLen.
            ulOutBufLen = System.Runtime.InteropServices.Marshal.SizeOf(
                               typeof(IP_ADAPTER_INFO));

            pAdapterInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                                new System.IntPtr(ulOutBufLen));

            try
            {
                int i;
                int retval;

                retval = GetAdaptersInfo(pAdapterInfo, ref ulOutBufLen);
                if (retval == ERROR_BUFFER_OVERFLOW)
                {
                    /* need more memory */
                    pAdapterInfo = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(
                                       pAdapterInfo,
                                       new System.IntPtr(ulOutBufLen));

                    retval = GetAdaptersInfo(pAdapterInfo, ref ulOutBufLen);
                }

                // Zero is success. Any other result frees the buffer and throws, and the catch
                // below then frees pAdapterInfo again.
                if (retval == 0)
                {
                    IntPtr ptr;
                    ptr = pAdapterInfo;

                    /* loop through each entry, must call marshal at the very end. */
                    do
                    {
                        string strType = string.Empty;
                        IP_ADAPTER_INFO info = new IP_ADAPTER_INFO();


                        // The record is copied into managed memory so that Next can be read after
                        // it. The buffer must stay allocated until the walk ends, and it is freed
                        // only after the loop.
                        info = (IP_ADAPTER_INFO)System.Runtime.InteropServices.Marshal.PtrToStructure(
                                                                     ptr,
                                                                     typeof(IP_ADAPTER_INFO));


                        // An adapter matches when its description contains both the branding and
                        // the model text of a known RAS device entry. If several adapters match,
                        // the last one in the list sets the address.
                        for (i = 0; i < RasDevice.AdapterInfoList.Count; i++)
                        {
                            string Description = info.AdapterDescription.ToString();
                            Log.Presenter("Main Presemter: Adapter=" + Description);

                            if (Description.Contains(RasDevice.AdapterInfoList[i].branding) && Description.Contains(RasDevice.AdapterInfoList[i].brandModel))
                            {
                                this.myIpAddress = info.IpAddressList.IpAddress.Address.ToString();
                                break;
                            }
                        }

                        // Next is a native pointer into the same buffer, and a zero pointer ends
                        // the list.
                        ptr = info.Next;

                    } while (ptr != System.IntPtr.Zero);

                    System.Runtime.InteropServices.Marshal.FreeHGlobal(pAdapterInfo);
                    pAdapterInfo = System.IntPtr.Zero;
                }
                else
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(pAdapterInfo);
                    pAdapterInfo = System.IntPtr.Zero;

                    throw new InvalidOperationException(
                                  "GetAdaptersInfo failed: " + retval);
                }
            }
            catch
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pAdapterInfo);
            }
        }

        /// <summary>
        ///   <para>To Get Sim Inbox UnRead message count</para>
        /// </summary>
        public int GetSimInboxUnreadSimMessageCount()
        {
            return (this.myCore.MessageCenter.GetSimInboxUnreadSimMessageCount());

        }

        /// <summary>
        /// Gets the GSM operator name split.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public string GsmOperatorNameSplit(string source)
        {
            // Inserts display breaks into a long operator name so that each row holds about 12
            // characters. Names shorter than 14 characters come back unchanged. For example,
            // "TelecomItaliaMobile" (19 characters) has break candidates at 6 and 12. Only 6 is
            // used, because once a space has been inserted the remaining length (19 - 7 = 12) is
            // no longer above 12. The result is "Telecom ItaliaMobile".
            int cntr, totalcntr;
            int MaxDisplayPerRow = 12;
            int temp;
            int remainingLength = source.Length;

            List<int> spaceLoc = new List<int>();
            List<int> actualspaceLoc = new List<int>();
            if (source.Length < 14)
            {
                return source;
            }
            // Break candidates are indexes after which a break may go: a hyphen between two
            // non-space characters, a lower-to-upper case change, a digit/non-digit boundary in
            // either direction, or an existing space. The first and last characters are never
            // candidates, so the cntr - 1 and cntr + 1 lookups stay in range.
            for (cntr = 1; cntr < source.Length - 1; cntr++)
            {
                if (source[cntr] == '-' && source[cntr - 1] != ' ' && source[cntr + 1] != ' ')
                {
                    spaceLoc.Add(cntr);
                }
                else if (Char.IsLower(source[cntr]) && Char.IsUpper(source[cntr + 1]))
                {
                    spaceLoc.Add(cntr);
                }
                else if (Char.IsNumber(source[cntr]) && !Char.IsNumber(source[cntr + 1]))
                {
                    spaceLoc.Add(cntr);
                }
                else if (Char.IsNumber(source[cntr + 1]) && !Char.IsNumber(source[cntr]))
                {
                    spaceLoc.Add(cntr);
                }
                else if (source[cntr] == ' ')
                {
                    spaceLoc.Add(cntr);
                }
            }
            // With no candidate, or with the first one past the row width, no break can keep the
            // first row within 12 characters, so the name is shown as it is.
            if (spaceLoc.Count == 0 || spaceLoc[0] > MaxDisplayPerRow)
            {
                return source;
            }

            // temp keeps the last candidate that still fits in the current row. When a candidate
            // crosses the row limit, temp is recorded as a break and the limit moves on by another
            // 12 characters.
            temp = 1;
            for (cntr = 0; cntr < spaceLoc.Count; cntr++)           //add a space every 12 characters
            {
                if (spaceLoc[cntr] < MaxDisplayPerRow)
                {
                    temp = spaceLoc[cntr];
                }
                else
                {
                    actualspaceLoc.Add(temp);
                    temp = spaceLoc[cntr];
                    MaxDisplayPerRow += 12;
                }

            }
            // The last candidate seen is always recorded, even if it lies inside the final row.
            actualspaceLoc.Add(temp);

            StringBuilder operatorName = new StringBuilder();
            totalcntr = 0;

            for (cntr = 0; cntr < source.Length; cntr++)
            {
                operatorName.Append(source[cntr]);
                // An extra space is added only at a recorded break that is not already a space,
                // and only while more than 12 characters remain. If a recorded break is already a
                // space, totalcntr does not advance, so every later break is skipped too. For
                // example, "Orange Telecom Group" comes back unchanged.
                if (totalcntr < actualspaceLoc.Count && cntr == actualspaceLoc[totalcntr] && source[cntr] != ' ' && remainingLength > 12)
                {
                    operatorName.Append(' ');
                    totalcntr++;
                    // remainingLength drops by cntr + 1, counted from the start of the string
                    // rather than from the previous break.
                    remainingLength -= (cntr + 1);
                }
            }

            return operatorName.ToString();
        }

        internal IMainView View
        {
            get { return this.myView; }
        }
    }
}
