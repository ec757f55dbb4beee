/*
 * Opens a packet data connection through a single extended GPRS connect device call. Before
 * building the parameters, it can hex-encode every text value as UTF-16. Connect sets the shared
 * ConnectionData to ConnectingStart, clears earlier commands, and builds ConnectParametersPC300.
 * These parameters hold the dial string, credentials, APN, a fixed account name, the three
 * addresses and the authentication protocol value. Connect then queues the ioctl and registers the
 * agent. ConnectParser reports a failed connection when the call signals an error, but lets the
 * agent continue in either case.
 */
using System;
using System.Text;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class AgentPC300Connect : Agent
    {
        private string myApn;
        private string myPassword;
        private string myUsername;
        /// <summary>
        /// Reset to a fixed name on every Connect, then encoded along with the other parameters
        /// when UCS-2 is on.
        /// </summary>
        private string Account;

        /// <summary>
        /// Fixed at construction; decides whether Connect hex-encodes the text parameters.
        /// </summary>
        private bool myUseUcs2;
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
        public AgentPC300Connect(ConnectionData data, bool useUcs2)
        {
            myUseUcs2 = useUcs2;
            myApn = string.Empty;
            myUsername = string.Empty;
            myPassword = string.Empty;
            myData = data;
            Priority = AgentPriority.Rush;
            Access = AgentAccess.Connecting;
        }
        internal void Start(CardType type)
        {
        }

        /// <summary>
        /// Restores the Connecting access that the constructor also sets.
        /// </summary>
        internal void Start()
        {
            Access = AgentAccess.Connecting;
        }

        public void Cancel()
        {
            if (Status == AgentStatus.Active)
            {
                Log.Card("AgentConnect Abort");
                Act(AgentAction.Abort);
            }
        }
        public void Connect(string apn, string userName, string password, string DNS, string AltDNS, string IPAddress, int authenticationProtocols, bool enableHeaderCompression, bool enableDataCompression)
        {
            Apn = apn;
            UserName = userName;
            Password = password;
            IpAddress dnsIp = new IpAddress(DNS);
            IpAddress alternateDnsIp = new IpAddress(AltDNS);
            IpAddress ip = new IpAddress(IPAddress);

            Log.Card("AgentPC300Connect Connect");
            myData.State = ConnectionState.ConnectingStart;
            myData.Reason = ConnectionReason.UserInitiated;
            myData.Notify(true);
            ClearCmds();
            
            string connectString = "*99***2#";
            Account = "Example Vendor";

            // Encoding writes back into the UserName, Password and Apn properties, so after a
            // UCS-2 connect they hold hex text rather than the caller's values.
            if (myUseUcs2)
            {
                connectString = EncodeCommandParameter(connectString);
                UserName = EncodeCommandParameter(UserName);
                Password = EncodeCommandParameter(Password);
                Apn = EncodeCommandParameter(Apn);
                Account = EncodeCommandParameter(Account);
            }

            ConnectParametersPC300 cpData = new ConnectParametersPC300(connectString, UserName, Password, Apn, Account, 0u, ip, dnsIp, alternateDnsIp, authenticationProtocols);

            AddCmd(new CmdIo(this, new CmdIoHandler(ConnectParser), DeviceIoctlCode.GprsConnectEx, cpData, null));

            Register();
        }

        /// <summary>
        /// Encodes as big-endian UTF-16 and writes each byte as two uppercase hex digits, so each
        /// character of the basic plane becomes four digits. Example: "AB" gives bytes 00 41 00 42
        /// and the result "00410042"; an empty string gives an empty result.
        /// </summary>
        public string EncodeCommandParameter(string parameter)
        {
            string tmp;
            UnicodeEncoding encoding = new UnicodeEncoding(true, true); // force big endian

            StringBuilder sb = new StringBuilder();

            // GetByteCount sizes the buffer exactly. Only GetBytes output is written, so no byte
            // order mark is included.
            byte[] tmpByte = new byte[encoding.GetByteCount(parameter)];

            encoding.GetBytes(parameter, 0, parameter.Length, tmpByte, 0);

            foreach (byte tmpEncodedByte in tmpByte)
            {
                sb.Append(String.Format("{0:X2}", tmpEncodedByte));
            }

            tmp = sb.ToString();

            Log.Card("Convert parameter");
            return tmp;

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
            // On failure, records -1 as the CME code because no code is taken from the command,
            // clears the RAS error fields, reports Disconnected and aborts.
            myData.CmeeErrorCode = -1;
            myData.IsRasError = false;
            myData.RasErrorCode = 0u;
            ConnectingFailed();
            return AgentAction.Abort;
        }
        private AgentAction ConnectParser(CmdIo cmd)
        {
            // A byte count of -1 is treated as a failed connect; the agent still returns Next
            // afterwards.
            if (cmd.BytesRead == -1) // error
            {
                ConnectingFailed();
            }
            return AgentAction.Next;
        }

    }
}
