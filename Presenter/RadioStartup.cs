namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// What the radio does when the application starts; the values are the item indexes of the
    /// radio settings page, stored as UserSettings.RadioStartup (index 2 leaves the radio as is).
    /// </summary>
    public enum RadioStartup
    {
        DisableRadio = 0,
        EnableRadio = 1
    }
}
