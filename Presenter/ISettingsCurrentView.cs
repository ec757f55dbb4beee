/*
 * Extends ISettingsSubView with timeout and status popups and a disable-with-message call.
 */
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsCurrentView : ISettingsSubView
    {
        #region public methods exposed to the presenter

        void PopupTimeoutMessage();
        void DisplayStatusMessage();

        void DisableView(string message);
        #endregion
    }
}
