using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// The card's control port and driver, as CmdCenter and CardCore use them.
    /// </summary>
    public interface IDevice
    {
        /// <summary>Opens the control port (@"\\.\" + the name the search found); true when open.</summary>
        bool Open(string path);
        /// <summary>Closes the port; safe when it is not open.</summary>
        void Close();
        /// <summary>Bytes received since the last call, at most max, without blocking; empty for none, null when the device is lost.</summary>
        byte[] Read(int max);
        /// <summary>Writes the bytes to the control port.</summary>
        void Write(byte[] data);
        /// <summary>Synchronous driver request; the count of bytes written to output, or -1 on failure.</summary>
        int Ioctl(DeviceIoctlCode code, IntPtr input, int inputLength, IntPtr output, int outputLength);
        /// <summary>Device and driver version strings.</summary>
        string[] Version();
    }

    /// <summary>
    /// The driver requests sent through IDevice.Ioctl.
    /// </summary>
    public enum DeviceIoctlCode
    {
        QueryShortVersion,
        GprsConnect,
        GprsConnectEx,
        GprsDisconnect,
        GprsQueryStatus,
        GprsQueryStatistics
    }
}
