/*
 * Holds card state shared between agents and their subscribers: SIM lock state and retry counts,
 * unlock progress, facility lock results and radio power state. Each class derives from
 * DataAbstractBase, whose Notify sets IsValid and tells subscribers; Erase returns a class to its
 * empty state, and most constructors call it. Apart from LockData's derived tests, properties only
 * store values, and parsing is done by the agents that write them.
 */
using System;
using System.Runtime.CompilerServices;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    public sealed class LockData
        : DataAbstractBase
    {
        /// <summary>
        /// The lock state last read; the Is* tests below use it only while IsValid is true.
        /// </summary>
        private LockType myLock;
        private ATCmdResult myLatestATCmdResult;
        private int myErrorCode;
        private string myLockString;

    //
    // Public properties
    //
        public ATCmdResult LatestATCmdresult
	{
	    get 
	    { 
		return myLatestATCmdResult; 
	    }
	    set { myLatestATCmdResult = value; }
	}

	public int ErrorCode
	{
	    get 
	    { 
		return myErrorCode; 
	    }
	    set { myErrorCode = value; }
	}

        /// <summary>
        /// Lock and LockString can be set only from within this assembly, while the result fields
        /// above are public to write.
        /// </summary>
        public LockType Lock
	{
	    get { return myLock; }
	    internal set { myLock = value; }
	}

        public String LockString
	{
	    get { return myLockString; }
	    internal set { myLockString = value; }
	}

        public bool IsSimInserted
	{
	    // True for every valid state except NoSim, Unknown included.
	    get { return IsValid && myLock != LockType.NoSim; }
	}

        public bool IsSimPinLocked
	{
	    get 
	    { 
		// PIN-type locks only; a PUK lock is reported by IsSimPukLocked, and both count for
		// IsSimLocked.
		return IsValid
		    && ((myLock == LockType.Sim)
		    || (myLock == LockType.Phone)
		    || (myLock == LockType.Network)
		    || (myLock == LockType.Network0Retry)); 
	    }
	}

        public bool IsSimPukLocked
	{
	    get { return IsValid && myLock == LockType.Puk; }
	}

        public bool IsSimUnlocked
	{
	    get { return IsValid && myLock == LockType.Ready; }
	}

        public bool IsSimLocked
	{
	    get 
	    { 
	        // Any valid state other than NoSim and Ready counts as locked, so Unknown and Puk do
	        // too; after Erase every test is false because IsValid is false.
	        return IsValid 
		    && myLock != LockType.NoSim 
		    && myLock != LockType.Ready; 
	    }
	}
    //
    // Construction
    //
	public LockData()
	{
	    Erase();
	}
    //
    // DataAbstract Overrides
    //
	internal override void Erase()
	{
	    // LatestATCmdresult and ErrorCode are not reset here and keep their last values.
	    IsValid = false;
	    Lock = LockType.Unknown;
	    // LockString becomes an empty string, not null, so readers can use it without a null
	    // check.
	    LockString = String.Empty;
	}

	internal override String InfoString()
	{
	    return "LockData";
	}
    }


    /// <summary>
    /// A plain store of counters: every property is a bare get and set, and subscribers hear of
    /// changes only when a writer calls Notify.
    /// </summary>
    public sealed class LockRetryData
        : DataAbstractBase
    {
        private int myCMEErrorCode;
	private int chv1;
	private int chv2;
	private int unbl_chv1;
	private int unbl_chv2;
	private int unbl_network;
	private int unbl_parm6;
	private int unbl_parm7;
	private int unbl_parm8;

    //
    // Public properties
    //

	public int CMEErrorCode
	{
	    get 
	    { 
		return myCMEErrorCode;
	    }
	    set { myCMEErrorCode = value; }
	}

	public int Chv1
	{
	    get 
	    { 
		return chv1;
	    }
	    set { chv1 = value; }
	}

	public int Chv2
	{
	    get 
	    { 
		return chv2;
	    }
	    set { chv2 = value; }
	}

	public int Unbl_chv1
	{
	    get 
	    { 
		return unbl_chv1;
	    }
	    set { unbl_chv1 = value; }
	}

	public int Unbl_chv2
	{
	    get 
	    { 
		return unbl_chv2;
	    }
	    set { unbl_chv2 = value; }
	}

	public int Unbl_network
	{
	    get 
	    { 
		return unbl_network;
	    }
	    set { unbl_network = value; }
	}

	public int Unbl_parm6
	{
	    get 
	    { 
		return unbl_parm6;
	    }
	    set { unbl_parm6 = value; }
	}

	public int Unbl_parm7
	{
	    get 
	    { 
		return unbl_parm7;
	    }
	    set { unbl_parm7 = value; }
	}
	public int Unbl_parm8
	{
	    get 
	    { 
		return unbl_parm8;
	    }
	    set { unbl_parm8 = value; }
	}

    //
    // Construction
    //
	public LockRetryData()
	{
	    Erase();
	}

    //
    // DataAbstract Overrides
    //
	internal override void Erase()
	{
	    // Only validity and the four chv counters are reset; CMEErrorCode, Unbl_network and the
	    // Unbl_parm fields keep their earlier values.
	    IsValid = false;
	    chv1 = 0;
	    chv2 = 0;
	    unbl_chv1 = 0;
	    unbl_chv2 = 0;
	}

	internal override String InfoString()
	{
	    return "LockRetryData";
	}
    }


  


    /// <summary>
    /// IsSimUnlocking and Success can be set only inside this assembly; both are false after
    /// construction because the constructor calls Erase.
    /// </summary>
    public sealed class UnlockData
        : DataAbstractBase
    {
        private bool myUnlocking;
        private bool mySuccess;
        private ATCmdResult myLatestATCmdResult;
        private int myErrorCode;
    //
    // Public properties
    //

        public bool IsSimUnlocking
	{
	    get { return myUnlocking; }
	    internal set { myUnlocking = value; }
	}
        public bool Success
	{
	    get { return mySuccess; }
	    internal set { mySuccess = value; }
	}

	public ATCmdResult LatestATCmdresult
	{
	    get 
	    { 
		return myLatestATCmdResult; 
	    }
	    set { myLatestATCmdResult = value; }
	}

	public int ErrorCode
	{
	    get 
	    { 
		return myErrorCode; 
	    }
	    set { myErrorCode = value; }
	}

    //
    // Construction
    //
	public UnlockData()
	{
	    Erase();
	}
    //
    // DataAbstract Overrides
    //
	internal override void Erase()
	{
	    // Resets the flags only; LatestATCmdresult and ErrorCode keep the last command's result.
	    IsValid = false;
	    IsSimUnlocking = false;
	    Success = false;
	}

	internal override String InfoString()
	{
	    return "UnlockData";
	}
    }

    /// <summary>
    /// Has no constructor, so fields start at their defaults rather than through Erase.
    /// </summary>
    public sealed class FacilityLockData : DataAbstractBase
    {
        private Int32 myErrorCode;
        private ATCmdResult mylatestATCmdResult;
        private FacilityLockResponse myFacilityLockResponse;
        private bool myClckRead;
        private bool myActiveSC;
        private PSLockState myPhoneLockState;

        public Int32 ErrorCode
        {
            get { return myErrorCode; }
            set { myErrorCode = value; }
        }

        public ATCmdResult LatestATCmdResult
        {
            get { return mylatestATCmdResult; }
            set { mylatestATCmdResult = value; }
        }

        public FacilityLockResponse FacilityLockResponse
        {
            get { return myFacilityLockResponse; }
            set { myFacilityLockResponse = value; }
        }

        public bool ClckRead
        {
            get { return myClckRead; }
            set { myClckRead = value; }
        }

        public bool IsActiveSC
        {
            get { return myActiveSC; }
            set { myActiveSC = value; }
        }

        public PSLockState PhoneLockState
        {
            get { return myPhoneLockState; }
            set { myPhoneLockState = value; }
        }

        internal override void Erase()
        {
            // Clears only the read and active flags; IsValid, the error fields, the response and
            // PhoneLockState stay as they were.
            myClckRead = false;
            myActiveSC = false;
        }

        internal override string InfoString()
        {
            return "FacilityLockData";
        }
    }



    /// <summary>
    /// All members are plain fields behind get and set; none raises a notification, so writers call
    /// Notify after changing them.
    /// </summary>
    public sealed class RadioData
        : DataAbstractBase
    {
        public RadioData()
        {
            Erase();
        }

        /// <summary>
        /// Resets validity and every power-transition flag; RadioEnableRetries, LastWDisableRecv,
        /// LastCfunRecv and FunctionLevel are not touched and keep their values across an Erase.
        /// </summary>
        internal override void Erase()
        {
            IsValid = false;
            myRadioOn = false;
            myTurningOn = false;
            myTurningOff = false;
            myRadioShutdown = false;
            myShuttingDown = false;
            myW_DisableIsBlocking = false;
            myWDisableWarningShowing = false;
            myCfunEnableSent = false;
            // E2CfunPending returns to -1 rather than 0, so code testing it must treat -1 as the
            // erased state.
            myE2CfunPending = -1;
        }

        internal override string InfoString()
        {
            return "RadioData";
        }

        public int RadioEnableRetries
        {
            get { return myRadioEnableRetries; }
            set { myRadioEnableRetries = value; }
        }

        public bool WDisableWarningShowing
        {
            get { return myWDisableWarningShowing; }
            set { myWDisableWarningShowing = value; }
        }

        public int LastWDisableRecv
        {
            get { return myLastWDisableRecv; }
            set { myLastWDisableRecv = value; }
        }

        public int LastCfunRecv
        {
            get { return myLastCfunRecv; }
            set { myLastCfunRecv = value; }
        }

        public bool W_DisableIsBlocking
        {
            get { return myW_DisableIsBlocking; }
            set { myW_DisableIsBlocking = value; }
        }

        public bool IsShuttingDown
        {
            get { return myShuttingDown; }
            set { myShuttingDown = value; }
        }

        public bool IsRadioShutdown
        {
            get { return myRadioShutdown; }
            set { myRadioShutdown = value; }
        }

        /// <summary>
        /// IsOn and the transition flags are set directly and do not depend on IsValid.
        /// </summary>
        public bool IsOn
        {
            get { return myRadioOn; }
            set { myRadioOn = value; }
        }

        public bool IsTurningOn
        {
            get { return myTurningOn; }
            set { myTurningOn = value; }
        }

        public bool IsTurningOff
        {
            get { return myTurningOff; }
            set { myTurningOff = value; }
        }

        public int FunctionLevel
        {
            get { return myFunctionLevel; }
            // Only code in this assembly can set FunctionLevel; the other radio properties are
            // public to write.
            internal set { myFunctionLevel = value; }
        }

        public bool CfunEnableSent
        {
            get { return myCfunEnableSent; }
            set { myCfunEnableSent = value; }
        }

        public int E2CfunPending
        {
            get { return myE2CfunPending; }
            set { myE2CfunPending = value; }
        }

        private int myRadioEnableRetries;
        private bool myWDisableWarningShowing;
        private int myLastWDisableRecv;
        private int myLastCfunRecv;
        private bool myW_DisableIsBlocking;
        private int myFunctionLevel;
        private bool myRadioShutdown;
        private bool myCfunEnableSent;   // used by e2 to determine if we told PC300 to radio on
        private int myE2CfunPending;

        private bool myRadioOn;
        private bool myTurningOn;
        private bool myTurningOff;
        private bool myShuttingDown;
    }
}
