using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// SIM lock state read with AT+CPIN? (and *EPIN? for the network retries).
    /// </summary>
    public enum LockType
    {
        Unknown = 0,
        /// <summary>READY: no code needed.</summary>
        Ready,
        /// <summary>SIM PIN required.</summary>
        Sim,
        /// <summary>SIM PUK (or PUK2) required.</summary>
        Puk,
        /// <summary>PH-SIM PIN: phone-to-SIM lock code required.</summary>
        Phone,
        /// <summary>PH-NET PIN: network personalisation code required.</summary>
        Network,
        /// <summary>PH-NET PIN with no retries left.</summary>
        Network0Retry,
        /// <summary>No SIM, or the SIM could not be read.</summary>
        NoSim,
        /// <summary>Fixed dialling code (8 digits or more) required.</summary>
        FixedDial
    }

    /// <summary>
    /// Outcome of a facility lock (AT+CLCK / AT+CPWD) request.
    /// </summary>
    public enum FacilityLockResponse
    {
        ResponseOk = 0,
        ResponseBadPin,
        ResponseBadPhoneLockCode,
        ResponsePukRequired,
        ResponseOther,
        /// <summary>The lock state changed; the Presenter then closes the lock page.</summary>
        StateChanged
    }

    /// <summary>
    /// Phone lock ("PS" facility) state: off, on at power-up only (auto, mode 1) or always on
    /// (mode 10).
    /// </summary>
    public enum PSLockState
    {
        StateOff = 0,
        StateAuto,
        StateOn
    }

    /// <summary>
    /// +CME ERROR codes (3GPP 27.007 9.2) the Card compares with by name.
    /// </summary>
    internal enum ErrorCode
    {
        InvalidIndex = 21
    }

    /// <summary>
    /// One PAP/CHAP account entry of the module (AT*EIAAUR / AT*EIAAUW).
    /// </summary>
    public class PapChapEntry
    {
        public int index;
        public int bearerType;
        public string userID;
        public string password;
        public string authenticationProtocols;
        public bool ask4password;
    }

    /// <summary>
    /// GPS mode as sent with AT*E2GPSCTL: the value is the mode number.
    /// </summary>
    public enum GPSMode
    {
        Disabled = 0,
        Standalone = 1,
        LTO = 2,
        AssistedMEBased = 3,
        AssistedMEAssist = 4,
        PE = 5,
        Konsole = 6
    }

    /// <summary>
    /// GPS receiver status, the second field of *E2GPSSTAT.
    /// </summary>
    public enum GPSStatus
    {
        Off = 0,
        Searching = 1,
        LockedAndTracking = 2
    }

    /// <summary>
    /// AT+CFUN levels the radio can be enabled with (RAT preference).
    /// </summary>
    public static class CardInterface
    {
        /// <summary>Full functionality, automatic 2G/3G.</summary>
        public const int CFUN_AUTO_BAND = 1;
        /// <summary>GSM/GPRS (2G) only.</summary>
        public const int CFUN_GPRS_2G_ONLY = 5;
        /// <summary>WCDMA (3G) only.</summary>
        public const int CFUN_UMTS_ONLY = 6;
    }

    /// <summary>
    /// Authentication protocols a connection profile allows, as a bit mask.
    /// </summary>
    [Flags]
    public enum GprsAuthenticationProtocol
    {
        None = 0,
        Pap = 1,
        Spap = 2,
        Chap = 4
    }
}
