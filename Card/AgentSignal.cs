/*
 * Signal readings are written into the shared SignalData and observers are notified only when a
 * value changes or a valid reading becomes invalid. The card type passed to Start picks the
 * command and parser, so only one of the two parsers runs for a given start.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Polls signal strength every 5 seconds while idle or connected, using +CIND on Calvalin cards
    /// and +CSQ on all others.
    /// </summary>
    class AgentSignal : Agent
    {
        SignalData myData;

        /////////////////////////////////////////////////////////////////////
        public AgentSignal(SignalData data)
        {
            myData = data;
            Access = AgentAccess.Idle | AgentAccess.Connected;
            // The constructor queues nothing. Polling begins only when Start is called.
            Period = 5000;
        }
        
        ////////////////////////////////////////////////////////////////////
       internal void Start(CardType type)
       {
            // Clearing first makes a second Start replace the earlier command instead of adding a
            // second poll.
            ClearCmds();

            switch (type)
            {
                case CardType.Calvalin:
                    AddCmd(new CmdAt(this, "AT+CIND?", "+CIND", 5 * 1000, new CmdAtHandler(CindParser)));
                    break;
                default:
                    AddCmd(new CmdAt(this, "AT+CSQ", "+CSQ", 5 * 1000, new CmdAtHandler(CsqParser)));
                    break;
            }
            Register();
        }
        
        /////////////////////////////////////////////////////////////////////
        private AgentAction CsqParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                int tmp;
                string[] temp = Utilities.ParseLine(cmd.ResponseLine(0));

                // Only the first field is read, and values of 33 or more are treated as invalid. A
                // reply of 99, for example, takes the else branch.
                if (temp.Length > 0 && Int32.TryParse(temp[0], out tmp) && tmp < 33)
                {
                    if (!myData.IsValid || tmp != myData.Csq)
                    {
                        myData.Csq = tmp;
                        // dBm is derived as -113 + 2 × CSQ. For example, CSQ 20 gives -73 dBm.
                        myData.Dbm = -113 + (tmp * 2);
                        myData.Bars = (SignalStrength)SignalStrength.ZeroBars;
                        myData.Notify(true);
                    }
                }
                else
                {
                    Log.Card(InfoString() + " Invalid CSQ");
                    // The reset to -113 dBm and zero bars happens only on the change from valid to
                    // invalid, and is announced with Notify(false).
                    if (myData.IsValid)
                    {
                        myData.Dbm = -113;
                        myData.Csq = 0;
                        myData.Bars = (SignalStrength)SignalStrength.ZeroBars;
                        myData.Notify(false);
                    }
                }
            }
            return AgentAction.Next;
        }

        ////////////////////////////////////////////////////////////////////
        private AgentAction CindParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                int tmp;
                string[] temp = Utilities.ParseLine(cmd.ResponseLine(0));
                // The second field (index 1) holds the signal level.
                if (temp.Length > 1 && Int32.TryParse(temp[1], out tmp))
                {
                    /////////////////////////////////////////////////////
                    // override work around for the IPAQ
                    // There is a conflict with the Signal setting to 5 in the CindParser
                    /////////////////////////////////////////////////////
                    if (tmp > 5)
                    {
                        // Values above 5 are capped, so 7 is stored as 5 bars.
                        tmp = 5;
                    }

                    // The comparison uses the capped value, so repeated readings above 5 do not
                    // re-notify.
                    if (!myData.IsValid || tmp != (int)myData.Bars)
                    {
                        Log.Card("AgentSignal CIND bars = " + tmp);
                        myData.Bars = (SignalStrength)tmp;
                        myData.Notify(true);
                    }
                }
                else
                {
                    Log.Card(InfoString() + " Invalid CIND");
                    if (myData.IsValid)
                    {
                        myData.Bars = (SignalStrength)SignalStrength.ZeroBars;
                        myData.Notify(false);
                    }
                }
            }
            // A non-OK reply changes nothing and returns Next, the same as a successful one.
            return AgentAction.Next;
        }
    }
}
