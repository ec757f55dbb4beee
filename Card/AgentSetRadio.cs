using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Sets the radio function level with AT+CFUN (3GPP 27.007 8.2): 1 full, 5 GSM only, 6 WCDMA
    /// only, 4 radio off, 0 minimum functionality. RadioData shows the change while it runs
    /// (IsTurningOn / IsTurningOff / IsShuttingDown) and the settled state once the card answered.
    /// </summary>
    internal class AgentSetRadio : Agent
    {
        private RadioData myData;
        private ICardCore myCard;
        private HardwareData myHardware;

        internal AgentSetRadio(RadioData data, ICardCore card, HardwareData hardware)
        {
            myData = data;
            myCard = card;
            myHardware = hardware;
            // Runs whether the radio is on or off, and while the SIM is locked.
            Access = AgentAccess.Radio | AgentAccess.Locked;
            Priority = AgentPriority.Rush;
            Log.Card(InfoString() + " constructor");
        }

        /// <summary>Turns the radio on at the given level; the level is kept as LastCfunSent.</summary>
        internal void EnableRadio(int level)
        {
            myCard.LastCfunSent = level;
            SetLevel(level, true, false);
        }

        /// <summary>Turns the radio off (level 4) and keeps it off on resume.</summary>
        internal void DisableRadio()
        {
            myCard.LastCfunSent = 4;
            SetLevel(4, false, false);
        }

        /// <summary>
        /// Turns the radio off for exit or suspend. LastCfunSent keeps the level to restore.
        /// </summary>
        internal void ShutDownRadio()
        {
            SetLevel(4, false, true);
        }

        /// <summary>Full functionality (level 1).</summary>
        internal void SetFunctionFull()
        {
            myCard.LastCfunSent = 1;
            SetLevel(1, true, false);
        }

        /// <summary>Minimum functionality (level 0).</summary>
        internal void SetFuncMinimal()
        {
            myCard.LastCfunSent = 0;
            SetLevel(0, false, false);
        }

        private void SetLevel(int level, bool turningOn, bool shuttingDown)
        {
            Log.Card(InfoString() + " AT+CFUN=" + level + " on " + myHardware.Model);
            myData.IsTurningOn = turningOn;
            myData.IsTurningOff = !turningOn;
            myData.IsShuttingDown = shuttingDown;
            myData.Notify(myData.IsValid);
            ClearCmds();
            AddCmd(new CmdAt(this, "AT+CFUN=" + level, string.Empty, 5000, new CmdAtHandler(SetParser)));
            Register();
        }

        /// <summary>
        /// The set command answers OK alone. The pending flags then become the settled state. A
        /// timeout while shutting down counts as done, since the card may not answer then. Other
        /// failures retry while RadioEnableRetries lasts, then the change is given up.
        /// </summary>
        private AgentAction SetParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 1)
            {
                Log.Card(InfoString() + " CFUN set");
                myData.IsOn = myData.IsTurningOn;
                myData.IsRadioShutdown = myData.IsShuttingDown;
                myData.IsTurningOn = false;
                myData.IsTurningOff = false;
                myData.Notify(true);
                return AgentAction.Next;
            }
            if (cmd.Result == ATCmdResult.Timeout && myData.IsShuttingDown)
            {
                myData.IsRadioShutdown = true;
                myData.IsTurningOn = false;
                myData.IsTurningOff = false;
                myData.Notify(true);
                return AgentAction.Abort;
            }
            Log.Error(InfoString() + " Failed to set CFUN");
            if (myData.RadioEnableRetries > 0)
            {
                myData.RadioEnableRetries--;
                return AgentAction.Retry;
            }
            myData.IsTurningOn = false;
            myData.IsTurningOff = false;
            myData.IsShuttingDown = false;
            myData.Notify(myData.IsValid);
            return AgentAction.Abort;
        }
    }
}
