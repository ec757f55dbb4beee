/*
 * Preferred network list view: the presenter selects rows, toggles the move, add and remove
 * buttons, checks row selection, picks the list description by a SIM flag, and reaches the
 * DataGridView directly.
 */
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsPreferredView : ISettingsSubView
    {
        #region public methods

        // Handle to grids in order to set row focus?
        void SelectRow(int index);
        void EnableMoveUp(bool enab);
        void EnableMoveDown(bool enab);
        void EnableAdd(bool enab);
        void EnableRemove(bool enab);
        bool IsRowSelected(int rowIndex);
        void CancelRowSelections();
        void SetNetworkListDescription(bool isSim);
        DataGridView NetworkGrid
        {
            get;
        }
        #endregion
    }
}
