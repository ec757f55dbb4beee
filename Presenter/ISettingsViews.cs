namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Frequency band page view. Its presenter only starts, stops and synchronizes it.
    /// </summary>
    public interface ISettingsBandView : ISettingsSubView
    {
    }

    /// <summary>
    /// Call divert page view.
    /// </summary>
    public interface ISettingsDivertView : ISettingsSubView
    {
    }

    /// <summary>
    /// Flash memory page view.
    /// </summary>
    public interface ISettingsFlashView : ISettingsSubView
    {
    }

    /// <summary>
    /// Launch buttons page view.
    /// </summary>
    public interface ISettingsLaunchView : ISettingsSubView
    {
    }

    /// <summary>
    /// Text message settings page view.
    /// </summary>
    public interface ISettingsMessagesView : ISettingsSubView
    {
    }

    /// <summary>
    /// Preferences page view.
    /// </summary>
    public interface ISettingsPreferencesView : ISettingsSubView
    {
    }

    /// <summary>
    /// Radio power page view.
    /// </summary>
    public interface ISettingsRadioView : ISettingsSubView
    {
    }

    /// <summary>
    /// Restrict calls page view.
    /// </summary>
    public interface ISettingsRestrictView : ISettingsSubView
    {
    }

    /// <summary>
    /// Presenter of the frequency band page; the page uses only the common page members.
    /// </summary>
    public interface ISettingsBandPresenter : ISettingsSubPresenter
    {
    }

    /// <summary>
    /// Presenter of the restrict calls page; the page uses only the common page members.
    /// </summary>
    public interface ISettingsRestrictPresenter : ISettingsSubPresenter
    {
    }
}
