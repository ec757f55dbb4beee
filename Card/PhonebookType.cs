namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// The two phonebooks: the one on the SIM and the one the program saves on the computer.
    /// </summary>
    public enum PhonebookType
    {
        SimPhonebook,
        SavedPhonebook
    }
}
