/*
 * Sends one AT*ESTKRES command with a caller-supplied argument, allowed while idle, connected or
 * without service, and answers Next on an OK result and Retry otherwise.
 */
namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class AgentSTKControl : Agent
    {
        internal AgentSTKControl()
        {
            Access = Card.AgentAccess.Idle | Card.AgentAccess.Connected | Card.AgentAccess.NoService;
            Log.Card(InfoString() + " constructor");
        }

        /// <summary>
        /// ArgCmd is appended verbatim after the equals sign. Commands queued earlier are cleared
        /// first, and the response is given 10 seconds.
        /// </summary>
        internal void SendSTKResponse(string ArgCmd)
        {
            ClearCmds();
            string command = "AT*ESTKRES=";
            command += ArgCmd;
            AddCmd(
                new CmdAt(
                    this,
                    command,
                    null,
                    10000 /* Milliseconds */,
                    new CmdAtHandler(OnSTKResponse)));
            Register();
        }

        private AgentAction OnSTKResponse(CmdAt cmd)
        {
            if (cmd.Result == Card.ATCmdResult.Ok)
            {
                return AgentAction.Next;
            }
            else
            {
                return AgentAction.Retry;
            }
        }
    }
}
