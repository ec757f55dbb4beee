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
	Replace,
	Active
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
	Init		= 0x00004000,
	Locked		= 0x00008000,
	Connecting	= 0x00010000,
	Disconnecting	= 0x00020000,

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
	Radio		= NoService | Idle | DormantEcb | DormantSuspend | Connected | RadioOff,
	All		= Network | RADIO | Sim | Init | Locked | Connecting | Disconnecting
    }

    internal enum AgentPriority {
	Background,
	Normal,
	Interactive,
	Real,
	Rush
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
		lock (myList)
		{
		    if (myList.Count > myIndex)
		    {
			return myList[myIndex];
		    }
		    return null;
		}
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
	    get { lock (myList) { return (myList.Count == 1 && myList[0].Type != CmdType.At); } }
	}

	protected void AddCmd( Cmd cmd )
	{
	    lock (myList) { myList.Add( cmd ); }
	}

	protected void ClearCmds()
	{
	    lock (myList) { myList.Clear(); }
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

    /// <summary>
    /// Queues the agents and hands their commands to the command center, one at a time. An agent
    /// is picked when its Access mask holds the current AccessLevel and its delay has run out; the
    /// highest Priority goes first and agents of equal priority take turns in queue order. Access is
    /// checked only when a pass starts, so a pass that changes the level (AgentInit) still ends.
    /// Agents register from thread-pool threads, so the queue and the alerts are locked.
    /// </summary>
    internal class Agency
    {
	private readonly CardCore myCard;
	private readonly object myLock = new object();
	private readonly List<Agent> myAgents;		// Queued agents, in turn order
	private readonly List<Alert> myAlerts;		// Registration order; the first match wins
	private Agent myCurrent;			// Agent whose commands go out now
	private Agent myExpress;			// Agent whose single non-AT command runs now
	private AgentAccess myAccessLevel;
	private bool myStarted;

	internal Agency( CardCore card )
	{
	    myCard = card;
	    myAgents = new List<Agent>();
	    myAlerts = new List<Alert>();
	    myAccessLevel = AgentAccess.Init;
	    Agent.TheAgency = this;
	}

	/// <summary>
	/// The single card state that agents' Access masks are tested against.
	/// </summary>
	internal AgentAccess AccessLevel
	{
	    get { return myAccessLevel; }
	}

	/// <summary>
	/// Agents registered before Start wait; Start is called once all systems have started.
	/// </summary>
	internal void Start()
	{
	    lock (myLock)
	    {
		myStarted = true;
		UpdateAccessLevel();
		Log.Card("Agency Start with " + myAgents.Count + " agents, access " + myAccessLevel);
	    }
	}

	/// <summary>
	/// Queues the agent from the start of its command list. An agent registered again while it
	/// runs is marked Replace and queued again when its pass ends; one that is already queued
	/// restarts at once. Returns false when the agent was already queued.
	/// </summary>
	internal bool AddAgent( Agent agent )
	{
	    lock (myLock)
	    {
		if (agent == myCurrent || agent == myExpress)
		{
		    agent.Status = AgentStatus.Replace;
		    return true;
		}
		agent.Initialize();
		agent.Delay = 0;
		if (myAgents.Contains(agent))
		{
		    return false;
		}
		myAgents.Add(agent);
		agent.Status = AgentStatus.Idle;
		return true;
	    }
	}

	internal void AddAlert( Alert alert )
	{
	    lock (myLock)
	    {
		myAlerts.Add(alert);
	    }
	}

	/// <summary>
	/// Hands the whole line, prefix included, to the first alert whose prefix it starts with.
	/// </summary>
	internal bool HandleAlert( string line )
	{
	    Alert found = null;
	    lock (myLock)
	    {
		foreach (Alert alert in myAlerts)
		{
		    if (line.StartsWith(alert.Prefix, StringComparison.Ordinal))
		    {
			found = alert;
			break;
		    }
		}
	    }
	    if (found == null)
	    {
		return false;
	    }
	    return found.Process(line);
	}

	/// <summary>
	/// Called every tick after the command center: counts down the delays of the queued agents.
	/// </summary>
	internal void Run( int elapsedMs )
	{
	    lock (myLock)
	    {
		if (!myStarted)
		{
		    return;
		}
		UpdateAccessLevel();
		foreach (Agent agent in myAgents)
		{
		    if (agent != myCurrent && agent != myExpress)
		    {
			agent.TimePassed(elapsedMs);
		    }
		}
	    }
	}

	/// <summary>
	/// The command of the running agent at its cursor. When its pass has ended the agent is
	/// queued again or finished, and the next ready agent takes over.
	/// </summary>
	internal Cmd ActiveCmd()
	{
	    lock (myLock)
	    {
		if (!myStarted)
		{
		    return null;
		}
		UpdateAccessLevel();
		// Bounded, because an agent without commands may be queued again at once.
		for (int turns = myAgents.Count + 1; turns > 0; turns--)
		{
		    if (myCurrent == null)
		    {
			myCurrent = NextAgent(false);
			if (myCurrent == null)
			{
			    return null;
			}
			myCurrent.Status = AgentStatus.Active;
		    }
		    Cmd cmd = myCurrent.ActiveCmd;
		    if (cmd != null)
		    {
			return cmd;
		    }
		    Agent done = myCurrent;
		    myCurrent = null;
		    EndPass(done);
		}
		return null;
	    }
	}

	/// <summary>
	/// The command of the next ready express agent (one non-AT command), run by the command
	/// center at once; ExpressCmdComplete follows.
	/// </summary>
	internal Cmd GetExpressCmd()
	{
	    lock (myLock)
	    {
		if (!myStarted || myExpress != null)
		{
		    return null;
		}
		UpdateAccessLevel();
		for (int turns = myAgents.Count + 1; turns > 0; turns--)
		{
		    Agent agent = NextAgent(true);
		    if (agent == null)
		    {
			return null;
		    }
		    Cmd cmd = agent.ActiveCmd;
		    if (cmd != null)
		    {
			myExpress = agent;
			agent.Status = AgentStatus.Active;
			return cmd;
		    }
		    EndPass(agent);
		}
		return null;
	    }
	}

	/// <summary>
	/// The express command's handler has moved the agent's cursor: a cursor still on the command
	/// (ImmediateRetry) runs it again, otherwise the pass has ended.
	/// </summary>
	internal void ExpressCmdComplete()
	{
	    lock (myLock)
	    {
		Agent agent = myExpress;
		myExpress = null;
		if (agent == null)
		{
		    return;
		}
		if (agent.ActiveCmd != null && agent.Status == AgentStatus.Active)
		{
		    agent.Status = AgentStatus.Idle;
		}
		else
		{
		    EndPass(agent);
		}
	    }
	}

	/// <summary>
	/// Highest priority first; the first queued wins among equals. Delayed agents and agents whose
	/// Access lacks the current level wait.
	/// </summary>
	private Agent NextAgent( bool express )
	{
	    Agent best = null;
	    foreach (Agent agent in myAgents)
	    {
		if (agent == myCurrent || agent == myExpress || agent.IsDelayed
		    || (agent.Access & myAccessLevel) == 0 || agent.IsExpress != express)
		{
		    continue;
		}
		if (best == null || agent.Priority > best.Priority)
		{
		    best = agent;
		}
	    }
	    return best;
	}

	/// <summary>
	/// Requeues the agent at the back of the line if it was registered again while it ran or if
	/// PrepareToRepeat asks for it; otherwise it is finished and leaves the queue.
	/// </summary>
	private void EndPass( Agent agent )
	{
	    myAgents.Remove(agent);
	    if (agent.Status == AgentStatus.Replace)
	    {
		agent.Initialize();
		myAgents.Add(agent);
		agent.Status = AgentStatus.Idle;
	    }
	    else if (agent.PrepareToRepeat())
	    {
		myAgents.Add(agent);
		agent.Status = agent.IsDelayed ? AgentStatus.Waiting : AgentStatus.Idle;
	    }
	    else
	    {
		agent.Finish();
	    }
	}

	/// <summary>
	/// Derives the level from the card: not yet communicating, then a connection under way, then
	/// the SIM lock, the radio and the network service.
	/// </summary>
	private void UpdateAccessLevel()
	{
	    AgentAccess level;
	    ConnectionState connection = myCard.Connection.Status.State;
	    if (!myCard.Startup.Communicating.IsCommunicating)
	    {
		level = AgentAccess.Init;
	    }
	    else if (connection == ConnectionState.Connected)
	    {
		level = AgentAccess.Connected;
	    }
	    else if (connection == ConnectionState.Disconnecting)
	    {
		level = AgentAccess.Disconnecting;
	    }
	    else if (connection != ConnectionState.Disconnected)
	    {
		level = AgentAccess.Connecting;
	    }
	    else if (!myCard.Hardware.Lock.IsSimUnlocked)
	    {
		level = AgentAccess.Locked;
	    }
	    else if (!myCard.Hardware.Radio.IsOn)
	    {
		level = AgentAccess.RadioOff;
	    }
	    else if (!myCard.Network.Service.HasService)
	    {
		level = AgentAccess.NoService;
	    }
	    else
	    {
		level = AgentAccess.Idle;
	    }
	    if (level != myAccessLevel)
	    {
		Log.Card("Agency access " + myAccessLevel + " --> " + level);
		myAccessLevel = level;
	    }
	}
    }
}
