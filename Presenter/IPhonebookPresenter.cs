using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    // Interface specification for the PhonebookPresenter class
    public interface IPhonebookPresenter
    {
        // optimisation of datatransfer from View to Presenter
        PresenterCore Core { get; }

        // Public methods to expose to the View
        PhonebookCacheCollection GridDisplayData
        {
            // The data shown in the phonebook grid.
            get;
        }

        //UCB commands
        void ClickSimPhonebookIcon();
        /// <summary>
        /// Switches between the SIM and saved phonebooks.
        /// </summary>
        void ClickSavedPhonebookIcon();
        /// <summary>
        /// The view passes the header text and the new sort direction.
        /// </summary>
        void ClickDataGridColHeader(string headerText, SortOrder direction);
        /// <summary>
        /// Commands that open the add or modify window return its view.
        /// </summary>
        IPhonebookAddNewView CellContentDoubleClick();
        /// <summary>
        /// Called on every change to the find text.
        /// </summary>
        void ChangeFindTextString();

        //UI commands
        void ClickMenuFileImportReplace();
        /// <summary>
        /// Replace and merge are separate imports.
        /// </summary>
        void ClickMenuFileImportMerge();
        void ClickMenuFileExport();
        IPhonebookAddNewView ClickMenuEditAddNew();
        void ClickMenuEditDelete();
        IPhonebookAddNewView ClickMenuEditModify();
        void ClickMenuActionCopyTo();
        void ClickMenuActionMoveTo();
        void ClickMenuActionFind();
        void ClickMenuActionSelectAll();
        IWriteMessageView ClickMenuActionCreateMsg();
        void ClickMenuHelpAbout();
        /// <summary>
        /// Toolbar commands mirror the menu commands.
        /// </summary>
        IPhonebookAddNewView ClickToolBarAddNew();
        void ClickToolBarDelete();
        IPhonebookAddNewView ClickToolBarModify();
        void ClickToolBarCopyTo();
        void ClickToolBarMoveTo();
        void ClickToolBarFind();
        void ClickToolBarSelectAll();
        IWriteMessageView ClickToolBarCreateMsg();
        void ClickClose();
        object ClickMenuHelp(object sender, string HelpPage);

        // input from view

        // Notify the Presenter that the row selection changed from the View
        void SelectionChanged();

        // Asynchronous data source from the View
        // Return the [0] phone book column sort order and [1] name column sort order
        SortOrder[] ReturnCurrentSortOrderGlyphs();

        // implement public get property of PresenterCore object
        PresenterCore PresenterCore { get;}
    }
}
