/*
 * Queues the AT commands and the GPRS connect device call that open a packet data connection, and
 * reports progress through the shared ConnectionData. Start must run first with the card type,
 * because it sets the PPP authentication command that Connect queues. Connect sets the state to
 * ConnectingStart, clears earlier commands, queues the PDP context definition, two
 * quality-of-service requests, the authentication command and the connect ioctl, then registers
 * the agent. Each AT reply goes to Parser, which continues on OK and otherwise records the error,
 * reports Disconnected and aborts.
 */
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class AgentConnect : Agent
    {
        private string myApn;
        private string myPassword;
        private string myUsername;
        /// <summary>
        /// Set only by Start and sent as the fourth command of the Connect sequence.
        /// </summary>
        private string myAuthString;
        protected string Apn
        {
            get { return myApn; }
            set { myApn = value; }
        }
        protected string Password
        {
            get { return myPassword; }
            set { myPassword = value; }
        }
        protected string UserName
        {
            get { return myUsername; }
            set { myUsername = value; }
        }
        private ConnectionData myData;
        public AgentConnect(ConnectionData data)
        {
            myApn = string.Empty;
            myUsername = string.Empty;
            myPassword = string.Empty;
            myData = data;
            Priority = AgentPriority.Rush;
            Access = AgentAccess.Connecting;
        }
        /// <summary>
        /// Only Broadcom and Agere set an authentication command; any other card type leaves the
        /// field as it was.
        /// </summary>
        internal void Start(CardType type)
        {
            if (type == CardType.Broadcom)
            {
                myAuthString = "AT*MPPPAUTH=0";
            }
            else if (type == CardType.Agere)
            {
                myAuthString = "AT*EPPPAUTH=0";
            }
        }
        public void Cancel()
        {
            if (Status == AgentStatus.Active)
            {
                Log.Card("AgentConnect Abort");
                Act(AgentAction.Abort);
            }
        }
        /// <summary>
        /// The three address strings become IpAddress values for the connect parameters, and each
        /// compression flag becomes 1 or 0 in the PDP context command.
        /// </summary>
        public void Connect(string apn, string userName, string password, string DNS, string AltDNS, string IPAddress, bool enableHeaderCompression, bool enableDataCompression)
        {
            Apn = apn;
            UserName = userName;
            Password = password;
            IpAddress dnsIp = new IpAddress(DNS);
            IpAddress alternateDnsIp = new IpAddress(AltDNS);
            IpAddress ip = new IpAddress(IPAddress);
            int pdpHdrC;
            int pdpDataC;

            if (enableHeaderCompression == true)
            {
                pdpHdrC = 1;
            }
            else
            {
                pdpHdrC = 0;
            }

            if (enableDataCompression == true)
            {
                pdpDataC = 1;
            }
            else
            {
                pdpDataC = 0;
            }

            Log.Card("AgentConnect Connect");
            myData.State = ConnectionState.ConnectingStart;
            myData.Reason = ConnectionReason.UserInitiated;
            myData.Notify(true);
            ClearCmds();
            // Example: apn "internet" with data compression on and header compression off gives
            // AT+CGDCONT=2,"IP","internet","",1,0, with the data flag before the header flag;
            // context 2 is the one the dial string below selects.
            string cmdString = "AT+CGDCONT=2,\"IP\",\"" + Apn + "\",\"\"," + pdpDataC + "," + pdpHdrC;
            AddCmd(new CmdAt(this, cmdString, "+CGDCONT", 5000, new CmdAtHandler(Parser)));
            AddCmd(new CmdAt(this, "AT+CGQREQ=2,0,0,3,0,0", string.Empty, 2000, new CmdAtHandler(Parser)));
            AddCmd(new CmdAt(this, "AT+CGQMIN=2,0,0,0,0,0", string.Empty, 2000, new CmdAtHandler(Parser)));
            AddCmd(new CmdAt(this, myAuthString, string.Empty, 2000, new CmdAtHandler(Parser)));
            // The dial string selects PDP context 2, so it has to match the context number defined
            // above.
            string connectString = "*99***2#";
            ConnectParameters cpData = new ConnectParameters(connectString, UserName, Password, 0u, ip, dnsIp, alternateDnsIp);
            AddCmd(new CmdIo(this, new CmdIoHandler(ConnectParser), DeviceIoctlCode.GprsConnect, cpData, null));

            // Registers only after the whole sequence is queued.
            Register();
        }
        private void ConnectingFailed()
        {
            Log.Card("ConnectingFailed");
            myData.State = ConnectionState.Disconnected;
            myData.Reason = ConnectionReason.CmeError;
            myData.Notify(true);
        }
        private AgentAction Parser(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                return AgentAction.Next;
            }
            // Copies the failing command's error code and clears the RAS error fields, so
            // listeners can tell this is a card error rather than a RAS error.
            myData.CmeeErrorCode = cmd.ErrorCode;
            myData.IsRasError = false;
            myData.RasErrorCode = 0u;
            ConnectingFailed();
            return AgentAction.Abort;
        }
        /// <summary>
        /// Always lets the agent continue, whatever the ioctl returned.
        /// </summary>
        private AgentAction ConnectParser(CmdIo cmd)
        {
            return AgentAction.Next;
        }
    }
}
