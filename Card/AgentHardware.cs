using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Reads the card's identification (3GPP 27.007 5.2-5.4): model (AT+CGMM), revision
    /// (AT+CGMR) and serial number / IMEI (AT+CGSN), and resets the card (AT+CFUN=1,1).
    /// </summary>
    internal class AgentHardware : Agent
    {
        private HardwareData myData;

        internal AgentHardware(HardwareData data)
        {
            myData = data;
            // Identification needs no SIM PIN, so it also runs while locked.
            Access = AgentAccess.Sim | AgentAccess.Locked;
            Priority = AgentPriority.Normal;
            Log.Card(InfoString() + " constructor");
            AddIdentificationCmds();
        }

        private void AddIdentificationCmds()
        {
            AddCmd(new CmdAt(this, "AT+CGMM", string.Empty, 5000, new CmdAtHandler(ModelParser)));
            AddCmd(new CmdAt(this, "AT+CGMR", string.Empty, 5000, new CmdAtHandler(VersionParser)));
            AddCmd(new CmdAt(this, "AT+CGSN", string.Empty, 5000, new CmdAtHandler(SerialNumberParser)));
        }

        /// <summary>
        /// Resets the card; ResetDone is set and notified once the card accepted it. The card
        /// then restarts and is identified again when it comes back.
        /// </summary>
        internal void ResetDevice()
        {
            Log.Card(InfoString() + " ResetDevice");
            ClearCmds();
            myData.ResetDone = false;
            AddCmd(new CmdAt(this, "AT+CFUN=1,1", string.Empty, 10000, new CmdAtHandler(ResetParser)));
            Register();
        }

        /// <summary>
        /// The answer is one information line and OK. The line is the value itself, or the value
        /// after the command's own tag ("+CGMM: GC99") on cards that tag it.
        /// </summary>
        private static string Value(CmdAt cmd, string tag)
        {
            if (cmd.Result != ATCmdResult.Ok || cmd.ResponseCount != 2)
            {
                return null;
            }
            string line = cmd.ResponseLine(0).Trim();
            if (line.StartsWith(tag))
            {
                line = line.Substring(tag.Length).Trim(new char[] { ':', ' ' });
            }
            return line.Trim(new char[] { '"', ' ' });
        }

        private AgentAction ModelParser(CmdAt cmd)
        {
            string value = Value(cmd, "+CGMM");
            if (value == null)
            {
                Log.Error(InfoString() + " Failed to get CGMM");
                return AgentAction.Retry;
            }
            myData.Model = value;
            return AgentAction.Next;
        }

        private AgentAction VersionParser(CmdAt cmd)
        {
            string value = Value(cmd, "+CGMR");
            if (value == null)
            {
                Log.Error(InfoString() + " Failed to get CGMR");
                return AgentAction.Retry;
            }
            myData.Version = value;
            return AgentAction.Next;
        }

        /// <summary>Last of the identification commands: the data is notified here.</summary>
        private AgentAction SerialNumberParser(CmdAt cmd)
        {
            string value = Value(cmd, "+CGSN");
            if (value == null)
            {
                Log.Error(InfoString() + " Failed to get CGSN");
                return AgentAction.Retry;
            }
            myData.SerialNumber = value;
            myData.Notify(true);
            return AgentAction.Next;
        }

        /// <summary>
        /// Puts the identification commands back for the next Register and ends this run.
        /// </summary>
        private AgentAction ResetParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                myData.ResetDone = true;
                myData.Notify(true);
            }
            else
            {
                Log.Error(InfoString() + " Reset failed");
            }
            ClearCmds();
            AddIdentificationCmds();
            return AgentAction.Abort;
        }
    }
}
