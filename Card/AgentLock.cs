/*
 * Tracks the SIM lock state and runs PIN and PUK unlocks. Start queues AT*EPIN? (remaining attempt
 * counts into LockRetryData), AT+CPIN? (lock type into LockData) and AT*EPIN? again. Unlock and
 * UnlockPuk queue the AT+CPIN= entry command ahead of those same three queries, so counts and lock
 * state are refreshed after each attempt. The counts are read before CPIN because a PH-NET PIN
 * answer is mapped using the network unblock count. GetUnlockRetries runs a single EPIN query with
 * a looser parser.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// The inital command we send will be AT*EPIN?
    /// </summary>
    internal class AgentLock : Agent
    {
        LockData myLockData;
        UnlockData myUnlockData;
        LockRetryData myLockRetryData;

        internal AgentLock(LockData lockData, UnlockData unlockData, LockRetryData retryData) 
        {
            Priority = AgentPriority.Normal;
            Access = AgentAccess.Locked|AgentAccess.RadioOff|AgentAccess.NoService|AgentAccess.Idle|AgentAccess.Disconnecting|AgentAccess.Connecting|AgentAccess.Connected;
            myLockData = lockData;
            myUnlockData = unlockData;
            myLockRetryData = retryData;
        }

        internal void Start()
        {
            Log.Card("AgentLock Start");
            ClearCmds();
            AddCmd(new CmdAt(this, "AT*EPIN?", "*EPIN", 10000, new CmdAtHandler(EpinParser)));
            AddCmd(new CmdAt(this, "AT+CPIN?", "+CPIN", 10000, new CmdAtHandler(QueryParser)));
            AddCmd(new CmdAt(this, "AT*EPIN?", "*EPIN", 10000, new CmdAtHandler(EpinParser)));
            Register();
        }

        private AgentAction EpinParser(CmdAt cmd)
        {
            // The error code is stored before the result is checked, so it is overwritten even
            // when the command succeeds.
            myLockRetryData.CMEErrorCode = cmd.ErrorCode;
            // At least two response lines are required, and the first must hold exactly eight
            // comma-separated counts. E.g. "3,10,2,10,5,0,0,0" gives Chv1 3, Unbl_chv1 10, Chv2 2,
            // Unbl_chv2 10 and Unbl_network 5. A non-numeric field makes int.Parse throw
            // FormatException.
            if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount >= 2)
            {
                Log.Card(InfoString()+" EPIN Status: "+cmd.ResponseLine(0));
                string [] values = cmd.ResponseLine(0).Split(',');
                if(values.Length == 8)
                {
                    myLockRetryData.Chv1 = int.Parse(values[0]);
                    myLockRetryData.Chv2 = int.Parse(values[2]);
                    myLockRetryData.Unbl_chv1 = int.Parse(values[1]);
                    myLockRetryData.Unbl_chv2 = int.Parse(values[3]);
                    myLockRetryData.Unbl_network = int.Parse(values[4]);
                    myLockRetryData.Unbl_parm6 = int.Parse(values[5]);
                    myLockRetryData.Unbl_parm7 = int.Parse(values[6]);
                    myLockRetryData.Unbl_parm8 = int.Parse(values[7]);
                    myLockRetryData.Notify(true);
                    return(AgentAction.Next);
                }
                else
                {
                    return(AgentAction.Retry);
                }
            }
            if(cmd.Result == ATCmdResult.CmeError)
            {
                // For fastboot, we need a while before that card will
                // be ready, so on errors we need to retry
                if(cmd.ErrorCode == 3)
                {
                    Log.Card(InfoString()+" EPIN CME ERROR 3 means card is busy");
                    return (AgentAction.Retry);
                }
                else
                {
                    // Any CME code other than 3 is taken as no SIM and reported through
                    // UpdateType, and Next is returned rather than Retry.
                    Log.Card(InfoString()+" EPIN Error.  Assume Sim not inserted");
                    UpdateType(LockType.NoSim, string.Empty); // fill in state info
                    return (AgentAction.Next);
                }
            }
            Log.Warning(InfoString()+" EPIN failed");
            // With IsValid false, the next UpdateType call notifies even if the lock type is
            // unchanged.
            myLockData.IsValid = false; // because we have never succesfully queried and received a response
            return(AgentAction.Retry);
        }

        private AgentAction QueryParser(CmdAt cmd)
        {
            // The result and error code are copied into LockData on every answer, before any
            // parsing.
            myLockData.LatestATCmdresult = cmd.Result;
            myLockData.ErrorCode = cmd.ErrorCode;
            if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount >= 2)
            {
                Log.Card(InfoString()+" CPIN Status: "+cmd.ResponseLine(0));
                LockType type;
                string text = cmd.ResponseLine(0);
                // The first response line is matched exactly; any other text maps to Unknown and
                // is still reported.
                switch(text)
                {
                    case "READY":
                        type = LockType.Ready;
                        break;
                    case "SIM PIN":
                        type = LockType.Sim;
                        break;
                    case "SIM PUK":
                    case "SIM PUK2":
                        type = LockType.Puk;
                        break;
                    case "PH-SIM PIN":
                        type = LockType.Phone;
                        break;
                    case "PH-NET PIN":
                      // We are showing the network lock immediately, but
                      // perhaps the unlock retry number should be the arbitrator
                        if(myLockRetryData.Unbl_network > 0)
                        {
                            type = LockType.Network;
                        }
                        else
                        {
                            type = LockType.Network0Retry;
                        }
                        break;
                    default:
                        type = LockType.Unknown;
                        break;
                }
                UpdateType(type, text); // fill in state info
                return(AgentAction.Next);
            }
            if(cmd.Result == ATCmdResult.CmeError)
            {
                // For fastboot, we need a while before that card will
                // be ready, so on errors we need to retry
                if(cmd.ErrorCode == 3)
                {
                    Log.Card(InfoString()+" CPIN CME ERROR 3 means card is busy");
                    return (AgentAction.Retry);
                }
                else
                {
                    Log.Card(InfoString()+" CPIN Error.  Assume Sim not inserted");
                    UpdateType(LockType.NoSim, string.Empty); // fill in state info
                    // Unlike the EPIN path, a non-busy CPIN error returns Retry after reporting
                    // NoSim.
                    return (AgentAction.Retry); // retry til we get a sim card inserted
                }
            }
            Log.Warning(InfoString()+" CPIN failed");
            myLockData.IsValid = false; // because we have never succesfully queried and received a response
            return(AgentAction.Retry);
        }

        private void UpdateType(LockType type, string response)
        {
            // has type changed?
            if(!myLockData.IsValid || type != myLockData.Lock)
            {
                myLockData.Lock = type;
                myLockData.LockString = response;
                myLockData.Notify(true); // update subscribers
            }
        }  

        internal void Unlock(string pin) 
        {
            Log.Card(InfoString()+" Unlock SIM");
            myUnlockData.IsSimUnlocking = true;
            myUnlockData.Success = false;
            myUnlockData.Notify(true); // update subscribers
            // The PIN is inserted between quotes unchanged, e.g. 1234 becomes AT+CPIN="1234".
            string at = string.Format("AT+CPIN=\"{0}\"", pin);
            // Clearing drops any commands queued by Start, so this sequence replaces them.
            ClearCmds();
            AddCmd(new CmdAt(this, at, null, 10000, new CmdAtHandler(UnlockParser)));
            AddCmd(new CmdAt(this, "AT*EPIN?", "*EPIN", 10000, new CmdAtHandler(EpinParser)));
            AddCmd(new CmdAt(this, "AT+CPIN?", "+CPIN", 10000, new CmdAtHandler(QueryParser)));
            AddCmd(new CmdAt(this, "AT*EPIN?", "*EPIN", 10000, new CmdAtHandler(EpinParser)));
            Register();
        }

        private AgentAction UnlockParser(CmdAt cmd)
        {
            // reset valid flag so new info will cause a notify
            if(cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 1)
            {
                Log.Card(InfoString()+" CPIN unlocked");
                System.Threading.Thread.Sleep(250);
                // Resetting IsValid and Lock makes the following CPIN query notify with the new
                // lock type, even if it matches the old one. The 250 ms sleep before this blocks
                // the calling thread.
                myLockData.IsValid = false;
                myLockData.Lock = LockType.Unknown;
                myLockData.LockString = string.Empty;
                myUnlockData.IsSimUnlocking = false;
                myUnlockData.Success = true;
                myUnlockData.Notify(true); // update subscribers
                return(AgentAction.Next);
            }
            Log.Error(InfoString()+" CPIN= Failed "+cmd.ErrorCode.ToString());
            myUnlockData.IsSimUnlocking = false;
            myUnlockData.Success = false;
            // On failure subscribers are told only for error code 16; for other codes the flags
            // are cleared silently. Next is returned either way, failure included.
            if (cmd.ErrorCode == 16)
               myUnlockData.Notify(true); // update subscribers
            return(AgentAction.Next);
        }

        public void UnlockPuk(string puk, string pin) 
        {
            Log.Card(InfoString()+" Unlock SIM Puk");
            myUnlockData.IsSimUnlocking = true;
            myUnlockData.Success = false;
            myUnlockData.Notify(true); // update subscribers
            // Both values are quoted, PUK first, e.g. AT+CPIN="12345678","1234"; the rest matches
            // Unlock.
            string at = string.Format("AT+CPIN=\"{0}\",\"{1}\"", puk, pin);
            ClearCmds();
            AddCmd(new CmdAt(this, at, null, 10000, new CmdAtHandler(UnlockParser)));
            AddCmd(new CmdAt(this, "AT*EPIN?", "*EPIN", 10000, new CmdAtHandler(EpinParser)));
            AddCmd(new CmdAt(this, "AT+CPIN?", "+CPIN", 10000, new CmdAtHandler(QueryParser)));
            AddCmd(new CmdAt(this, "AT*EPIN?", "*EPIN", 10000, new CmdAtHandler(EpinParser)));
            Register();
        }

        internal void GetUnlockRetries() 
        {
            ClearCmds();
            AddCmd(new CmdAt(this, "AT*EPIN?", "*EPIN", 10000, new CmdAtHandler(EpinStatusParser)));
            Register();
        }

        private AgentAction EpinStatusParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount >= 2)
            {
                Log.Card(InfoString()+" EPIN Status: "+cmd.ResponseLine(0));
                string [] values = cmd.ResponseLine(0).Split(',');
                // Four or eight fields are accepted, but only the first four are read, so the
                // network and other unblock counts keep their earlier values.
                if(values.Length == 8 || values.Length == 4)
                {
                    myLockRetryData.Chv1 = int.Parse(values[0]);
                    myLockRetryData.Chv2 = int.Parse(values[2]);
                    myLockRetryData.Unbl_chv1 = int.Parse(values[1]);
                    myLockRetryData.Unbl_chv2 = int.Parse(values[3]);
                    myLockRetryData.Notify(true);
                    return(AgentAction.Next);
                }
                else
                {
                    return(AgentAction.Retry);
                }
            }
            // A non-OK result, or OK with fewer than two lines, returns Retry; unlike EpinParser,
            // the error code is not stored.
            Log.Card(InfoString()+" EPIN CME ERROR");
            return(AgentAction.Retry);
        }
    }
}
