using System;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Operating system checks for the GPS window.
    /// </summary>
    public static class GPSUtility
    {
        /// <summary>
        /// Windows versions the GPS window tells apart; Vista does not let the user set the clock.
        /// </summary>
        public enum OSName { Other, XP, Vista }

        /// <summary>
        /// Names the running Windows version from its NT version number (5.1 XP, 6.0 Vista).
        /// </summary>
        public static OSName GetCurrentOSVersion()
        {
            OperatingSystem os = Environment.OSVersion;

            if (os.Platform == PlatformID.Win32NT)
            {
                if (os.Version.Major == 6 && os.Version.Minor == 0)
                {
                    return OSName.Vista;
                }
                if (os.Version.Major == 5 && os.Version.Minor >= 1)
                {
                    return OSName.XP;
                }
            }
            return OSName.Other;
        }
    }
}
