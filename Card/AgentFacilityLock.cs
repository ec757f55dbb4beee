/*
 * Drives the SIM PIN facility ("SC") and the phone lock facility ("PS") through AT+CLCK and
 * AT+CPWD commands, and keeps the shared FacilityLockData in step with the card. Each public
 * operation clears the agent's command list, queues a change command, then queues an AT+CLCK read
 * with mode 2 for the same facility, and registers the agent last. ParserOk records each change
 * command's result and error code and maps card errors to a FacilityLockResponse. ParserSC and
 * ParserPS then overwrite the lock state with what the card reports. myEnableSIMLock carries the
 * requested SIM lock state from the setter to ParserOk.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>Agent handling the SIM PIN lock and the phone lock</summary>
    internal class AgentFacilityLock : Agent
    {
        private FacilityLockData myData;
        private AgentLock myLockAgent;
        private bool myEnableSIMLock;

        /// <summary>Constructor</summary>
        internal AgentFacilityLock(FacilityLockData data, AgentLock agentLock)
        {
            myData = data;
            myLockAgent = agentLock;
            // Start with both locks treated as off and ClckRead false; ClckRead only turns true
            // once ParserPS has parsed a phone lock read.
            myData.PhoneLockState = PSLockState.StateOff;
            myData.IsActiveSC = false;
            myData.ClckRead = false;
            Access = AgentAccess.Sim;
            Period = 0;
        }

        /// <summary>Removes characters that would break a quoted AT command parameter</summary>
        private static string AtSafe(string value)
        {
            // A null value is passed through unchanged. Otherwise quotes, CR and LF are stripped,
            // so "12"34" becomes "1234" and cannot close the quoted parameter or end the command
            // line early.
            if (value == null)
            {
                return value;
            }
            return value.Replace("\"", "").Replace("\r", "").Replace("\n", "");
        }

        /// <summary>We're ready to go: ask for facilities</summary>
        internal void GetInitialScPsStates()
        {
            // Clearing first drops any commands still queued by an earlier call, so only this pair
            // runs.
            ClearCmds();
            CmdAt cmd1 = new CmdAt(this,
                "AT+CLCK=\"SC\",2", "+CLCK", 10000,
                new CmdAtHandler(this.ParserSC));
            AddCmd(cmd1);
            CmdAt cmd2 = new CmdAt(this,
                "AT+CLCK=\"PS\",2", "+CLCK", 10000,
                new CmdAtHandler(this.ParserPS));
            AddCmd(cmd2);
            // Register comes after both AddCmd calls so that the queue is complete when the agent
            // is handed over.
            Register();
        }

        /// <summary>Change the SIM PIN</summary>
        internal void ChangeScPin(string oldPin, string newPin)
        {

            ClearCmds();
            // This is set before the change runs. ParserOk leaves IsActiveSC alone for AT+CPWD, so
            // the queued SC read replaces this value with the card's.
            myData.IsActiveSC = true;

            CmdAt cmd0 = new CmdAt(this,
          "AT+CPWD=\"SC\",\"" + AtSafe(oldPin) + "\",\"" + AtSafe(newPin) + "\"",
          "", 10000,
          new CmdAtHandler(this.ParserOk));
            AddCmd(cmd0);
            CmdAt cmd1 = new CmdAt(this,
                "AT+CLCK=\"SC\",2", "+CLCK", 10000,
                new CmdAtHandler(this.ParserSC));
            AddCmd(cmd1);
            Register();
        }

        /// <summary>Activate the SIM PIN lock</summary>
        internal void SetSimPinLockActive(string pin1)
        {
            ClearCmds();
            // Recorded before queuing, so ParserOk can copy it into IsActiveSC when the
            // AT+CLCK="SC" command returns Ok.
            myEnableSIMLock = true;
            CmdAt cmd = new CmdAt(this,
                "AT+CLCK=\"SC\",1,\"" + AtSafe(pin1) + "\"",
                "", 10000,
                new CmdAtHandler(this.ParserOk));
            AddCmd(cmd);
            // This appends the SC read and registers. It does not clear the list, so it must
            // follow the command added above.
            SetSimPinLockCommon();
        }

        /// <summary>Deactivate the SIM PIN lock</summary>
        internal void SetSimPinLockInactive(string pin1)
        {
            ClearCmds();
            myEnableSIMLock = false;
            CmdAt cmd = new CmdAt(this,
                "AT+CLCK=\"SC\",0,\"" + AtSafe(pin1) + "\"",
                "", 10000,
                new CmdAtHandler(this.ParserOk));
            AddCmd(cmd);
            SetSimPinLockCommon();
        }

        /// <summary>Read back the SIM PIN lock state</summary>
        internal void SetSimPinLockCommon()
        {
            CmdAt cmd = new CmdAt(this,
                "AT+CLCK=\"SC\",2", "+CLCK", 10000,
                new CmdAtHandler(this.ParserSC));
            AddCmd(cmd);
            Register();
        }

        /// <summary>Activate the phone lock</summary>
        internal void SetPhoneLockActive(string code, bool isAuto)
        {
            ClearCmds();
            // isAuto selects CLCK mode 1 (StateAuto) or mode 10 (StateOn). The state is set before
            // the card answers, and ParserPS corrects it from the read-back.
            if (isAuto)
            {
                // Automatic lock is the "1 set"
                myData.PhoneLockState = PSLockState.StateAuto;
                CmdAt cmd = new CmdAt(this,
                    "AT+CLCK=\"PS\",1,\"" + AtSafe(code) + "\"", "", 10000,
                    new CmdAtHandler(this.ParserOk));
                AddCmd(cmd);
            }
            else
            {
                // "10 set" 
                myData.PhoneLockState = PSLockState.StateOn;
                CmdAt cmd = new CmdAt(this,
                    "AT+CLCK=\"PS\",10,\"" + AtSafe(code) + "\"", "", 10000,
                    new CmdAtHandler(this.ParserOk));
                AddCmd(cmd);
            }
            SetPhoneLockCommon();
        }

        /// <summary>Deactivate the phone lock</summary>
        internal void SetPhoneLockInactive(string code, bool isAuto)
        {
            ClearCmds();
            myData.PhoneLockState = PSLockState.StateOff;
            CmdAt cmd = new CmdAt(this,
                "AT+CLCK=\"PS\",0,\"" + AtSafe(code) + "\"", "", 10000,
                new CmdAtHandler(this.ParserOk));
            AddCmd(cmd);
            SetPhoneLockCommon();
        }

        /// <summary>Read back the phone lock state</summary>
        internal void SetPhoneLockCommon()
        {
            CmdAt cmd = new CmdAt(this,
                "AT+CLCK=\"PS\",2", "+CLCK", 10000,
                new CmdAtHandler(this.ParserPS));
            AddCmd(cmd);
            Register();
        }

        /// <summary>Change the phone lock code</summary>
        internal void ChangePhoneLockCode(string oldCode, string newCode, bool isAuto)
        {
            ClearCmds();
            if (isAuto)
            {
                myData.PhoneLockState = PSLockState.StateAuto;
            }
            else
            {
                myData.PhoneLockState = PSLockState.StateOn;
            }
            CmdAt cmd0 = new CmdAt(this,
                "AT+CPWD=\"PS\",\"" + AtSafe(oldCode) + "\",\"" + AtSafe(newCode) + "\"",
                "", 10000,
                new CmdAtHandler(this.ParserOk));
            AddCmd(cmd0);
            CmdAt cmd1 = new CmdAt(this,
                "AT+CLCK=\"PS\",2", "+CLCK", 10000,
                new CmdAtHandler(this.ParserPS));
            AddCmd(cmd1);
            Register();
        }

        /// <summary>Receive the result of a lock command</summary>
        private AgentAction ParserOk(CmdAt cmd)
        {
            // Runs on every result, successful or not, before the outcome is examined.
            myLockAgent.GetUnlockRetries();
            myData.LatestATCmdResult = cmd.Result;
            myData.ErrorCode = cmd.ErrorCode;
            if (cmd.Result == ATCmdResult.Ok)
            {
                // Only a SIM lock command sets IsActiveSC from myEnableSIMLock; the phone lock and
                // CPWD commands leave it, as no SC read-back follows the phone lock ones.
                if (cmd.Command.StartsWith("AT+CLCK=\"SC\""))
                {
                    myData.IsActiveSC = myEnableSIMLock;
                }
                myData.FacilityLockResponse = FacilityLockResponse.ResponseOk;
                myData.Notify(true);
                return AgentAction.Next;
            }
            else
            {
                // The first response line is compared as an exact string, so any other error text
                // falls to the default case.
                switch (cmd.ResponseLine(0))
                {
                    case "+CME ERROR: 16":
                        // Any command containing "SC" (AT+CLCK="SC",… or AT+CPWD="SC",…) reports a
                        // bad PIN. A "PS" command reports a bad phone lock code.
                        if (cmd.Command.Contains("SC"))
                        {
                            myData.FacilityLockResponse = FacilityLockResponse.ResponseBadPin;
                        }
                        else
                        {
                            myData.FacilityLockResponse = FacilityLockResponse.ResponseBadPhoneLockCode;
                        }
                        myData.Notify(true);
                        return AgentAction.Next;
                    case "+CME ERROR: 12":
                        // PUK required will be handled by agent lock
                        myData.FacilityLockResponse = FacilityLockResponse.ResponsePukRequired;
                        // This is the only error path that returns Abort instead of Next, after
                        // starting the lock agent and notifying.
                        myLockAgent.Start();
                        break;
                    default:
                        // "+CME ERROR: 3" not Allowed if the phone is alone
                        // and the user tries to deactivate the phone lock. As for a wrong code, the
                        // queued read-back still runs, so the state set before the command is
                        // replaced by the card's.
                        myData.FacilityLockResponse = FacilityLockResponse.ResponseOther;
                        myData.Notify(true);
                        return AgentAction.Next;
                }
                myData.Notify(true);
                return AgentAction.Abort;
            }
        }

        /// <summary>Receive the SC level</summary>
        private AgentAction ParserSC(CmdAt cmd)
        {
            // At least two response lines are required, and the first is read as the +CLCK line.
            // Fewer lines or a non-Ok result returns ImmediateRetry without touching the data.
            if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount >= 2)
            {
                // "+CLCK: 1" sets IsActiveSC to true and "+CLCK: 0" sets it to false. Any '1' in
                // the line counts.
                myData.IsActiveSC = cmd.ResponseLine(0).Contains("1");
                myData.Notify(true);
                return AgentAction.Next;
            }
            else
            {
                return AgentAction.ImmediateRetry;
            }
        }


        /// <summary>Receive the PS level</summary>
        private AgentAction ParserPS(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount >= 2)
            {
                // "10" is tested before "1" because "10" also contains "1". "+CLCK: 10" gives
                // StateOn, "+CLCK: 1" gives StateAuto, and "+CLCK: 0" gives StateOff.
                if (cmd.ResponseLine(0).Contains("10"))
                {
                    myData.PhoneLockState = PSLockState.StateOn;
                }
                else if (cmd.ResponseLine(0).Contains("1"))
                {
                    myData.PhoneLockState = PSLockState.StateAuto;
                }
                else
                {
                    myData.PhoneLockState = PSLockState.StateOff;
                }
                myData.ClckRead = true;
                myData.Notify(true);
                return AgentAction.Next;
            }
            else
            {
                return AgentAction.ImmediateRetry;
            }
        }
    }
}
