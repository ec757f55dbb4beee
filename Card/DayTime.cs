using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Internet time from the NIST daytime service (RFC 867, TCP port 13), time difference checks
    /// and setting the PC clock.
    /// </summary>
    public static class DayTime
    {
        private const string DaytimeServer = "time.nist.gov";
        private const int DaytimePort = 13;
        private const int TimeoutMilliseconds = 5000;

        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);

        /// <summary>
        /// Reads the UTC time from the daytime service. The NIST answer reads
        /// "JJJJJ YY-MM-DD HH:MM:SS TT L H msADV UTC(NIST) OTM".
        /// </summary>
        /// <returns>The time in UTC, or DateTime.MinValue when it cannot be read.</returns>
        public static DateTime GetTime()
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.ReceiveTimeout = TimeoutMilliseconds;
                    client.SendTimeout = TimeoutMilliseconds;
                    client.Connect(DaytimeServer, DaytimePort);

                    using (StreamReader reader = new StreamReader(client.GetStream()))
                    {
                        string[] fields = reader.ReadToEnd().Trim().Split(' ');
                        return DateTime.ParseExact(fields[1] + " " + fields[2], "yy-MM-dd HH:mm:ss",
                            CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Warning("DayTime GetTime failed: " + e.Message);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// True when the two times are more than 15 seconds apart.
        /// </summary>
        public static bool CheckTimeDiff15Sec(DateTime first, DateTime second)
        {
            return (first - second).Duration() > TimeSpan.FromSeconds(15);
        }

        /// <summary>
        /// True when the two times are 12 hours or more apart.
        /// </summary>
        public static bool CheckTimeDiff12Hr(DateTime first, DateTime second)
        {
            return (first - second).Duration() >= TimeSpan.FromHours(12);
        }

        /// <summary>
        /// True when the two times are 48 hours or more apart.
        /// </summary>
        public static bool CheckTimeDiff48Hr(DateTime first, DateTime second)
        {
            return (first - second).Duration() >= TimeSpan.FromHours(48);
        }

        /// <summary>
        /// Sets the PC clock to the given local time.
        /// </summary>
        /// <returns>true if the clock was set.</returns>
        public static bool SetWindowClock(DateTime localTime)
        {
            SYSTEMTIME time = new SYSTEMTIME();
            time.wYear = (ushort)localTime.Year;
            time.wMonth = (ushort)localTime.Month;
            time.wDayOfWeek = (ushort)localTime.DayOfWeek;
            time.wDay = (ushort)localTime.Day;
            time.wHour = (ushort)localTime.Hour;
            time.wMinute = (ushort)localTime.Minute;
            time.wSecond = (ushort)localTime.Second;
            time.wMilliseconds = (ushort)localTime.Millisecond;
            return SetLocalTime(ref time);
        }
    }
}
