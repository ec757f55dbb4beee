namespace Gardetix.TeldaLor.Pcsw.Card {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Lifecycle of an agent inside the agency; Replace and Waiting are set elsewhere.
    /// </summary>
    internal enum AgentStatus {
	Unused,
	Idle,
	Executing,
	Waiting,
	Finished,
	Replace
    }

    /// <summary>
    /// Bit mask of card states in which an agent may run. None (0) matches no state, which is how
    /// Stop parks an agent.
    /// </summary>
    [Flags()]
    internal enum AgentAccess {

	None		= 0,

	// The Radio Network State (+CREG)
	Unregistered	= 0x00000001,
	HomeNetwork	= 0x00000002,
	Roam		= 0x00000004,
	Limited		= 0x00000008,
	/// <summary>
	/// Mask covering all four registration bits.
	/// </summary>
	Network		= 0x0000000f,

	// Network service mode (+CGREG)
	GSM		= 0x00000010,
	GPRS		= 0x00000020,
	EGPRS		= 0x00000040,
	UMTS_WCDMA	= 0x00000080,
	/// <summary>
	/// Mask covering all four bearer bits.
	/// </summary>
	RADIO		= 0x000000f0,

	NoService	= 0x00000100,
	Idle		= 0x00000200,
	DormantEcb	= 0x00000400,
	DormantSuspend	= 0x00000800,
	Connected	= 0x00001000,
    	RadioOff	= 0x00002000,

	Normal		= NoService | Idle | DormantEcb | DormantSuspend | Connected,

	// composite access levels
	Sim		= NoService | Idle | DormantEcb | DormantSuspend | Connected | RadioOff,
	/// <summary>
	/// Sim, Agent, AgentThenOS and Radio share one value, so with Flags their ToString output may
	/// show any of these names.
	/// </summary>
	Agent		= Sim,
	AgentThenOS	= Sim,
	PowerOnScan	= NoService | Limited | Idle,
	Dial		= Idle | DormantEcb | DormantSuspend,
	Radio		= NoService | Idle | DormantEcb | DormantSuspend | Connected | RadioOff
    }

    internal enum AgentPriority {
	Background,
	Normal,
	Interactive,
	Real
    }

    internal enum AgentAction {
	None,
	Next,
	BackOfTheLine,
	Retry,
	ImmediateRetry,
	Abort,
    }


    internal abstract class Agent {

	public delegate void AlertCallback( string response );

	private static int totalNumber;
	protected static Agency ourAgency;
	private AgentStatus myStatus;
	private AgentAccess myAccess;
	private int myNumber;
	private int myPeriod;
	private int myDelay;
	private AgentPriority myPriority;
	private List<Cmd> myList;
	private int myIndex;
	private AgentAction myAction;

	protected Agent() {
	    Delay = 0;
    	    Period = 0;
	    Access = AgentAccess.None;
	    myStatus = AgentStatus.Unused;
	    // Not thread-safe; numbers are only for log identification.
	    myNumber = totalNumber++;
	    Priority = AgentPriority.Background;
	    myList = new List<Cmd>();
	    myAction = AgentAction.None;
	    Log.Card(InfoString() + " constructor ");
	}

	internal void Initialize()
	{
	    myIndex = 0;
	    myAction = AgentAction.None;
	}

	internal AgentAction LastAction { get { return myAction; } }

	/// <summary>
	/// Returns true when the agent should run again. Period is a delay in milliseconds: Retry waits
	/// one Period, or 10000 when Period is 0; BackOfTheLine requeues with no added delay; otherwise
	/// only periodic agents repeat.
	/// </summary>
	internal bool PrepareToRepeat()
	{
	    Index = 0;
	    if (myAction == AgentAction.BackOfTheLine)
	    {
		return true;
	    }

	    if (myAction == AgentAction.Retry)
	    {
		if (Period > 0)
		{
	    	    Delay = Period;
		}
		else
		{
	            Delay = 10000; // ten seconds should be a suitable retry delay
		}
		return true;
	    }

	    if (Period > 0)
	    {
		Delay = Period;
		Log.Card(InfoString() + " set to repeat in " + Period);
		return true;
	    }

	    return false;
	}

	internal int Index { get { return myIndex; } set { myIndex = value; } }

	internal Cmd ActiveCmd
	{
	    get
	    {
		if (myList.Count > myIndex)
		{
		    return myList[myIndex];
		}
		return null;
	    }
	}

	internal static Agency TheAgency
	{
	    get { return ourAgency; }
	    set { ourAgency = value; }
	}

	internal AgentStatus Status
	{
	    get { return myStatus; }
	    set 
	    { 
		Log.Card(InfoString() + " --> " + value);
		myStatus = value; 
	    }
	}

	internal AgentAccess Access
	{
	    get { return myAccess; }
	    set { myAccess = value; }
	}

	internal int Period
	{
	    get { return myPeriod; }
	    set { myPeriod = value; }
	}

	internal int Delay
	{
	    get { return myDelay; }
	    set { myDelay = value; }
	}

	protected int Number
	{
	    get { return myNumber; }
	}

	internal AgentPriority Priority
	{
	    get { return myPriority; }
	    set { myPriority = value; }
	}

	/// <summary>
	/// One non-AT command, such as a single CmdOs; the agency may treat it differently.
	/// </summary>
	internal bool IsExpress
	{ 
	    get { return (myList.Count == 1 && myList[0].Type != CmdType.At); }
	}

	protected void AddCmd( Cmd cmd )
	{
	    myList.Add( cmd );
	}

	protected void ClearCmds()
	{
	    myList.Clear();
	}

	internal void Flush()
	{
	    Log.Card(InfoString() + " Flushed");
	    myStatus = AgentStatus.Finished;
	}

	internal virtual void Finish()
	{
	    Log.Card(InfoString() + " Finished");
	    myStatus = AgentStatus.Finished;
	}

	internal bool Register()
	{
	    return TheAgency.AddAgent( this );
	} 

	/// <summary>
	/// Moves the command index. BackOfTheLine, Retry and Abort all jump past the last command so
	/// the agent's pass ends; PrepareToRepeat then tells them apart. ImmediateRetry keeps the index
	/// so the same command runs again.
	/// </summary>
	public void Act( AgentAction action )
	{
	    myAction = action;
	    switch (action)
	    {
	    default:
	    case AgentAction.None:
		{
		    // Nothing special to do here
		}
	        break;
	    case AgentAction.Next:
		{
		    myIndex++;
		}
		break;
	    case AgentAction.BackOfTheLine:
	    case AgentAction.Retry:
		{
		    // Add the same command(s) back to the Agent
		    myIndex = myList.Count;
		}
		break;
	    case AgentAction.Abort:
		{
		    myIndex = myList.Count;
		}
		break;
	    case AgentAction.ImmediateRetry:
		break;
	    }
	}

	/// <summary>
	/// Leaves the agent registered but with no state it may run in.
	/// </summary>
	public void Stop()
	{
	    myAccess = AgentAccess.None;
	}

	public String InfoString()
	{
	    return String.Format(
		"{0} <{1} {2} p{3} d{4}> ",
		this.GetType().Name,
		this.myNumber,
		this.myStatus,
		this.myPeriod,
		this.myDelay);
	}

	internal bool IsDelayed 
	{
	    get { return myDelay > 0; }
	}

	/// <summary>
	/// Clamped at 0, so IsDelayed turns false once the whole delay has passed.
	/// </summary>
	internal void TimePassed( int time )
	{
	    myDelay -= time;	// Should be signed
	    if(myDelay<0)
		myDelay=0;
	}
    }
}
