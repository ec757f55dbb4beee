using System;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Character sets allowed for sending messages, as bits of UserSettings.SmsCharacterSet; the
    /// values are those ApplicationSettings reads from Modems.ini.
    /// </summary>
    [Flags]
    public enum SmsCharacterSet
    {
        SevenBitGsmDefaultAlphabet = 1,
        Ucs2 = 4
    }
}
