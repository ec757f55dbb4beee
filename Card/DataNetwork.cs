using System;
using System.Collections;
using System.Collections.Generic;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Network registration, from the +CREG stat values.
    /// </summary>
    public enum RegistrationType
    {
        None = 0,
        Home,
        Searching,
        Denied,
        Unknown,
        Roaming
    }

    /// <summary>
    /// Result of a call forwarding set or query for one forwarding type. None until a request
    /// returned.
    /// </summary>
    public enum DivertCallResults
    {
        None = 0,
        EnableSuccess,
        DisableSuccess,
        EnableDisableFailure,
        RetrieveSuccess,
        RetrieveFailure,
        NotActive,
        NetworkBusy
    }

    /// <summary>
    /// Call forwarding reason queried with AT+CCFC=&lt;reason&gt;,2.
    /// </summary>
    public enum GetCallForwardType
    {
        None = 0,
        Unconditional,
        MobileBusy,
        NoReply,
        NotReachable
    }

    /// <summary>
    /// Steps of reading and writing the preferred network list. The Presenter moves the state
    /// into the Read and Apply steps; the preferred network agent moves it into the Done steps,
    /// AgentReadError or NotSupported and notifies.
    /// </summary>
    public enum PrefNetState
    {
        Initial = 0,
        ReadCOPN,
        DoneReadCOPN,
        ReadPrefNet,
        DoneReadPrefNet,
        ApplyPrefNet,
        DoneWritePrefNet,
        AgentReadError,
        NotSupported,
        Ready
    }

    /// <summary>
    /// Registration, operator, radio technology and call forwarding state.
    /// </summary>
    public sealed class ServiceData
        : DataAbstractBase
    {
        private RegistrationType myRegistration;
        private ServiceType myServiceType;
        private string myLongOperatorName;
        private string myShortOperatorName;
        private string myPlmn;
        private string myCellId;
        private string myLocationAreaCode;
        private string myStatusMessage;
        private ATCmdResult myLatestATCmdResult;
        private int myErrorCode;
        private bool myDivertCall;
        private ArrayList myOperatorList;

        /// <summary>Raised with the DivertCall flag when a call forwarding request completes.</summary>
        public DataObject objDivertCall;
        /// <summary>Raised while call forwarding requests return, with StatusMessage updated.</summary>
        public DataObject objDivertCallMessage;
        /// <summary>Raised with OperatorList when an operator scan or selection completes.</summary>
        public DataObject subOperatorList;

        /// <summary>+CREG stat last received unsolicited; -1 until the first report.</summary>
        public int unsolCREGvalue;
        public bool blnManualOperator;
        public bool reEnableRequired;
        public bool setOperatorFinished;

        public string CallForwardNumberVoiceAlways;
        public string CallForwardNumberVoiceMobileBusy;
        public string CallForwardNumberVoiceNoReply;
        public string CallForwardNumberVoiceNotReachable;
        public string CallForwardNumberFaxAlways;
        public string CallForwardNumberDataAlways;

        public DivertCallResults CallForwardResultVoiceAlways;
        public DivertCallResults CallForwardResultVoiceMobileBusy;
        public DivertCallResults CallForwardResultVoiceNoReply;
        public DivertCallResults CallForwardResultVoiceNotReachable;
        public DivertCallResults CallForwardResultFaxAlways;
        public DivertCallResults CallForwardResultDataAlways;

        public bool HasVoiceAlwaysCallForwardingNumberSetRoutineReturned;
        public bool HasVoiceMobileBusyCallForwardingNumberSetRoutineReturned;
        public bool HasVoiceNoReplyCallForwardingNumberSetRoutineReturned;
        public bool HasVoiceNotReachableCallForwardingNumberSetRoutineReturned;
        public bool HasFaxAlwaysCallForwardingNumberSetRoutineReturned;
        public bool HasDataSyncAlwaysCallForwardingNumberSetRoutineReturned;
        public bool HasDataAsyncAlwaysCallForwardingNumberSetRoutineReturned;

        public bool HasUnconditionalCallForwardingRetrieveRoutineReturned;
        public bool HasMobileBusyCallForwardingRetrieveRoutineReturned;
        public bool HasNoReplyCallForwardingRetrieveRoutineReturned;
        public bool HasNotReachableCallForwardingRetrieveRoutineReturned;

        public RegistrationType Registration
        {
            get { return myRegistration; }
            internal set { myRegistration = value; }
        }

        public ServiceType ServiceType
        {
            get { return myServiceType; }
            internal set { myServiceType = value; }
        }

        public string LongOperatorName
        {
            get { return myLongOperatorName; }
            internal set { myLongOperatorName = value; }
        }

        public string ShortOperatorName
        {
            get { return myShortOperatorName; }
            internal set { myShortOperatorName = value; }
        }

        /// <summary>Numeric operator code (MCC and MNC) of the registered network.</summary>
        public string Plmn
        {
            get { return myPlmn; }
            internal set { myPlmn = value; }
        }

        public string CellId
        {
            get { return myCellId; }
            internal set { myCellId = value; }
        }

        public string LocationAreaCode
        {
            get { return myLocationAreaCode; }
            internal set { myLocationAreaCode = value; }
        }

        /// <summary>Progress text of the call forwarding requests.</summary>
        public string StatusMessage
        {
            get { return myStatusMessage; }
            internal set { myStatusMessage = value; }
        }

        public ATCmdResult LatestATCmdResult
        {
            get { return myLatestATCmdResult; }
            set { myLatestATCmdResult = value; }
        }

        public int ErrorCode
        {
            get { return myErrorCode; }
            set { myErrorCode = value; }
        }

        /// <summary>True when the last call forwarding set request succeeded.</summary>
        public bool DivertCall
        {
            get { return myDivertCall; }
            set { myDivertCall = value; }
        }

        /// <summary>Operators found by the last AT+COPS=? scan.</summary>
        public ArrayList OperatorList
        {
            get { return myOperatorList; }
        }

        /// <summary>Registered in the home network or roaming.</summary>
        public bool IsRegistered
        {
            get
            {
                return myRegistration == RegistrationType.Home
                    || myRegistration == RegistrationType.Roaming;
            }
        }

        /// <summary>Registered, with a known radio technology.</summary>
        public bool HasService
        {
            get { return IsRegistered && myServiceType != ServiceType.None; }
        }

        public ServiceData()
        {
            objDivertCall = new DataObject();
            objDivertCallMessage = new DataObject();
            subOperatorList = new DataObject();
            myOperatorList = new ArrayList();
            CallForwardNumberVoiceAlways = string.Empty;
            CallForwardNumberVoiceMobileBusy = string.Empty;
            CallForwardNumberVoiceNoReply = string.Empty;
            CallForwardNumberVoiceNotReachable = string.Empty;
            CallForwardNumberFaxAlways = string.Empty;
            CallForwardNumberDataAlways = string.Empty;
            myStatusMessage = string.Empty;
            Erase();
        }

        /// <summary>
        /// True once all seven set requests of one SetCallForward batch have returned.
        /// </summary>
        public bool HaveAllCallForwardingSetRoutinesReturned()
        {
            return HasVoiceAlwaysCallForwardingNumberSetRoutineReturned
                && HasVoiceMobileBusyCallForwardingNumberSetRoutineReturned
                && HasVoiceNoReplyCallForwardingNumberSetRoutineReturned
                && HasVoiceNotReachableCallForwardingNumberSetRoutineReturned
                && HasFaxAlwaysCallForwardingNumberSetRoutineReturned
                && HasDataSyncAlwaysCallForwardingNumberSetRoutineReturned
                && HasDataAsyncAlwaysCallForwardingNumberSetRoutineReturned;
        }

        public void ClearCallForwardingRoutinesReturnFlags()
        {
            HasVoiceAlwaysCallForwardingNumberSetRoutineReturned = false;
            HasVoiceMobileBusyCallForwardingNumberSetRoutineReturned = false;
            HasVoiceNoReplyCallForwardingNumberSetRoutineReturned = false;
            HasVoiceNotReachableCallForwardingNumberSetRoutineReturned = false;
            HasFaxAlwaysCallForwardingNumberSetRoutineReturned = false;
            HasDataSyncAlwaysCallForwardingNumberSetRoutineReturned = false;
            HasDataAsyncAlwaysCallForwardingNumberSetRoutineReturned = false;
            HasUnconditionalCallForwardingRetrieveRoutineReturned = false;
            HasMobileBusyCallForwardingRetrieveRoutineReturned = false;
            HasNoReplyCallForwardingRetrieveRoutineReturned = false;
            HasNotReachableCallForwardingRetrieveRoutineReturned = false;
        }

        /// <summary>Tells objDivertCall subscribers that a forwarding request completed.</summary>
        public void notifyDivertCall()
        {
            objDivertCall.Notify(myDivertCall);
        }

        /// <summary>Tells subOperatorList subscribers that the operator list is ready.</summary>
        public void notifyOperators()
        {
            subOperatorList.Notify(myOperatorList);
        }

        /// <summary>
        /// Clears registration, operator and cell data. Call forwarding results, the operator
        /// list and the operator selection flags are kept.
        /// </summary>
        internal override void Erase()
        {
            IsValid = false;
            myRegistration = RegistrationType.None;
            myServiceType = ServiceType.None;
            myLongOperatorName = string.Empty;
            myShortOperatorName = string.Empty;
            myPlmn = string.Empty;
            myCellId = string.Empty;
            myLocationAreaCode = string.Empty;
        }

        internal override string InfoString()
        {
            return "ServiceData " + myRegistration + " " + myServiceType + " " + myLongOperatorName;
        }
    }

    /// <summary>
    /// Signal strength from AT+CSQ or AT+CIND?.
    /// </summary>
    public sealed class SignalData
        : DataAbstractBase
    {
        private SignalStrength myBars;
        private int myCsq;
        private int myDbm;

        public SignalStrength Bars
        {
            get { return myBars; }
            internal set { myBars = value; }
        }

        /// <summary>The +CSQ rssi value, 0 to 31, or 99 when unknown.</summary>
        public int Csq
        {
            get { return myCsq; }
            internal set { myCsq = value; }
        }

        public int Dbm
        {
            get { return myDbm; }
            internal set { myDbm = value; }
        }

        public SignalData()
        {
            Erase();
        }

        internal override void Erase()
        {
            IsValid = false;
            myBars = SignalStrength.ZeroBars;
            myCsq = 99;
            myDbm = 0;
        }

        internal override string InfoString()
        {
            return "SignalData " + myCsq + " " + myBars;
        }
    }

    /// <summary>
    /// Packet domain attach state (AT+CGATT).
    /// </summary>
    public sealed class AttachData
        : DataAbstractBase
    {
        private bool myIsAttached;

        public bool IsAttached
        {
            get { return myIsAttached; }
            internal set { myIsAttached = value; }
        }

        public AttachData()
        {
            Erase();
        }

        internal override void Erase()
        {
            IsValid = false;
            myIsAttached = false;
        }

        internal override string InfoString()
        {
            return "AttachData " + myIsAttached;
        }
    }

    /// <summary>
    /// One network of an AT+COPS=? scan, as AgentPLMN reads it.
    /// </summary>
    public class NetworkData
    {
        /// <summary>+COPS stat: 0 unknown, 1 available, 2 current, 3 forbidden.</summary>
        public uint availability;
        /// <summary>Long alphanumeric name, with its quotes.</summary>
        public string name;
        /// <summary>Numeric operator code, with its quotes.</summary>
        public string networkCode;
        /// <summary>0 for GSM, 1 for UTRAN, -1 unknown.</summary>
        public int rat;
    }

    /// <summary>
    /// Result of the last AT+COPS=? scan made through AgentPLMN.
    /// </summary>
    public sealed class PLMNData
        : DataAbstractBase
    {
        private List<NetworkData> myNetworks;
        private bool mySearching;
        private ATCmdResult myLatestATCmdResult;
        private int myErrorCode;

        public List<NetworkData> Networks
        {
            get { return myNetworks; }
        }

        public bool Searching
        {
            get { return mySearching; }
            internal set { mySearching = value; }
        }

        public ATCmdResult LatestATCmdresult
        {
            get { return myLatestATCmdResult; }
            internal set { myLatestATCmdResult = value; }
        }

        public int ErrorCode
        {
            get { return myErrorCode; }
            internal set { myErrorCode = value; }
        }

        public PLMNData()
        {
            myNetworks = new List<NetworkData>();
            Erase();
        }

        internal override void Erase()
        {
            IsValid = false;
            myNetworks.Clear();
            mySearching = false;
        }

        internal override string InfoString()
        {
            return "PLMNData " + myNetworks.Count;
        }
    }

    /// <summary>
    /// Network selection mode (AT+COPS? mode: 0 automatic, 1 manual) and the last set request.
    /// </summary>
    public sealed class PLMNSelectionData
        : DataAbstractBase
    {
        private int myMode;
        private bool myIsSettingSelection;
        private ATCmdResult myLatestATCmdResult;
        private int myErrorCode;

        public int Mode
        {
            get { return myMode; }
            internal set { myMode = value; }
        }

        public bool IsSettingSelection
        {
            get { return myIsSettingSelection; }
            internal set { myIsSettingSelection = value; }
        }

        public ATCmdResult LatestATCmdresult
        {
            get { return myLatestATCmdResult; }
            internal set { myLatestATCmdResult = value; }
        }

        public int ErrorCode
        {
            get { return myErrorCode; }
            internal set { myErrorCode = value; }
        }

        public PLMNSelectionData()
        {
            Erase();
        }

        internal override void Erase()
        {
            IsValid = false;
            myMode = 0;
            myIsSettingSelection = false;
        }

        internal override string InfoString()
        {
            return "PLMNSelectionData " + myMode;
        }
    }

    /// <summary>
    /// One network of the preferred list (+CPOL) or of the operator name list (+COPN). The
    /// property names are the column names the View binds to.
    /// </summary>
    public class NetworkEntry
    {
        private string myPlmn;
        private string myAlphaName;
        private int myPrefIndex;

        /// <summary>Numeric operator code (MCC and MNC).</summary>
        public string Plmn
        {
            get { return myPlmn; }
            set { myPlmn = value; }
        }

        public string AlphaName
        {
            get { return myAlphaName; }
            set { myAlphaName = value; }
        }

        /// <summary>Index in the SIM list (+CPOL) or in the COPN list.</summary>
        public int PrefIndex
        {
            get { return myPrefIndex; }
            set { myPrefIndex = value; }
        }

        public NetworkEntry(string plmn, string alphaName, int prefIndex)
        {
            myPlmn = plmn;
            myAlphaName = alphaName;
            myPrefIndex = prefIndex;
        }
    }

    /// <summary>
    /// The SIM's preferred network list and the ME's operator name list, cached for the
    /// preferred networks page.
    /// </summary>
    public sealed class PreferredNetworkData
        : DataAbstractBase
    {
        private PrefNetState myPreferredNetworkState;
        private List<NetworkEntry> myPreferredNetworkCache;
        private List<NetworkEntry> myCopnCache;
        private bool myDisplayIsSimList;
        private int myMaxPreferredIndex;

        public PrefNetState PreferredNetworkState
        {
            get { return myPreferredNetworkState; }
            set { myPreferredNetworkState = value; }
        }

        /// <summary>The preferred list in priority order, as read or as edited.</summary>
        public List<NetworkEntry> PreferredNetworkCache
        {
            get { return myPreferredNetworkCache; }
        }

        public List<NetworkEntry> CopnCache
        {
            get { return myCopnCache; }
        }

        /// <summary>True while PreferredNetworkCache matches the list on the SIM.</summary>
        public bool DisplayIsSimList
        {
            get { return myDisplayIsSimList; }
            set { myDisplayIsSimList = value; }
        }

        /// <summary>Number of entries the SIM list holds (highest +CPOL index).</summary>
        public int MaxPreferredIndex
        {
            get { return myMaxPreferredIndex; }
            internal set { myMaxPreferredIndex = value; }
        }

        public PreferredNetworkData()
        {
            myPreferredNetworkCache = new List<NetworkEntry>();
            myCopnCache = new List<NetworkEntry>();
            Erase();
        }

        internal override void Erase()
        {
            IsValid = false;
            myPreferredNetworkState = PrefNetState.Initial;
            myPreferredNetworkCache.Clear();
            myCopnCache.Clear();
            myDisplayIsSimList = true;
            myMaxPreferredIndex = 0;
        }

        internal override string InfoString()
        {
            return "PreferredNetworkData " + myPreferredNetworkState;
        }
    }
}
