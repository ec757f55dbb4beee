/*
 * Settings sub-presenter that gives the RAT page its current preference and its radio, SIM and
 * connection flags, and takes the chosen RAT as a string.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsRatPresenter : ISettingsSubPresenter
    {
        int RatPreference { get; }

        bool IsRadioOn { get; }

        bool IsSimAvailable { get; }

        bool IsConnected { get; }

        void RATSelctionChanged(string selectedRAT);

    }
}
