/*
 * Preferred network list presenter: the view reads PrefNetData and ProgressMsg and sends move up,
 * move down, remove, add and cell-click commands. EnableAdd and FormClosing are also declared.
 */
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsPreferredPresenter : ISettingsSubPresenter
    {
        #region Public methods

        // Properties
        PreferredNetworkData PrefNetData { get; }
        string ProgressMsg { get; }

        // Buttons
        void ClickMoveEntriesUp();
        void ClickMoveEntriesDown();
        void ClickRemoveEntries();
        void ClickAddEntries();

        // Grid selections
        void CellContentClick();
        void EnableAdd(bool enab);

        // program exits
        void FormClosing();
        #endregion
    }
}
