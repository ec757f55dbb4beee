namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// The GPS receiver's NMEA port.
    /// </summary>
    public interface IGpsDevice
    {
        /// <summary>The port number of the receiver; 0 or less when there is none.</summary>
        int FindGpsDevice();
        bool OpenNmeaPort();
        bool IsPortOpen();
        void CloseNmeaPort();
        /// <summary>The next NMEA sentence.</summary>
        string ReadNmeaPort();
    }
}
