namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// AT+CFUN levels that turn the radio on with a radio access technology; they are the values
    /// UserSettings.RatPreference accepts.
    /// </summary>
    public static class CardInterface
    {
        /// <summary>
        /// Full functionality, any radio access technology.
        /// </summary>
        public const int CFUN_AUTO_BAND = 1;

        /// <summary>
        /// GSM (GPRS/EDGE) only.
        /// </summary>
        public const int CFUN_GPRS_2G_ONLY = 5;

        /// <summary>
        /// WCDMA (UMTS/HSDPA) only.
        /// </summary>
        public const int CFUN_UMTS_ONLY = 6;
    }
}
