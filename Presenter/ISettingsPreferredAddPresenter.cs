/*
 * Presenter for adding preferred networks: it exposes its view and a PreferredNetworkData object,
 * and takes OK, Cancel, help and grid-click commands. Its ClickHelp returns void, unlike the help
 * methods elsewhere.
 */
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsPreferredAddPresenter
    {
        #region Public methods
        void Start();
        ISettingsPreferredAddView View { get; }
        PreferredNetworkData Data { get; }
        void ClickOK();
        void ClickCancel();
        void ClickHelp(object sender, string HelpPage);
        void CellContentClick();

        // implement public get property of PresenterCore object
        PresenterCore PresenterCore { get; }
        #endregion
    }
}
