using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Dial-up networking: the device list the search reads, and the dial-up connection.
    /// </summary>
    public interface IRas
    {
        RasDevice[] GetDeviceList();
        RasDevice GetManagementDevice();
        /// <summary>Creates the dial-up phonebook entry.</summary>
        void CreateEntry();
        /// <summary>Dials the entry and blocks until connected or failed; 0 on success.</summary>
        int Dial(string user, string password);
        /// <summary>Hangs up the dial-up connection.</summary>
        void HangUp();
        bool ConnectionExists { get; }
        RasConnectionState ConnectionState { get; set; }
        uint LastError { get; }
        RasStatistics GetStatistics();
        void SubscribeNotify(EventHandler handler);
        void SubscribeDisconnected(EventHandler handler);
        void SubscribeError(EventHandler handler);
    }

    /// <summary>
    /// States of a dial-up connection.
    /// </summary>
    public enum RasConnectionState
    {
        OpenPort,
        PortOpened,
        ConnectDevice,
        DeviceConnected,
        Authenticate,
        Authenticated,
        Connected,
        Disconnected
    }

    /// <summary>
    /// Counters of a dial-up connection.
    /// </summary>
    public struct RasStatistics
    {
        public uint DwBytesTx;
        public uint DwBytesRx;
        public uint DwFramesTx;
        public uint DwFramesRx;
        public uint DwCrcError;
        /// <summary>Milliseconds since the connection was made.</summary>
        public uint DwConnectDuration;
    }
}
