using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// A way of opening the packet data connection: the card driver (ConnectGcxx, AgentPC300) or
    /// dial-up networking (ConnectRas). The state is reported through the shared ConnectionData.
    /// </summary>
    internal interface IConnect
    {
        void Connect(string apn, string userName, string password, string DNS, string AltDNS, string IPAddress, int authenticationProtocols, bool enableHeaderCompression, bool enableDataCompression);
        void Disconnect();
    }

    /// <summary>
    /// Connects Agere and Broadcom cards: the context is set up with AT commands and dialed
    /// through the driver; the driver's status and statistics are polled with IOCTLs.
    /// </summary>
    internal class ConnectGcxx : IConnect
    {
        private AgentConnect myAgentConnect;
        private AgentDisconnect myAgentDisconnect;
        private AgentConnection myAgentConnection;
        private AgentStatistics myAgentStatistics;
        private ConnectionData myConnectionData;

        public ConnectGcxx(CardCore card, StatisticsData statisticsData, ConnectionData connectionData)
        {
            myConnectionData = connectionData;
            myAgentConnect = new AgentConnect(connectionData);
            myAgentDisconnect = new AgentDisconnect(connectionData);
            myAgentConnection = new AgentConnection(connectionData);
            myAgentStatistics = new AgentStatistics(statisticsData);
            // The card type picks the PPP authentication command sent before dialing.
            myAgentConnect.Start(card.Startup.Identity.Type);
            myAgentDisconnect.Start();
            myAgentConnection.Start();
            myAgentStatistics.Start();
        }

        /// <summary>
        /// authenticationProtocols is not used: the card is told to use no PPP authentication.
        /// </summary>
        public void Connect(string apn, string userName, string password, string DNS, string AltDNS, string IPAddress, int authenticationProtocols, bool enableHeaderCompression, bool enableDataCompression)
        {
            Log.Card("ConnectGcxx Connect");
            myAgentConnect.Connect(apn, userName, password, DNS, AltDNS, IPAddress, enableHeaderCompression, enableDataCompression);
        }

        /// <summary>
        /// Cancels a connect in progress, reports Disconnecting unless already disconnected, then
        /// asks the driver to disconnect.
        /// </summary>
        public void Disconnect()
        {
            Log.Card("ConnectGcxx Disconnect");
            myAgentConnect.Cancel();
            if (!myConnectionData.IsDisconnected)
            {
                myConnectionData.State = ConnectionState.Disconnecting;
                myConnectionData.Reason = ConnectionReason.UserInitiated;
                myConnectionData.Notify(true);
            }
            myAgentDisconnect.Disconnect();
        }
    }

    /// <summary>
    /// An IPv4 address as the driver takes it: four octets in network order. An empty or
    /// unreadable string gives 0.0.0.0, which asks the network to assign the address.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct IpAddress
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Octets;

        public IpAddress(string address)
        {
            Octets = new byte[4];
            IPAddress parsed;
            if (!string.IsNullOrEmpty(address)
                && IPAddress.TryParse(address.Trim(), out parsed)
                && parsed.AddressFamily == AddressFamily.InterNetwork)
            {
                Octets = parsed.GetAddressBytes();
            }
        }

        public override string ToString()
        {
            return new IPAddress(Octets ?? new byte[4]).ToString();
        }
    }

    /// <summary>
    /// Input of the GprsConnect IOCTL (Agere and Broadcom drivers).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
    internal struct ConnectParameters
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string DialString;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string UserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Password;
        public uint Options;
        public IpAddress IpAddress;
        public IpAddress Dns;
        public IpAddress AlternateDns;

        public ConnectParameters(string dialString, string userName, string password, uint options,
            IpAddress ipAddress, IpAddress dns, IpAddress alternateDns)
        {
            DialString = dialString;
            UserName = userName;
            Password = password;
            Options = options;
            IpAddress = ipAddress;
            Dns = dns;
            AlternateDns = alternateDns;
        }
    }

    /// <summary>
    /// Input of the GprsConnectEx IOCTL (Ericsson NDIS driver): ConnectParameters plus the APN,
    /// the account name and the allowed authentication protocols.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
    internal struct ConnectParametersPC300
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string DialString;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string UserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Password;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string Apn;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Account;
        public uint Options;
        public IpAddress IpAddress;
        public IpAddress Dns;
        public IpAddress AlternateDns;
        public int AuthenticationProtocols;

        public ConnectParametersPC300(string dialString, string userName, string password, string apn,
            string account, uint options, IpAddress ipAddress, IpAddress dns, IpAddress alternateDns,
            int authenticationProtocols)
        {
            DialString = dialString;
            UserName = userName;
            Password = password;
            Apn = apn;
            Account = account;
            Options = options;
            IpAddress = ipAddress;
            Dns = dns;
            AlternateDns = alternateDns;
            AuthenticationProtocols = authenticationProtocols;
        }
    }
}
