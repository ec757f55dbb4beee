/*
 * Network picker view: lifecycle, row selection queries, NetworkEntry retrieval by row index, and
 * direct access to its WinForms DataGridView through Grid; it declares ClickOK and ClickCancel
 * too.
 */
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsPreferredAddView
    {
        #region Public methods
        void Start();
        void Stop();
        void Synchronize();
        bool IsRowSelected(int rowIndex);
        void CancelRowSelections();
        void ClickOK();
        void ClickCancel();
        NetworkEntry RetrieveRowData(int rowIndex);
        DataGridView Grid
        {
            get;
        }
        #endregion
    }
}
