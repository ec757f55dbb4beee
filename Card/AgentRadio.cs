/*
 * Polls AT+CFUN? and keeps RadioData's on/off state and function level current. When the card is
 * resuming, it restarts locking and re-sends the last CFUN level. On the first "on" reply at level
 * 1, 5 or 6, it may start the E2CFUN agent for listed models. Polling begins in the constructor,
 * and the handler returns Retry whenever the reply cannot be used.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    class AgentRadio : Agent
    {
        RadioData myData;
        ICardCore myCard;

        /////////////////////////////////////////////////////////////////////
        internal AgentRadio(RadioData data, ICardCore card)
        {
            myData = data;
            myCard = card;
            // The poll command is queued and registered in the constructor, with a 5000 period. It
            // is allowed in the Init, Locked, RadioOff and NoService access levels.
            AddCmd(new CmdAt(this, "AT+CFUN?", "+CFUN", 5 * 1000, new CmdAtHandler(GetParser)));
            Access = AgentAccess.Init | AgentAccess.Locked | AgentAccess.RadioOff | AgentAccess.NoService;
            Period = 5 * 1000;
            Log.Card(InfoString() + " constructor");
            Register();
        }

        //////////////////////////////////////////////////////////////////
        private AgentAction GetParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                int tmp;
                bool isOn;

                string[] temp = Utilities.ParseLine(cmd.ResponseLine(0));

                // Only a reply with exactly one field is used. Anything else falls through to the
                // failure path at the end.
                if (temp.Length == 1)
                {
                    // If parsing fails, TryParse leaves tmp at 0, which the code below treats as
                    // radio off.
                    int.TryParse(temp[0], out tmp);

                    /////////////////////////////////////////////////////////
                    // OVERRIDE
                    // Force the cmdcenter to keep the correct state
                    // until we know for sure the phone was reset
                    /////////////////////////////////////////////////////////
                    if ( myData.E2CfunPending != -1)
                    {
                        // A pending level replaces what the modem reported, and is reset to -1 so
                        // it is applied to one reply only.
                        tmp = myData.E2CfunPending; 
                        myData.E2CfunPending = -1;
                    }

                    // Levels 0 and 4 count as off. Every other level, including 1, 5 and 6, counts
                    // as on.
                    if ((tmp == 0) || (tmp == 4))
                        isOn = false;
                    else
                        isOn = true;

                    myData.FunctionLevel = tmp;
                    myData.LastCfunRecv = tmp;

                    /////////////////////////////////////////////////////////
                    if (!myData.IsValid || isOn != myData.IsOn || 
                        ((Agent.TheAgency.AccessLevel == AgentAccess.RadioOff) && isOn))
                    /////////////////////////////////////////////////////////
                    {
                        // Observers are notified when the data was invalid, when on/off changed,
                        // or when the agency is at RadioOff while the reply says on.
                        Log.Card("AgentRadio Notify new state (" + isOn + ")");
                        myData.IsOn = isOn;
                        myData.Notify(true);
                    }
                    else
                        Log.Card("AgentRadio no change");

                    /////////////////////////////////////////////////////////
                    // RESUMING handling
                    // The +CFUN? actually resumes the system if JP6.1
                    /////////////////////////////////////////////////////////
                    if (myCard.Startup.IsResuming)
                    {
                        Log.Card("Resuming CFUN="+myCard.LastCfunSent.ToString()+" W_disable=" 
                            + myCard.Hardware.Radio.LastWDisableRecv);
                        // The resume branch runs once: IsResuming is cleared before any resume
                        // action is taken.
                        myCard.Startup.IsResuming = false;
                        if (!myCard.Startup.CardRestarted)
                        {
                            // The lock agent is restarted only if the card did not restart during
                            // the resume.
                            myCard.Hardware.AgentLock.Start();
                        }
                        /////////////////////////////////////////////////////
                        // JP6.1. If resume command best to resend CFUN
                        // incase there is a timing issue
                        /////////////////////////////////////////////////////
                        
                        // fix for 5=>1=>5 broken PDP
                        if ((myCard.LastCfunSent != 4) 
                            && (myCard.LastCfunSent != 0))
                        {
                            // The last sent level is re-sent with one retry, unless it was 0 or 4.
                            // Off levels are only logged.
                            myCard.Hardware.Radio.RadioEnableRetries = 1;
                            myCard.Hardware.EnableGsmRadio(myCard.LastCfunSent);
                        }
                        else
                        {
                            Log.Card("Not resuming. Last CFUN= " 
                                + myCard.LastCfunSent.ToString()
                                + " LastWDisable = " + myData.LastWDisableRecv.ToString());
                        }
                    }

                    /////////////////////////////////////////////////////
                    if(isOn && !myData.CfunEnableSent) 
                    {
                        if ((myData.FunctionLevel == 1) || (myData.FunctionLevel == 5) || (myData.FunctionLevel == 6))
                        {
                            // The flag is set as soon as the level qualifies, even if no model
                            // below matches, so the model check runs once until something clears
                            // the flag.
                            myData.CfunEnableSent = true;
                            // 2007-09-18 override - use CFUN=5 on F312
                            //            to avoid the O2 modem bug
                            int index;
                            for (index = 0; index < RasDevice.E2CfunList.Count; index++)
                            {
                                // A model matches if its name contains any entry of E2CfunList and
                                // its version does not contain "R1A01". The first match triggers
                                // SetE2Cfun and ends the loop.
                                if (myCard.Hardware.Information.Model.Contains(RasDevice.E2CfunList[index])
                                    && !myCard.Hardware.Information.Version.Contains("R1A01"))
                                {
                                    myCard.Hardware.AgentSetRadioE2Cfun.SetE2Cfun();
                                    break;
                                }
                            }
                        }
                    }
                    return AgentAction.Next;
                }
            }
            // Reached when the result is not OK or the field count is not 1. The data is marked
            // invalid and the command is retried.
            myData.IsValid = false;
            Log.Error("AgentRadio Failed to get CFUN");
            return AgentAction.Retry;
        }
    } // end of class
}
