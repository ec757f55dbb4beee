/*
 * Reads the SIM's message-storage capacity with one AT+CPMS command and publishes it through the
 * shared DataMessages object. Start rebuilds the one-command list and registers the agent; Period
 * stays 0, so a successful pass finishes it.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class AgentInitMessages
	: Agent
    {
	private DataMessages mySystemData;

	internal AgentInitMessages( DataMessages data )
	{
	    mySystemData = data;
	    Access = AgentAccess.Sim;
	    Priority = AgentPriority.Normal;
	}

	public void Start( CardType type )
	{
	    ClearCmds();

	    switch (type)
	    {
	    case CardType.Broadcom:
		AddCmd( new CmdAt(this, 
		    @"AT+CPMS=""SM"",""SM"",""SM""",
		    null, 5000, new CmdAtHandler(Parser)) );
		break;

	    case CardType.Ericsson:
		AddCmd( new CmdAt(this,
		    @"AT+CPMS=""SM"",""SM"",""SM""",
		    null, 5000, new CmdAtHandler(Parser)) );
		break;
	    }

	    // With a card type not listed above the list is empty, so the agent finishes on its first
	    // turn.
	    Register();
	}


	private AgentAction Parser( CmdAt cmd )
	{
	    if (cmd.Result == ATCmdResult.Ok)
	    {
                String response = cmd.ResponseLine(0);
                // A reply like "+CPMS: 0,20,0,20,0,20" splits into six fields, and field 1, here
                // 20, becomes SimMaxMessageSlots.
                String[] lines = response.Split(',');
                if(lines.Length==6)
                {
		    mySystemData.SimMaxMessageSlots = int.Parse(lines[1]);
		    mySystemData.Notify(true);
		    Log.Card("AgentInitMessage completed "
			+ mySystemData.SimMaxMessageSlots.ToString());

		    return AgentAction.Next;
                }
                else
                {
                    // Every failure returns Retry; with Period 0, PrepareToRepeat reruns the
                    // command after 10000 ms.
                    return AgentAction.Retry;
                }
	    }

	    if (cmd.Result == ATCmdResult.CmsError
		&& cmd.ErrorCode == 500)
	    {
		Log.Card("AgentInitMessage PC300-style got SIM Busy");
		return AgentAction.Retry;
	    }

	    Log.Error( "AgentInitMessage Failed" );
	    return AgentAction.Retry;

	}
    }
}
