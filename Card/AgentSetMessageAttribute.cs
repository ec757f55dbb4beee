/*
 * Sets a message attribute on the SIM with AT*E2CMGA=1,<index>,<value>; Start(1, 5) queues
 * "AT*E2CMGA=1,5,1", and an index of 0 or less queues nothing.
 */
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class AgentSetMessageAttribute
	: Agent
    {
	internal AgentSetMessageAttribute()
	{
	    Access = AgentAccess.Sim;
	    Priority = AgentPriority.Normal;
	}

    public void Start(int AttributeVal,int SimIndex)
    {
        if (SimIndex>0)
        {
            string temp=@"AT*E2CMGA=1,"+SimIndex.ToString()+@","+AttributeVal.ToString();
            ClearCmds();
            AddCmd(new CmdAt(this,temp,
                 null, 3000, new CmdAtHandler(Parser)));
            Register();
        }
    }
    

	private AgentAction Parser( CmdAt cmd )
	{
	    if (cmd.Result == ATCmdResult.Ok)
	    {
		    return AgentAction.Next;
	    }

	    // Any error returns Retry, so with Period 0 the command is sent again after 10000 ms until
	    // it succeeds.
	    if (cmd.Result == ATCmdResult.CmeError)
	    {
		return AgentAction.Retry;
	    }

	    return AgentAction.Retry;
	}


       
    }
    
}
