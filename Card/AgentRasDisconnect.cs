using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Hangs up the dial-up connection. The resulting state comes back through the RAS events
    /// that ConnectRas subscribes to.
    /// </summary>
    internal class AgentRasDisconnect : Agent
    {
        private IRas myRas;

        internal AgentRasDisconnect(IRas ras)
        {
            myRas = ras;
            Priority = AgentPriority.Rush;
            Access = AgentAccess.Disconnecting;
            AddCmd(new CmdOs(this, "RasHangUp", new CmdOsHandler(HangUp)));
        }

        /// <summary>Makes the agent runnable again after StopAgents.</summary>
        internal void Start()
        {
            Access = AgentAccess.Disconnecting;
        }

        internal void Disconnect()
        {
            Log.Card("AgentRasDisconnect Disconnect");
            Register();
        }

        private AgentAction HangUp(CmdOs cmd)
        {
            myRas.HangUp();
            cmd.Notify("HangUp");
            return AgentAction.Next;
        }
    }
}
