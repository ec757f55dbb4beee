/*
 * Queues one AT+CGATT command, either to attach with a 20 s timeout or to detach with a 5 s
 * timeout, using idle access and rush priority. On success it stores the requested state in the
 * shared attach data and notifies it.
 */
namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class AgentSetAttach : Agent
    {
        /// <summary>
        /// Remembers whether Attach or Detach queued the current command, so SetParser records the
        /// matching state.
        /// </summary>
        private bool myAttach;
        private AttachData myData;

        public AgentSetAttach(AttachData data)
        {
            myData = data;
            Log.Card(InfoString() + " constructor");
            Access = AgentAccess.Idle;
            Priority = AgentPriority.Rush;
        }

        internal void Attach()
        {
            Log.Card(InfoString() + " Attach");
            ClearCmds();
            myAttach = true;
            AddCmd(
                new CmdAt(
                    this,
                    "AT+CGATT=1",
                    string.Empty,
                    20000 /* Milliseconds */,
                    new CmdAtHandler(SetParser)));
            Register();
        }

        internal void Detach()
        {
            Log.Card(InfoString() + " Detach");
            ClearCmds();
            myAttach = false;
            AddCmd(
                new CmdAt(
                    this,
                    "AT+CGATT=0",
                    string.Empty,
                    5000 /* Milliseconds */,
                    new CmdAtHandler(SetParser)));
            Register();
        }

        /// <summary>
        /// Success needs an OK result with exactly one stored response. Otherwise the failure is
        /// logged, Retry is returned and IsAttached keeps its old value.
        /// </summary>
        private AgentAction SetParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok &&
                cmd.ResponseCount == 1)
            {
                Log.Card(InfoString() + " CGATT set");
                myData.IsAttached = myAttach;
                myData.Notify(true);
                return AgentAction.Next;
            }
            else
            {
                Log.Error(InfoString() + " Failed to set CGATT");
                return AgentAction.Retry;
            }
        }
    }
}
