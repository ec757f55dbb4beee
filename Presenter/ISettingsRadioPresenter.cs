/*
 * Settings sub-presenter with a read-write card-insert flag and two integer radio settings,
 * RadioStartup and RadioShutdown, that its view can both read and write.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsRadioPresenter : ISettingsSubPresenter
    {
        bool CardInsertOn
        {
            get;
            set;
        }

        int RadioStartup
        {
            get;
            set;
        }

        int RadioShutdown
        {
            get;
            set;
        }
    }
}
