using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    // Interface specification for the PhonebookView class.
    //
    // It exposes methods for the Presenter to invoke.
    public interface IPhonebookView
    {
        // Query to the Presenter if the data grid is connected
        bool GridIsConnected { get; }
        /// <summary>
        /// Lifetime commands for the phonebook window; Disconnect detaches the grid.
        /// </summary>
        void Start();
        void Stop();
        void Disconnect();
        void Synchronize();

        //Phonebook display 
        void ShowPhonebookHeader(bool show);

        //Count display
        void UpdatePhonebookCountDisplays(int howManySim, int maxSimSize, int HowManySaved);
        /// <summary>
        /// Counts shown for the selected book, together with the SIM capacity and saved count.
        /// </summary>
        void ShowSimPhonebookSelected(int howMany, int maxSimSize, int howManySaved);
        void ShowSavedPhonebookSelected(int howMany, int maxSimSize, int howManySaved);

        // access to multiple selection data grid via UCB
        bool IsRowSelected(int rowIndex);
        /// <summary>
        /// Row access by index lets the presenter save and restore selection and scroll position.
        /// </summary>
        int CurrentScrollPosition();
        void SelectAndScrollTo(int rowIndex);
        void ScrollToWithoutSelect(int rowIndex);
        void DeselectRow(int rowIndex);
        void CancelRowSelections();
        void SelectAllRows();
        /// <summary>
        /// Entry for the row at the given index.
        /// </summary>
        PhonebookEntry RetrieveRowData(int rowIndex);

        // disable relevant controls for single selection actions
        void EnableToolbarItemButtons(bool enable);

        // access to the find text input between the presenter and view
        string RetrieveFindText();
        /// <summary>
        /// Which caption set to show for the find controls.
        /// </summary>
        void SetFindControlCaptions(PhonebookViewControlText whichCaption);

        // access to phonebook import/export commands
        string ReturnExportFileName();
        /// <summary>
        /// Returns the file chosen for import or export.
        /// </summary>
        string ReturnImportFileName();

        // access to other commands
        void PopupInfoMessage(PhonebookViewControlText whichText, int count);
        /// <summary>
        /// Shows two messages, each with its own count.
        /// </summary>
        void PopupInfoDoubleMessage(PhonebookViewControlText whichText1, int count1,
                PhonebookViewControlText whichText2, int count2);
        void PopupErrorInfoMessage(PhonebookViewControlText whichText);
        /// <summary>
        /// The presenter acts only on the answer returned here.
        /// </summary>
        DialogResult PopupConfirmMessage(PhonebookViewControlText whichText, int howMany);
        /// <summary>
        /// Shows the data state of one book.
        /// </summary>
        void ShowPhonebookStatus(PhonebookType bookType, PhonebookDataState state);
        void DataGridEnable(bool enable);

        // setting progress bar commands - for export/ import operations
        void ShowProgressBar(bool show);
        /// <summary>
        /// Progress for import and export; shown and hidden around the operation.
        /// </summary>
        void SetProgressBarValue(int progressValue);
    }
}
