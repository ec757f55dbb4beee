/*
 * Sends AT*EMWI=1 and then AT*EMWI=2 on every pass, and with Period 15000 queues itself again 15
 * seconds after each pass ends; Start clears the list first, so calling it again does not
 * duplicate the commands.
 */
namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class AgentVoiceMessages
	: Agent
    {
	internal AgentVoiceMessages()
	{
	    Access = AgentAccess.Sim;
	    Priority = AgentPriority.Normal;
	    Period = 15000;  // repeat every 15 seconds
	}

	public bool HasVoiceMessages
	{
	    get { return myHasVoiceMessages; }
	    set { myHasVoiceMessages = value; }
	}

	public void Start( CardType type )
	{
	    ClearCmds();

	    AddCmd( new CmdAt(this, 
		@"AT*EMWI=1",
		null, 3000, new CmdAtHandler(Parser)) );
	    AddCmd( new CmdAt(this, 
		@"AT*EMWI=2",
		null, 3000, new CmdAtHandler(Parser)) );
	    Register();
	}

	private AgentAction Parser( CmdAt cmd )
	{
	    if (cmd.Result == ATCmdResult.Ok)
	    {
		return AgentAction.Next;
	    }

	    if (cmd.Result == ATCmdResult.CmeError)
	    {
		// On Retry the delay is also Period, 15000 ms, because Period is above 0.
		return AgentAction.Retry;
	    }

	    return AgentAction.Retry;
	}

	private bool myHasVoiceMessages;
    }
}
