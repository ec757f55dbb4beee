/*
 * Controls the modem's GPS receiver through AT commands. It queries the mode with AT*E2GPSCTL?,
 * sets it with AT*E2GPSCTL=, and loads LTO assistance data as an AT*E2GPSTIME command followed by
 * AT*E2GPSEPH header/data pairs taken from LTOManager. Each public method queues commands on the
 * base Agent and registers them. The handlers then write their results into the shared
 * GPSControlData and notify its observers. EnableGPS and DisableGPS keep the requested values in
 * newMode and newFixInterval, so SetGPSModeParser can copy them into the data only after the modem
 * answers.
 */
using System;
using System.Collections.Generic;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    class AgentGPSControl : Agent
    {
        /// <summary>
        /// Shared result object. Every handler copies the command's CMEErrorCode into it, and the
        /// mode handlers also set Mode, FixInterval and IsValid before calling Notify.
        /// </summary>
        GPSControlData myData;
        /// <summary>
        /// The requested mode and fix interval are held here until SetGPSModeParser sees the reply,
        /// so myData keeps the last confirmed values while a change is pending.
        /// </summary>
        GPSMode newMode;
        int newFixInterval;
        private LTOManager myLTOManager;
        private string path = Environment.CurrentDirectory + @"\";

        /////////////////////////////////////////////////////////////////////
        internal AgentGPSControl(GPSControlData data)
        {           
            myData = data;
            Access = AgentAccess.Sim;
            // Period 0 is the same value AgentPLMN labels as one shot.
            Period = 0;
            myLTOManager = new LTOManager();
            Log.Card(InfoString() + " constructor");
        }

        /////////////////////////////////////////////////////////////////////
        internal void Start()
        {
            // ClearCmds drops any enable, disable or LTO commands still queued for this agent, so
            // a mode query replaces them.
            ClearCmds();
            AddCmd(new CmdAt(this, "AT*E2GPSCTL?", "*E2GPSCTL", 5 * 1000, new CmdAtHandler(GPSCheckModeParser)));
            Register();
        }
        /////////////////////////////////////////////////////////////////////
        internal void QueryMode()
        {
            // A query is simply a restart: it rebuilds the queue with the single AT*E2GPSCTL?
            // command.
            Start();
        }
        internal bool InitLTOData()
        {
            // Returns LTOManager's conversion status unchanged.
            bool status = myLTOManager.ConvertLTOFile();
            return status;
        }

        internal bool GetLTODataList()
        {
            bool status;
            string ATCommand;
            string ATCommandData;

            // Layout expected by the code below: entry 0 is the time command, then header/data
            // pairs follow. With 5 entries, the time command is entry 0 and the pairs are (1,2)
            // and (3,4).
            List<string> LTOList = myLTOManager.GetLTOData();

            // With one entry or none, no time or ephemeris command is sent, but the AT*E2GPSSTAT?
            // query below is still queued.
            if (LTOList.Count > 1)
            {
                int Week = 0;
                int TOW = 0;
                //First argument is SendLTOTime command
                if (!myLTOManager.GetGPSTime(ref TOW, ref Week))
                {
                    return false;
                }
                // The #tow# and #week# placeholders are replaced with the numbers from GetGPSTime.
                // With TOW 3600, the text "#tow#" becomes "3600".
                LTOList[0] = LTOList[0].Replace("#tow#", Convert.ToString(TOW));
                LTOList[0] = LTOList[0].Replace("#week#", Convert.ToString(Week));
                ATCommand = LTOList[0];
                // SendLTOTime queues the command only if it contains AT*E2GPSTIME=. Otherwise it
                // returns false and nothing after it is added.
                status = SendLTOTime(ATCommand);

                if (!status)
                {
                    return false;
                }

                //From second argument pairs of sendLTODataHeader and SendLTOData can come for
                //interleaving. They are always in pairs and even in indices
                for (int i = 1; i < LTOList.Count; i = i + 2)
                {
                    ATCommand = LTOList[i];
                    ATCommandData = LTOList[i + 1];

                    // The first header lacking AT*E2GPSEPH=1 ends the method with false. Pairs
                    // added before it stay in the queue, and the status query is not added.
                    status = SendLTOData(ATCommand, ATCommandData);
                    if (!status)
                    {
                        return false;
                    }
                }
            }
            //Trigger LTOE fetching
            AddCmd(new CmdAt(this, "AT*E2GPSSTAT?", null, 1000, new CmdAtHandler(TriggerLTOEventParser)));
            // This method never calls ClearCmds, so these commands go after any still queued. The
            // status query's handler only records the error code.
            Register();

            return true;
        }

        private bool SendLTOTime(string ATCommand)
        {
            if (ATCommand.Contains("AT*E2GPSTIME="))
            {
                AddCmd(new CmdAt(this, ATCommand, null, 2000, new CmdAtHandler(SendLTOTimeParser)));
                Register();
                return true;
            }
            else
            {
                Log.Card("AgentGPSControl. Send LTO time failed.");
                return false;
            }
        }

        private bool SendLTOData(string ATCommand, string ATCommandData)
        {
            byte[] OneArray = new Byte[1];
            OneArray[0] = 0x1A;

            if (ATCommand.Contains("AT*E2GPSEPH=1"))
            {
                // The header command is given ">" as its special result. SendLTODataHeaderParser
                // counts ATCmdResult.Special as success.
                CmdAt cmd1 = new CmdAt(this, ATCommand, null, 3000, new CmdAtHandler(SendLTODataHeaderParser));
                cmd1.SpecialResult = ">";
                AddCmd(cmd1);

                // The data line is added straight after its header. This method does not call
                // Register; GetLTODataList calls it after the loop.
                CmdAt cmd2 = new CmdAt(this, ATCommandData, null, 3000, new CmdAtHandler(SendLTODataParser));
                AddCmd(cmd2);
            }
            else
            {
                return false;
            }

            return true;
        }

        /////////////////////////////////////////////////////////////////////
        internal void EnableGPS(GPSMode mode, int fixInterval, bool EnableDebugging)
        {
            ClearCmds();
            newMode = mode;

            int modeInt = (int)mode;
            this.newFixInterval = fixInterval;

            string cmdStr;
            // Example: mode value 1, interval 10 and debugging on give "AT*E2GPSCTL=1,10,1".
            // Without debugging the trailing ",1" is left off.
            if (EnableDebugging)
                cmdStr = "AT*E2GPSCTL=" + modeInt.ToString() + "," + this.newFixInterval.ToString() + ",1";
            else
                cmdStr = "AT*E2GPSCTL=" + modeInt.ToString() + "," + this.newFixInterval.ToString();

            AddCmd(new CmdAt(this, cmdStr, null, 5 * 1000, new CmdAtHandler(SetGPSModeParser)));
            Register();
        }

        /////////////////////////////////////////////////////////////////////
        internal void DisableGPS()
        {
            ClearCmds();
            this.newMode = GPSMode.Disabled;
            // Sends mode 0, which GPSCheckModeParser maps to GPSMode.Disabled, the value stored
            // just above.
            AddCmd(new CmdAt(this, "AT*E2GPSCTL=0", null, 5 * 1000, new CmdAtHandler(SetGPSModeParser)));
            Register();
        }
        /////////////////////////////////////////////////////////////////////
        private AgentAction GPSCheckModeParser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                // The reply must split into exactly three fields: the mode (0–4), the fix
                // interval, and a third field this parser does not read.
                string[] temp = Utilities.ParseLine(cmd.ResponseLine(0));
                if (temp.Length == 3)
                {
                    int tmpMode, tmpFixInterval;
                    // IsValid is set first and then cleared by any failing check. A mode of 7, for
                    // example, marks the reply invalid even if the interval parses.
                    myData.IsValid = true;
                    if (int.TryParse(temp[0], out tmpMode))
                    {
                        switch (tmpMode)
                        {
                            case 0: myData.Mode = GPSMode.Disabled; break;
                            case 1: myData.Mode = GPSMode.Standalone; break;
                            case 2: myData.Mode = GPSMode.LTO; break;
                            case 3: myData.Mode = GPSMode.AssistedMEBased; break;
                            case 4: myData.Mode = GPSMode.AssistedMEAssist; break;
                            default: myData.IsValid = false; break;
                        }
                    }
                    else
                        myData.IsValid = false;

                    if (int.TryParse(temp[1], out tmpFixInterval))
                        myData.FixInterval = tmpFixInterval;
                    else
                        myData.IsValid = false;
                }
                else
                    myData.IsValid = false;
            }
            else
                myData.IsValid = false;

            myData.CMEErrorCode = cmd.ErrorCode;
            // A valid reply notifies observers and moves on. An invalid one returns Retry without
            // notifying, leaving the earlier Mode and FixInterval in place.
            if (myData.IsValid)
            {
                Log.Card("AgentGPSControl got response from AT*E2GPSCTL?. GPS receiver mode is " + myData.Mode);
                myData.Notify(true);
                return AgentAction.Next;
            }
            else
            {
                Log.Card("AgentGPSControl did not get a correct response for AT*E2GPSCTL?");
                return AgentAction.Retry;
            }
        }
        /////////////////////////////////////////////////////////////////////

        private AgentAction SetGPSModeParser(CmdAt cmd)
        {
            myData.CMEErrorCode = cmd.ErrorCode;

            if (cmd.Result == ATCmdResult.Ok)
            {
                Log.Card(InfoString() + " New GPS mode set successfully");
                /////////////////////////////////////////////////////////////////////
                // if mode has been changed
                /////////////////////////////////////////////////////////////////////
                if(( myData.Mode != newMode ) || ( myData.FixInterval != newFixInterval )) 
                {
                    // myData is updated and notified only when the confirmed values differ, so
                    // re-sending the current mode produces no notification.
                    myData.Mode = newMode;
                    myData.FixInterval = newFixInterval;
                    myData.Notify(true);
                }

                /////////////////////////////////////////////////////////////////////
            }
            else
            {
                Log.Card(InfoString() + " Failed to set GPS mode");
                // On failure Mode and FixInterval stay as they were, but observers are still
                // notified so they can read CMEErrorCode.
                myData.Notify(true);
            }

            return AgentAction.Next;

        }

        private AgentAction TriggerLTOEventParser(CmdAt cmd)
        {
            // Only the error code is recorded. The status reply is not parsed.
            myData.CMEErrorCode = cmd.ErrorCode;
            return AgentAction.Next;
        }

        private AgentAction SendLTOTimeParser(CmdAt cmd)
        {
            myData.CMEErrorCode = cmd.ErrorCode;
            if (cmd.Result == ATCmdResult.Ok)
            {
                Log.Card(InfoString() + " LTOTime set successfully");
            }
            else
            {
                Log.Card(InfoString() + " LTOTime set failed");
            }

            return AgentAction.Next;
        }

        private AgentAction SendLTODataHeaderParser(CmdAt cmd)
        {
            myData.CMEErrorCode = cmd.ErrorCode;
            // Success here is the ">" prompt configured as SpecialResult, not OK.
            if (cmd.Result == ATCmdResult.Special)
            {
                Log.Card(InfoString() + " LTODataHeader set successfully");
            }
            else
            {
                Log.Card(InfoString() + " LTODataHeader set failed");
            }

            return AgentAction.Next;
        }

        private AgentAction SendLTODataParser(CmdAt cmd)
        {
            // The data line counts as successful on a plain OK. Whatever the result, the handler
            // returns Next.
            myData.CMEErrorCode = cmd.ErrorCode;
            if (cmd.Result == ATCmdResult.Ok)
            {
                Log.Card(InfoString() + " LTOData set successfully");
            }
            else
            {
                Log.Card(InfoString() + " LTOData set failed");
            }
            return AgentAction.Next;
        }

    }
}
