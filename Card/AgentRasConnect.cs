using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// This agent attempts to connect to a Gprs network.
    /// </summary>
    internal class AgentRasConnect : Agent
    {
        #region    ---    Variables    ------------------------------------

        private IRas myRas;
        private String myApn;
        private String myPassword;
        private String myUsername;
        private ConnectionData myData;
        #endregion ---    Variables    ------------------------------------

        #region    ---    Properties    ------------------------------------

        /// <summary>Access Point Name</summary>
        protected String Apn
        {
            get { return myApn; }
            set { myApn = value; }
        }

        /// <summary>Password</summary>
        protected String Password
        {
            get { return myPassword; }
            set { myPassword = value; }
        }

        /// <summary>Username</summary>
        protected String UserName
        {
            get { return myUsername; }
            set { myUsername = value; }
        }

        #endregion ---    Properties    ------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ras">RAS interface</param>
        /// <param name="data">Interface to CardCore connection data</param>
        public AgentRasConnect(IRas ras, ConnectionData data): base()
	    {
            myRas = ras;
            myApn = string.Empty;
            myUsername = string.Empty;
            myPassword = string.Empty;
            myData = data;

            // Rush priority queues the connect before ordinary polling agents.
            Priority = AgentPriority.Rush;
            Access = AgentAccess.Connecting;
	    }

        /// <summary>Starts when preflight is executed</summary>
        public void Start()
        {
            // Only receive, abort signal
            Access = AgentAccess.Connecting;
        }

        /// <summary>Cancels all queued commands and sets the star connection SM to abort state.</summary>
        public void Cancel()
        {
            // Abort is only sent while the agent is active. An abort in any other state would loop
            // on PC300 cards.
            if (Status == AgentStatus.Active) //Only abort if currently connecting. On PC300 cards this ends up in an infitite loop.
            {
                Log.Card("AgentRasConnect Abort");
                Act(AgentAction.Abort);
            }
        }

        /// <summary>
        /// Send connect command.
        /// This function uses the AT+CGDCONT command to set the APN and then
        /// dials the connection through RAS.
        /// </summary>
        /// <param name="apn">Access Point Name</param>
        /// <param name="userName">Username</param>
        /// <param name="password">Password</param>
        /// <param name="DNS">DNS address</param>
        /// <param name="AltDNS">Alternate DNS address</param>
        /// <param name="IPAddress">IP address</param>
        /// <param name="enableHeaderCompression">Enable/disable header compression</param>
        /// <param name="enableDataCompression">Enable/disable data compression</param>
        public void Connect(String apn, String userName, String password, String DNS, String AltDNS, String IPAddress, bool enableHeaderCompression, bool enableDataCompression)
        {
            Apn = apn;
            UserName = userName;
            Password = password;

            // The address objects are built from the arguments and then not used. Only the APN,
            // user name and password reach the dial.
            IpAddress dns = new IpAddress(DNS);
            IpAddress altDns = new IpAddress(AltDNS);
            IpAddress ip = new IpAddress(IPAddress);
            Log.Card("AgentRasConnect Connect");
            // ConnectingStart is announced before any command runs, so SystemConnection clears old
            // diagnostics for this attempt.
            myData.State = ConnectionState.ConnectingStart;
            myData.Reason = ConnectionReason.UserInitiated;
            myData.Notify();

            ClearCmds();

            // Build command string.
            string cmd = "AT+CGDCONT=1,\"IP\",\"" + Apn + "\",\"\",0,0";

            // The commands run in order, and dialling only happens if +CGDCONT succeeds, because
            // Parser aborts on error.
            AddCmd(new CmdAt(this, cmd, "+CGDCONT", 5000, Parser));

            AddCmd(new CmdOs(this, "RasDial",RasDial));
            
            Register();
        }

        private AgentAction RasDial(CmdOs cmd)
        {
            Log.Card("AgentRasConnect RasDial");
            // The command is completed before the blocking dial, so the command timeout does not
            // fire while RAS is connecting.
            cmd.Notify(""); //Complete the command
            int err = myRas.Dial(myUsername, myPassword); //Call async Ras Connect function which blocks
            Log.Warning("RAS Connect Result: " + err.ToString());
            if (err != 0)
            {
                if (err < 0)
                {
                    // Negative codes are recorded as 0 instead of being cast to a large unsigned
                    // value.
                    err = 0; //If it is an netuaerr.h error it is < 0. and therfore u32
                }

                myData.IsRasError = true;
                myData.RasErrorCode = (uint)err;

                ConnectingFailed(); //RasConnect failed, need to indicte this to platfrom
            }
            return AgentAction.Next; //If the connect worked, this will be returned when connection is lost
        }

        /// <summary>
        /// AT command parser for error messages
        /// </summary>
        /// <param name="cmd">CMD to parse</param>
        /// <returns>Agent Action</returns>
        private AgentAction Parser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                return AgentAction.Next;
            }
            else
            {
                myData.CmeeErrorCode = cmd.ErrorCode;
                myData.IsRasError = false;
                myData.RasErrorCode = 0;

                ConnectingFailed();
               
                return AgentAction.Abort;
            }
        }

        /// <summary>
        /// Shutdown default connection
        /// </summary>
        private void ConnectingFailed()
        {
            Log.Card("ConnectingFailed");
            myData.State = ConnectionState.Disconnected;
            // The reason is always CmeError, even for a RAS dial failure. IsRasError tells the two
            // apart.
            myData.Reason = ConnectionReason.CmeError;
            myData.Notify();
        }
    }
}
