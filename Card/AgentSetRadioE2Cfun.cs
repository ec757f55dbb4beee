using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Turns on the card's unsolicited *E2CFUN reports (AT*E2CFUN=1), which tell the function
    /// level and the W_Disable switch (SystemHardware.OnE2CfunReceived).
    /// </summary>
    internal class AgentSetRadioE2Cfun : Agent
    {
        internal AgentSetRadioE2Cfun()
        {
            Access = AgentAccess.Radio | AgentAccess.Locked;
            Priority = AgentPriority.Rush;
            Log.Card(InfoString() + " constructor");
        }

        internal void SetE2Cfun()
        {
            Log.Card(InfoString() + " SetE2Cfun");
            ClearCmds();
            AddCmd(new CmdAt(this, "AT*E2CFUN=1", string.Empty, 5000, new CmdAtHandler(SetParser)));
            Register();
        }

        private AgentAction SetParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                return AgentAction.Next;
            }
            Log.Error(InfoString() + " Failed to set *E2CFUN");
            return AgentAction.Retry;
        }
    }
}
