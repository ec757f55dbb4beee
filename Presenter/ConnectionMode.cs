namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Enumeration representing the connection mode 
    /// </summary>
    public enum ConnectionMode
    {
        /// <summary>
        /// The numbers are fixed, so they must not be reordered if they are stored or sent as
        /// integers.
        /// </summary>
        None = 0,
        Analog = 1,
        Analog_Transparent = 2,
        ISDN_V110 = 3,
        ISDN_V110_Transparent = 4,
        ISDN_V120 = 5,
        ISDN_V120_Transparent = 6
    }
}
