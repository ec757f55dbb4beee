/*
 * Reads the packet domain attach state with one AT command, queued once at construction and
 * answered through Parser. Parser writes the shared AttachData and notifies only when the data was
 * not yet valid or the state changed. A failed or malformed answer makes the agent retry.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Reads the packet domain attach state with AT+CGATT? (3GPP 27.007 10.1.9) and notifies
    /// when it changed.
    /// </summary>
    internal class AgentAttach : Agent
    {
        private AttachData myData;

        internal AgentAttach(AttachData data)
        {
            myData = data;
            Access = AgentAccess.Idle | AgentAccess.Connected;
            Priority = AgentPriority.Normal;
            AddCmd(new CmdAt(this, "AT+CGATT?", "+CGATT", 5000, new CmdAtHandler(Parser)));
            Log.Card(InfoString() + " constructor");
        }

        /// <summary>The answer is "+CGATT: &lt;state&gt;" and OK; state 1 is attached.</summary>
        private AgentAction Parser(CmdAt cmd)
        {
            int state;
            // Two lines means one information line plus the final OK, and that line must parse as
            // a bare integer such as "1".
            if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2
                && int.TryParse(cmd.ResponseLine(0).Trim(), out state))
            {
                // Any value other than 1, such as 0, counts as detached.
                bool attached = state == 1;
                // An unchanged state on valid data is not logged or notified again.
                if (!myData.IsValid || attached != myData.IsAttached)
                {
                    Log.Card(InfoString() + " attached " + attached);
                    myData.IsAttached = attached;
                    myData.Notify(true);
                }
                return AgentAction.Next;
            }
            Log.Error(InfoString() + " Failed to get CGATT");
            return AgentAction.Retry;
        }
    }
}
