/*
 * Runs a one-shot AT+COPS=? network search and rebuilds PLMNData's list of networks from the
 * reply. PLMNList marks the data as searching and queues the command with a 120-second timeout.
 * PLMNListParser turns each five-field group into a NetworkData, then clears the searching flag,
 * records the result and error code, and notifies observers whether or not parsing succeeded.
 */
using System;
using System.Collections.Generic;


namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class AgentPLMN : Agent
    {
        PLMNData myData;
        
	    public AgentPLMN (PLMNData data)
	    {
            Log.Card(InfoString() + " constructor");
            myData = data;
            // The agent may run only while there is no service or the card is idle.
            Access = AgentAccess.NoService | AgentAccess.Idle;
            // don't set period here, do it in PLMNList()
	    }
        ////////////////////////////////////////////////////////////////////////
        public void PLMNList ()
        {
            Log.Card("Agent PLMN requesting list of networks");
            ClearCmds();
            CmdAt atCmd = new CmdAt (this, "AT+COPS=?", "+COPS",
                120 * 1000, new CmdAtHandler (PLMNListParser));
            // Period is reset on every call, so each request queues exactly one search.
            Period = 0;          // one shot
            // Searching stays true until PLMNListParser clears it, whatever the reply.
            myData.Searching = true;
            AddCmd (atCmd);
            Register ();
        }
        
        //////////////////////////////////////////////////////////////////////
        private AgentAction PLMNListParser(CmdAt cmd)
        {        	
            Log.Card("Agent PLMN parsing list of networks");
            // The list is cleared before any check, so a failed or malformed reply leaves Networks
            // empty.
            myData.Networks.Clear();
            List<NetworkData> tempNetworkList = new System.Collections.Generic.List<NetworkData>();

            if (cmd.Result == ATCmdResult.Ok)
            {
                Log.Card("PLMN List parser Indata: " + cmd.ResponseLine(0));
                string[] temp = Utilities.ParseLine(cmd.ResponseLine(0));

                int WC;
                for (WC = 0; WC < temp.Length; WC++)
                {
                    Log.Card("temp[" + WC + "] = " + temp[WC]);
                }


                // Each network takes five fields. The first begins with "(" and the fifth ends
                // with ")". A count such as 11 that is not a multiple of 5 rejects the whole
                // reply.
                if (temp.Length % 5 == 0)
                {
                    int i;
                    for (i = 0; i < temp.Length; i = i + 5)
                    {
                        NetworkData network = new NetworkData();
                        // If the availability field fails to parse, TryParse leaves it as 0.
                        UInt32.TryParse(temp[i].Trim(new char[] {'('}), out  network.availability); // converting to uint

                        // Field i+2 is skipped. Only the name (i+1) and code (i+3) are copied.
                        network.name = temp[i + 1];
                        Log.Card("network.name = " + network.name);
                        network.networkCode = temp[i + 3];
                        Log.Card("network.networkCode = " + network.networkCode);

                        int intAcT;
                        // AcT 0 maps to rat 0 and AcT 2 to rat 1. Any other number or unparsable
                        // text gives -1.
                        if (Int32.TryParse(temp[i + 4].Trim(new char[] { ')' }), out intAcT))
                        {
                            Log.Card("Parsing AcT: " + temp[i + 4].Trim(new char[] { ')' }));
                            if (intAcT == 0) { network.rat = 0; }
                            else if (intAcT == 2) { network.rat = 1; }
                            else { network.rat = -1; }  // Unknown
                            Log.Card("network.rat = " + network.rat);
                        }
                        else
                        {
                            Log.Card("Error parsing AcT string");
                            network.rat = -1;    // Unknown       
                        }

                        tempNetworkList.Add(network);
                    } // end for i
                    //////////////////////////////
                    myData.Networks.AddRange(tempNetworkList);
                    // Parsed networks are added in one step after the loop, so observers never see
                    // a partial list.
                    myData.IsValid = true;
                } // end if ((temp.Length % 5) == 0)
                else
                    myData.IsValid = false;
            } // end if (cmd.Result == ATCmdResult.Ok)
            else
                myData.IsValid = false;

            myData.Searching = false;
            myData.LatestATCmdresult = cmd.Result;
            myData.ErrorCode = cmd.ErrorCode;
            myData.Notify(true);
            return AgentAction.Next;
        }
    } // end class
}
