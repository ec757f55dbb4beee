/*
 * Connects a phonebook view to the phonebook data held by PresenterCore, where either a SIM book
 * or a saved book is active at a time. Menu, toolbar and grid actions call PhonebookCenter to
 * switch, sort, import, edit, copy or move the active book. The grid is then rebuilt by copying
 * that book into GridDisplayData between the view's Disconnect and Synchronize calls. Four
 * PhonebookCenter events are subscribed in the constructor, removed by ClickClose and subscribed
 * again by Start; their handlers refresh status, counts, progress and grid, and check the view for
 * null because ClickClose drops it. Start creates the view, so it must run before any click method
 * that uses the view.
 */
using System;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    #region PhoneBook Presenter Class
    /// <summary>
    /// Phonebook Presenter Class Implementation.
    /// </summary>
    /// <remarks>
    /// 電話帳ビュー ビジネスロジック。
    /// </remarks>
    public class PhonebookPresenter : IPhonebookPresenter
    {
        #region フィールド定義＆プロパティ

        /// <summary>
        /// Set by the constructor. Handlers are subscribed on the core held when the constructor or
        /// Start runs, and ClickClose unsubscribes from the core held at that moment.
        /// </summary>
        private PresenterCore myCore;
        public PresenterCore Core
        {
            get
            {
                return this.myCore;
            }
            set
            {
                this.myCore = value;
            }
        }

        /// <summary>
        /// Null until Start creates it, and null again after ClickClose; each event handler tests
        /// it before touching the view.
        /// </summary>
        private IPhonebookView myView;
        /// <summary>
        /// Position in the active book of the entry chosen for modification, or -1 when none;
        /// ClickMenuEditModify resets and sets it.
        /// </summary>
        private int myPbEditingIndex;
        /// <summary>
        /// Copies of the active book's entries. ReplicateActiveBook replaces the whole collection,
        /// and the row loops over the view run up to its Count.
        /// </summary>
        private PhonebookCacheCollection myGridDisplayData;
        public int PbEditingIndex
        {
            get
            {
                return this.myPbEditingIndex;
            }
        }

        public PhonebookCacheCollection GridDisplayData
        {
            get
            {
                return this.myGridDisplayData;
            }
        }
        internal IPhonebookView View
        {
            get
            {
                return this.myView;
            }
        }

        /// <summary>
        /// Row of the last find match; -1 makes the next search start at row 0.
        /// </summary>
        private int lastFindRowIndex;
        public int LastFindRowIndex
        {
            get
            {
                return lastFindRowIndex;
            }
            set
            {
                lastFindRowIndex = value;
            }
        }

        /// <summary>
        /// Result of the last row scan in SelectionChanged; nothing else reads it.
        /// </summary>
        private bool somethingSelected;
        /// <summary>
        /// True while the presenter itself changes the grid selection, so SelectionChanged ignores
        /// the events those changes raise and toolbar buttons are set directly instead.
        /// </summary>
        private bool bypassSelectionChangedEvent;
        /// <summary>
        /// Left false by the constructor, set by ClickClose, and cleared by Start once it has
        /// subscribed the handlers again, so each close is matched by one resubscription.
        /// </summary>
        private bool handlersRemoved;
        /// <summary>
        /// Consecutive full passes without a match in ClickMenuActionFind; the search switches
        /// books after each miss and gives up at 3.
        /// </summary>
        private int searchFailCount;
        public int SearchFailCount
        {
            get
            {
                return searchFailCount;
            }
            set
            {
                searchFailCount = value;
            }
        }

        /// <summary>
        /// Read-only view of the same core that Core returns.
        /// </summary>
        public PresenterCore PresenterCore
	    {
		    get
		    {
                return myCore; 
            }
	    }

        #endregion

        #region Internal Methods

        /// <summary>
        /// With a null core the constructor returns at once and leaves the core, grid data and
        /// subscriptions unset. Otherwise it creates empty grid data and subscribes the four
        /// handlers; the view is not created until Start.
        /// </summary>
        public PhonebookPresenter(PresenterCore theCore)
        {
            if (theCore == null)
            {
                return;
            }
            myCore = theCore;
            myGridDisplayData = new PhonebookCacheCollection();
            myCore.PhonebookCenter.SimDataChangedPropagate.SubscribeInternal(OnSimDataChange);
            myCore.PhonebookCenter.SavedDataChanged.SubscribeInternal(OnSavedDataChange);
            myCore.PhonebookCenter.SimProgressChangedPropagate.SubscribeInternal(OnSimUpdateProgress);
            myCore.PhonebookCenter.CardChangedPropagate.SubscribeInternal(OnCardChange);
            somethingSelected = false;
            bypassSelectionChangedEvent = false;
        }        

        /// <summary>
        /// Removes the same four handlers that the constructor or Start added and forgets the view.
        /// The core and grid data are kept, so a later Start can build a new view and subscribe
        /// again.
        /// </summary>
        public void ClickClose()
        {
            myCore.PhonebookCenter.SimDataChangedPropagate.UnsubscribeInternal(OnSimDataChange);
            myCore.PhonebookCenter.SavedDataChanged.UnsubscribeInternal(OnSavedDataChange);
            myCore.PhonebookCenter.SimProgressChangedPropagate.UnsubscribeInternal(OnSimUpdateProgress);
            myCore.PhonebookCenter.CardChangedPropagate.UnsubscribeInternal(OnCardChange);
            handlersRemoved = true;

            myView = null;
        }

        /// <summary>
        /// Makes the SIM book active and shows its count, the card's total entry count as capacity,
        /// and the saved count.
        /// </summary>
        public void ClickSimPhonebookIcon()
         {
            myCore.PhonebookCenter.SetSimBookActive();
            myView.ShowSimPhonebookSelected(myCore.PhonebookCenter.SimPhonebook.Count,
                myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, myCore.PhonebookCenter.SavedPhonebook.Count);
            myView.ShowPhonebookStatus(PhonebookType.SimPhonebook, myCore.PhonebookCenter.GetMirrorState());
            // This disconnect is unconditional, so an empty SIM book leaves the grid disconnected
            // with no rows.
            myView.Disconnect();
            if (myCore.PhonebookCenter.TheActiveBook.Count > 0)
            {
                myView.Disconnect();
                ReplicateActiveBook();
                myView.Synchronize();
            }

            // The grid accepts input only when the SIM mirror is Ready or ErrorOccured. In any
            // other state it stays disabled until OnSimDataChange sees one of those two states.
            if ((myCore.PhonebookCenter.GetMirrorState() == PhonebookDataState.Ready) ||
                (myCore.PhonebookCenter.GetMirrorState() == PhonebookDataState.ErrorOccured))
            {
                myView.DataGridEnable(true);
            }
            else
            {
                myView.DataGridEnable(false);
            }
            // The flag is raised around the cancel so SelectionChanged does not rescan; the
            // toolbar item buttons are then switched off directly, since no row is selected.
            bypassSelectionChangedEvent = true;
            myView.CancelRowSelections();
            bypassSelectionChangedEvent = false;

            myView.EnableToolbarItemButtons(false);
        }

        /// <summary>
        /// Makes the saved book active. Unlike the SIM icon, the grid is always enabled here, and
        /// the saved state is decided here rather than read from a mirror.
        /// </summary>
        public void ClickSavedPhonebookIcon()
        {
            myCore.PhonebookCenter.SetSavedBookActive();
            myView.ShowSavedPhonebookSelected(myCore.PhonebookCenter.SimPhonebook.Count,
                myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, myCore.PhonebookCenter.SavedPhonebook.Count);
            // When the saved book is empty the grid is not rebuilt and stays disconnected.
            myView.Disconnect();
            // The saved book's state follows from its size: Normal if it has entries, Empty if
            // empty.
            if (myCore.PhonebookCenter.TheActiveBook.Count > 0)
            {
                ReplicateActiveBook();
                myView.Synchronize();
                myCore.PhonebookCenter.SavedDataState = PhonebookDataState.Normal;
            }
            else
            {
                myCore.PhonebookCenter.SavedDataState = PhonebookDataState.Empty;
            }
            myView.ShowPhonebookStatus(PhonebookType.SavedPhonebook, myCore.PhonebookCenter.SavedDataState);
            myView.DataGridEnable(true);

            bypassSelectionChangedEvent = true;
            myView.CancelRowSelections();
            bypassSelectionChangedEvent = false;

            myView.EnableToolbarItemButtons(false);
        }

        /// <summary>
        /// Sorts the active book by the clicked column's header text and direction, then rebuilds
        /// the grid from the sorted book. The selection cancel here is not wrapped in the bypass
        /// flag.
        /// </summary>
        public void ClickDataGridColHeader(string headerText, SortOrder direction)
        {
            myView.Disconnect();
            myCore.PhonebookCenter.SortActiveBook(headerText, direction);
            ReplicateActiveBook();
            myView.Synchronize();
            myView.CancelRowSelections();
        }

        /// <summary>
        /// A double-click on a cell opens the same modify dialog as the menu, for the first
        /// selected row.
        /// </summary>
        public IPhonebookAddNewView CellContentDoubleClick()
        {
            return ClickMenuEditModify();
        }

        /// <summary>
        /// Replaces the active book's contents from a CSV file. For the SIM book, access must be
        /// possible first. An empty file name ends the action before the grid is touched.
        /// </summary>
        public void ClickMenuFileImportReplace()
        {
            if (myCore.PhonebookCenter.IsSimPhonebookActive)
            {
                if (!myCore.PhonebookCenter.CheckSimAccessPossible())
                {
                    return;
                }
            }
            string pathToCsv = myView.ReturnImportFileName();
            if (pathToCsv == string.Empty)
            {
                return;
            }
            myView.Disconnect();
            // The grid is rebuilt whether or not the replace succeeded; a false result only adds
            // the error popups from DisplayFileResultMessage.
            DisplayFileResultMessage(myCore.PhonebookCenter.ReplaceActiveBook(pathToCsv));
            ReplicateActiveBook();
            myView.Synchronize();
            myView.UpdatePhonebookCountDisplays(myCore.PhonebookCenter.SimBookSize,
                myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, myCore.PhonebookCenter.SavedPhonebook.Count);
        }

        /// <summary>
        /// Same flow as the replace import, but the file's entries are merged into the active book.
        /// </summary>
        public void ClickMenuFileImportMerge()
        {
            if (myCore.PhonebookCenter.IsSimPhonebookActive)
            {
                if (!myCore.PhonebookCenter.CheckSimAccessPossible())
                {
                    return;
                }
            }
            string pathToCsv = myView.ReturnImportFileName();
            if (pathToCsv == string.Empty)
            {
                return;
            }
            myView.Disconnect();
            DisplayFileResultMessage(myCore.PhonebookCenter.MergeWithActiveBook(pathToCsv));
            ReplicateActiveBook();
            myView.Synchronize();
            myView.UpdatePhonebookCountDisplays(myCore.PhonebookCenter.SimBookSize,
                myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, myCore.PhonebookCenter.SavedPhonebook.Count);
        }

        /// <summary>
        /// Exports whichever book is active to the chosen file. No SIM access check is made, and an
        /// empty name skips the export.
        /// </summary>
        public void ClickMenuFileExport()
        {
            string fullPathName = myView.ReturnExportFileName();
            if (fullPathName.Length > 0)
            {
                myCore.PhonebookCenter.ExportPhonebook(fullPathName, myCore.PhonebookCenter.TheActiveBook);
            }
        }

        /// <summary>
        /// Opens the add-new dialog with empty number, name and type. For the SIM book it returns
        /// null when access is not possible or the book is full. The saved book has no size check
        /// here.
        /// </summary>
        public IPhonebookAddNewView ClickMenuEditAddNew()
        {
            if (myCore.PhonebookCenter.IsSimPhonebookActive)
            {
                if (!myCore.PhonebookCenter.CheckSimAccessPossible())
                {
                    return null;
                }

                //SIM電話帳が満杯はエラー表示。
                if (myCore.PhonebookCenter.CheckSimAccessPossible())
                {
                    // Full means the SIM book size equals the card's total entry count. For
                    // example, 250 entries with a capacity of 250 shows the error and returns
                    // null.
                    if (myCore.PhonebookCenter.SimBookSize ==
                                myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount)
                    {
                        myView.PopupErrorInfoMessage(PhonebookViewControlText.ImportSimPhonebookFull);
                        return null;
                    }
                }

            }
            // The presenter passes itself to the new presenter together with the "Phonebook"
            // caller text.
            return myCore.StartPhonebookAddNewPresenter(string.Empty, string.Empty, string.Empty, this, "Phonebook");
        }

        /// <summary>
        /// Deletes the selected rows from the active book after a Yes confirmation that shows the
        /// number selected. An empty selection has already produced a popup in
        /// RetrieveSelectedItems and returns here silently.
        /// </summary>
        public void ClickMenuEditDelete()
        {
            RetrieveSelectedItems();
            int countSelected = myCore.PhonebookCenter.SelectedList.Count;
            if (countSelected == 0)
            {
                return;
            }
            DialogResult check = myView.PopupConfirmMessage(PhonebookViewControlText.DeleteSelectedItems, countSelected);
            if (check != DialogResult.Yes)
            {
                return;
            }

            myView.Disconnect();
            // Order kept here: the change data is cleared and the change type set to DeleteEntries
            // before the delete, and the active storage is written after it.
            myCore.PhonebookCenter.ClearPhonebookChangeData();
            myCore.PhonebookCenter.SetMirrorChangeType(PhonebookMirrorChangeType.DeleteEntries);
            myCore.PhonebookCenter.DeleteSelectedEntries();
            myCore.PhonebookCenter.UpdateActiveStorage();
            // When the delete empties the book, the grid is not rebuilt and stays disconnected,
            // but the counts are still updated.
            if (myCore.PhonebookCenter.TheActiveBook.Count > 0)
            {
                ReplicateActiveBook();
                myView.Synchronize();
                myView.CancelRowSelections();
            }
            myView.UpdatePhonebookCountDisplays(myCore.PhonebookCenter.SimBookSize,
                myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, myCore.PhonebookCenter.SavedPhonebook.Count);
        }

        /// <summary>
        /// The index is reset to -1 first, so every early return leaves no entry marked as being
        /// edited. Only the first selected entry is edited.
        /// </summary>
        public IPhonebookAddNewView ClickMenuEditModify()
        {
            myPbEditingIndex = (-1);
            if (myCore.PhonebookCenter.IsSimPhonebookActive)
            {
                if (!myCore.PhonebookCenter.CheckSimAccessPossible())
                {
                    return null;
                }
            }
            // The selected entries come from the grid, whose data are copies made by
            // ReplicateActiveBook, so the entry is found in the active book by comparing name and
            // number values.
            RetrieveSelectedItems();
            if (myCore.PhonebookCenter.SelectedList.Count == 0)
            {
                return null;
            }

            int count;
            PhonebookEntry newEntry = myCore.PhonebookCenter.SelectedList[0];
            PhonebookCacheCollection activeCopy = myCore.PhonebookCenter.TheActiveBook;
            for (count = 0; count < activeCopy.Count; count++)
            {
                // The first entry with equal name and number wins, so duplicates always map to the
                // earliest one in the active book.
                if (activeCopy[count].Name == newEntry.Name && activeCopy[count].Number == newEntry.Number)
                {
                    myPbEditingIndex = count;
                    break;
                }
            }
            if (myPbEditingIndex == (-1))
            {
                return null;
            }
            // The dialog is started with the entry's number, name and type in that order.
            return myCore.StartPhonebookAddNewPresenter(newEntry.Number, newEntry.Name, newEntry.Type, this, "Phonebook");
        }

        /// <summary>
        /// Picks the message after an incomplete copy or move. Names that are too long take
        /// priority. When more entries were skipped than had long names, both counts are shown; for
        /// example, 2 long names and 5 skipped shows both, while 2 and 2 shows only the name
        /// message. Without long names, only the skipped count is shown.
        /// </summary>
        public void ShowIncompleteCopyMoveCounts()
        {

            if (myCore.PhonebookCenter.ExcessNameLengthCount > 0)
            {
                if (myCore.PhonebookCenter.SkippedEntryCount > myCore.PhonebookCenter.ExcessNameLengthCount)
                {
                    myView.PopupInfoDoubleMessage(PhonebookViewControlText.CopyToSimNameFieldTooLongError, myCore.PhonebookCenter.ExcessNameLengthCount,
                        PhonebookViewControlText.ImportSimPhonebookFullEntriesIgnored, myCore.PhonebookCenter.SkippedEntryCount);
                }
                else
                {
                    myView.PopupInfoMessage(PhonebookViewControlText.CopyToSimNameFieldTooLongError, myCore.PhonebookCenter.ExcessNameLengthCount);
                }
            }
            else
            {
                myView.PopupInfoMessage(PhonebookViewControlText.ImportSimPhonebookFullEntriesIgnored, myCore.PhonebookCenter.SkippedEntryCount);
            }
        }

        public void ClickMenuActionCopyTo()
        {
            // From the saved book, copying proceeds only when the SIM mirror is Ready, ErrorOccured
            // or Empty. Any other state returns without a message.
            if (!myCore.PhonebookCenter.IsSimPhonebookActive)
            {
                if (myCore.CardCore.Phonebook.PhonebookData.MirrorState != PhonebookDataState.Ready)
                {
                    if (myCore.CardCore.Phonebook.PhonebookData.MirrorState != PhonebookDataState.ErrorOccured)
                    {
                        if (myCore.CardCore.Phonebook.PhonebookData.MirrorState != PhonebookDataState.Empty)
                        {
                            return;
                        }
                    }
                }
            }

            // Both directions also require SIM access to be possible; otherwise the action ends
            // without changes.
            if (myCore.PhonebookCenter.CheckSimAccessPossible())
            {
                RetrieveSelectedItems();
                if (myCore.PhonebookCenter.SelectedList.Count == 0)
                {
                    return;
                }
                // True requests a copy. A false result means some entries were not copied, and the
                // counts explain why.
                if (!myCore.PhonebookCenter.PhonebookItemsCopyMove(true))
                {
                    ShowIncompleteCopyMoveCounts();
                }
                // A copy leaves the active book unchanged, so only the inactive storage is
                // written. The grid is still rebuilt from the active book.
                myCore.PhonebookCenter.UpdateInactiveStorage();
                myView.Disconnect();
                ReplicateActiveBook();
                myView.Synchronize();
                myView.CancelRowSelections();
                myView.UpdatePhonebookCountDisplays(myCore.PhonebookCenter.SimBookSize,
                    myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, myCore.PhonebookCenter.SavedPhonebook.Count);
            }
        }

        /// <summary>
        /// Same state gate as ClickMenuActionCopyTo: from the saved book, moving needs the SIM
        /// mirror Ready, ErrorOccured or Empty.
        /// </summary>
        public void ClickMenuActionMoveTo()
        {
            if (!myCore.PhonebookCenter.IsSimPhonebookActive)
            {
                if (myCore.CardCore.Phonebook.PhonebookData.MirrorState != PhonebookDataState.Ready)
                {
                    if (myCore.CardCore.Phonebook.PhonebookData.MirrorState != PhonebookDataState.ErrorOccured)
                    {
                        if (myCore.CardCore.Phonebook.PhonebookData.MirrorState != PhonebookDataState.Empty)
                        {
                            return;
                        }
                    }
                }
            }
            if (myCore.PhonebookCenter.CheckSimAccessPossible())
            {
                RetrieveSelectedItems();
                if (myCore.PhonebookCenter.SelectedList.Count == 0)
                {
                    return;
                }
                // False requests a move; entries leave the active book, so both storages are
                // written below.
                if (!myCore.PhonebookCenter.PhonebookItemsCopyMove(false))
                {
                    ShowIncompleteCopyMoveCounts();
                }

                myCore.PhonebookCenter.UpdateActiveStorage();
                myCore.PhonebookCenter.UpdateInactiveStorage();
                myView.Disconnect();
                ReplicateActiveBook();
                // After moving every row away, the grid data is empty and the grid is left
                // disconnected.
                if (GridDisplayData.Count > 0)
                {
                    myView.Synchronize();
                    myView.CancelRowSelections();
                }
                myView.UpdatePhonebookCountDisplays(myCore.PhonebookCenter.SimBookSize,
                    myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, myCore.PhonebookCenter.SavedPhonebook.Count);
            }
        }

        /// <summary>
        /// New find text restarts the search at the top of the current book with no misses counted,
        /// and the button caption returns to plain Find.
        /// </summary>
        public void ChangeFindTextString()
        {
            LastFindRowIndex = -1;
            SearchFailCount = 0;
            myView.SetFindControlCaptions(PhonebookViewControlText.ActionFind);
            myView.CancelRowSelections();
        }

        /// <summary>
        /// Toggles selection: if every row is already selected, all are cleared, otherwise all are
        /// selected. Nothing happens when the grid is disconnected, for example after an empty
        /// book.
        /// </summary>
        public void ClickMenuActionSelectAll()
        {
            if (myView.GridIsConnected == false)
            {
                return;
            }
            // Assumed true and cleared at the first unselected row. With an empty grid the loop
            // does not run, so it stays true and the clear branch is taken.
            myCore.PhonebookCenter.SelectedAll = true;
            bypassSelectionChangedEvent = true;
            for (int i = 0; i < GridDisplayData.Count; i++)
            {
                if (myView.IsRowSelected(i) == false)
                {
                    myCore.PhonebookCenter.SelectedAll = false;
                    break;
                }
            }
            if (myCore.PhonebookCenter.SelectedAll)
            {
                myCore.PhonebookCenter.SelectedAll = false;
                myView.CancelRowSelections();
                myView.EnableToolbarItemButtons(false);
            }
            else
            {
                myCore.PhonebookCenter.SelectedAll = true;
                myView.SelectAllRows();
                myView.EnableToolbarItemButtons(true);
            }
            // The flag covers the whole toggle, so the button state set above is the one that
            // remains.
            bypassSelectionChangedEvent = false;
        }

        /// <summary>
        /// Builds the SMS recipient list from new copies of the selected entries and opens the
        /// write-message view for it. It returns null when nothing is selected.
        /// </summary>
        public IWriteMessageView ClickMenuActionCreateMsg()
        {
            RetrieveSelectedItems();
            int count = myCore.PhonebookCenter.SelectedList.Count;
            if (count == 0)
            {
                return null;
            }
            // The earlier target list is erased first, so recipients from a previous message do
            // not carry over.
            myCore.PhonebookCenter.EraseSmsMessageTargetList();
            for (int i = 0; i < count; i++)
            {
                PhonebookEntry newEntry =
                    new PhonebookEntry(myCore.PhonebookCenter.SelectedList[i].Name, myCore.PhonebookCenter.SelectedList[i].Type,
                    myCore.PhonebookCenter.SelectedList[i].Number, myCore.PhonebookCenter.SelectedList[i].SimIndex);
                myCore.PhonebookCenter.SmsMessageTargetList.Add(newEntry);
            }
            return myCore.StartWriteMessagePresenter(myCore.PhonebookCenter.SmsMessageTargetList);
        }

        /// <summary>
        /// Has no action.
        /// </summary>
        public void ClickMenuHelpAbout()
        {
        }

        /// <summary>
        /// Each toolbar handler forwards to its menu counterpart, so both paths behave the same.
        /// </summary>
        public IPhonebookAddNewView ClickToolBarAddNew()
        {
            return ClickMenuEditAddNew();
        }

        public void ClickToolBarDelete()
        {
            ClickMenuEditDelete();
        }

        public IPhonebookAddNewView ClickToolBarModify()
        {
            return ClickMenuEditModify();
        }

        public void ClickToolBarCopyTo()
        {
            ClickMenuActionCopyTo();
        }

        public void ClickToolBarMoveTo()
        {
            ClickMenuActionMoveTo();
        }

        public void ClickToolBarFind()
        {
            ClickMenuActionFind();
        }

        public void ClickToolBarSelectAll()
        {
            ClickMenuActionSelectAll();
        }

        public IWriteMessageView ClickToolBarCreateMsg()
        {
            return ClickMenuActionCreateMsg();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Searches case-insensitively from the row after the last match: a row matches on a name
        /// substring, an exact type, or a number substring. Both find text and row text are
        /// upper-cased. Rows are read from the view, while the loop bound is the active book's
        /// count.
        /// </summary>
        public void ClickMenuActionFind()
        {
            string findString = myView.RetrieveFindText();
            string upperFindString = findString.ToUpper();
            // Empty find text ends the search before the current selection is cancelled.
            if (upperFindString.Length == 0)
            {
                return;
            }
            myView.CancelRowSelections();
            // Each miss switches to the other book and starts again at row 0. Example starting in
            // SIM after a match at row 4: SIM rows 5 onward miss (1), the saved book misses (2),
            // SIM from row 0 misses (3), then the message appears with SIM active.
            while (SearchFailCount < 3)
            {
                PhonebookEntry entryToExamine;
                int newIndex;
                for (newIndex = LastFindRowIndex+1; newIndex < myCore.PhonebookCenter.TheActiveBook.Count; newIndex++)
                {
                    entryToExamine = myView.RetrieveRowData(newIndex);
                    string upperName = entryToExamine.Name.ToUpper();
                    string upperType = entryToExamine.Type.ToUpper();
                    if (upperName.Contains(upperFindString) || upperType.Equals(upperFindString) ||
                        entryToExamine.Number.Contains(upperFindString))
                    {
                        // The match row is stored so the next call continues one row further, and
                        // the caption becomes Find Next.
                        LastFindRowIndex = newIndex;
                        myView.SelectAndScrollTo(newIndex);
                        SearchFailCount = 0;
                        myView.SetFindControlCaptions(PhonebookViewControlText.ActionFindNext);
                        return;
                    }
                }
                // The grid is disconnected before the other book is shown. It is refilled only if
                // that book has entries; an empty book gives a loop bound of 0, so that pass
                // misses at once.
                myView.Disconnect();
                SearchFailCount += 1;
                LastFindRowIndex = -1;
                if (myCore.PhonebookCenter.IsSimPhonebookActive)
                {
                    myCore.PhonebookCenter.SetSavedBookActive();
                    myView.ShowSavedPhonebookSelected(myCore.PhonebookCenter.SimPhonebook.Count,
                        myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, myCore.PhonebookCenter.SavedPhonebook.Count);
                    myView.ShowPhonebookStatus(PhonebookType.SavedPhonebook, myCore.PhonebookCenter.SavedDataState);
                    if (myCore.PhonebookCenter.SavedPhonebook.Count > 0)
                    {
                        myView.Disconnect();
                        ReplicateActiveBook();
                        myView.Synchronize();
                    }
                }
                else
                {
                    myCore.PhonebookCenter.SetSimBookActive();
                    myView.ShowSimPhonebookSelected(myCore.PhonebookCenter.SimBookSize, myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount,
                        myCore.PhonebookCenter.SavedPhonebook.Count);
                    myView.ShowPhonebookStatus(PhonebookType.SimPhonebook, myCore.PhonebookCenter.GetMirrorState());
                    if (myCore.PhonebookCenter.SimPhonebook.Count > 0)
                    {
                        myView.Disconnect();
                        ReplicateActiveBook();
                        myView.Synchronize();
                    }
                }
            }
            // After three misses the failure count is reset, so the next search gets three passes
            // again. The book switched to last stays active.
            myView.PopupErrorInfoMessage(PhonebookViewControlText.NoFindResults);
            SearchFailCount = 0;
        }

        /// <summary>
        /// Passes the sender and the help page name to the core's help display and always returns
        /// null.
        /// </summary>
        public object ClickMenuHelp(Object sender, string HelpPage)
        {
            myCore.DisplyHelp(sender, HelpPage);
            return null;
        }

        /// <summary>
        /// Unless bypassed, scans rows until the first selected one and enables the toolbar item
        /// buttons only if one was found. For example, with row 3 selected the scan stops after row
        /// 3.
        /// </summary>
        public void SelectionChanged()
        {
            if (bypassSelectionChangedEvent == false)
            {
                somethingSelected = false;
                for (int i = 0; (i < GridDisplayData.Count) && (somethingSelected == false); i++)
                {
                    somethingSelected = myView.IsRowSelected(i);
                }
                myView.EnableToolbarItemButtons(somethingSelected);
            }
        }

        /// <summary>
        /// Shows nothing on success. On failure, a corrupted file reports the count of badly
        /// formatted entries, and a missing or zero-length file shows an error; other error types
        /// add nothing. A SIM overfill attempt separately reports the skipped count, so two popups
        /// can appear.
        /// </summary>
        public void DisplayFileResultMessage(bool returnState)
        {
            if (returnState == false)
            {
                if (myCore.PhonebookCenter.FileErrorType != CsvFileErrorType.FileOk)
                {
                    switch (myCore.PhonebookCenter.FileErrorType)
                    {
                        case CsvFileErrorType.FileCorrupted:
                            myView.PopupInfoMessage(PhonebookViewControlText.ImportFileErrorCorrupted, myCore.PhonebookCenter.BadFormatCount);
                            break;
                        case CsvFileErrorType.FileNonexistentOrZeroLength:
                            myView.PopupErrorInfoMessage(PhonebookViewControlText.ImportFileErrorNonExistant);
                            break;
                        default:
                            break;
                    }
                }
                if (myCore.PhonebookCenter.SimOverFillAttempt)
                {
                    myView.PopupInfoMessage(PhonebookViewControlText.ImportSimPhonebookFullEntriesIgnored, myCore.PhonebookCenter.SkippedEntryCount);
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid's data as new entries copied from the active book, so grid rows never
        /// share entry objects with the book. Callers disconnect the view first and synchronize
        /// after, so the grid is never bound to a list being cleared and refilled. A new list each
        /// time, so the grid's binding position never outlives a shorter list.
        /// </summary>
        public void ReplicateActiveBook()
        {
            // A new collection is made rather than clearing the old one. Entries are copied field
            // by field with name, type, number and SIM index.
            myGridDisplayData = new PhonebookCacheCollection();
            for (int i = 0; i < myCore.PhonebookCenter.TheActiveBook.Count; i++)
            {
                PhonebookEntry newEntry =
                    new PhonebookEntry(myCore.PhonebookCenter.TheActiveBook[i].Name, myCore.PhonebookCenter.TheActiveBook[i].Type,
                    myCore.PhonebookCenter.TheActiveBook[i].Number, myCore.PhonebookCenter.TheActiveBook[i].SimIndex);
                GridDisplayData.Add(newEntry);
            }
        }

        /// <summary>
        /// Rebuilds the center's selected list from the grid rows that are selected, in row order.
        /// The list is cleared first, so a disconnected grid yields an empty list without a popup.
        /// </summary>
        public void RetrieveSelectedItems()
        {
            myCore.PhonebookCenter.SelectedList.Clear();
            if (myView.GridIsConnected == false)
            {
                return;
            }
            for (int i = 0; i < GridDisplayData.Count; i++)
            {
                if (myView.IsRowSelected(i))
                {
                    PhonebookEntry retrievedRow = myView.RetrieveRowData(i);
                    myCore.PhonebookCenter.SelectedList.Add(retrievedRow);
                }
            }
            // A connected grid with no selected rows shows the nothing-selected error. Callers
            // then return when they find the list empty.
            if (myCore.PhonebookCenter.SelectedList.Count == 0)
            {
                myView.PopupErrorInfoMessage(PhonebookViewControlText.CopyNothingSelected);
            }
        }

        /// <summary>
        /// Returns one sort glyph per column for the active book's last sort: index 0 is the name
        /// column, 1 the type column and 2 the number column. A new SortOrder array starts as None,
        /// so the default case leaves no glyphs.
        /// </summary>
        public SortOrder[] ReturnCurrentSortOrderGlyphs()
        {
            PhonebookSortType activeSort;
            SortOrder[] glyphTemps = new SortOrder[3];
            if (myCore.PhonebookCenter.IsSimPhonebookActive)
            {
                activeSort = myCore.PhonebookCenter.LastSimSort;
            }
            else
            {
                activeSort = myCore.PhonebookCenter.LastSavedSort;
            }
            switch (activeSort)
            {
                case PhonebookSortType.NameAscending:
                    glyphTemps[0] = SortOrder.Ascending;
                    glyphTemps[1] = SortOrder.None;
                    glyphTemps[2] = SortOrder.None;
                    break;
                case PhonebookSortType.NameDescending:
                    glyphTemps[0] = SortOrder.Descending;
                    glyphTemps[1] = SortOrder.None;
                    glyphTemps[2] = SortOrder.None;
                    break;
                case PhonebookSortType.NumberAscending:
                    glyphTemps[0] = SortOrder.None;
                    glyphTemps[1] = SortOrder.None;
                    glyphTemps[2] = SortOrder.Ascending;
                    break;
                case PhonebookSortType.NumberDescending:
                    glyphTemps[0] = SortOrder.None;
                    glyphTemps[1] = SortOrder.None;
                    glyphTemps[2] = SortOrder.Descending;
                    break;
                case PhonebookSortType.TypeAscending:
                    glyphTemps[0] = SortOrder.None;
                    glyphTemps[1] = SortOrder.Ascending;
                    glyphTemps[2] = SortOrder.None;
                    break;
                case PhonebookSortType.TypeDescending:
                    glyphTemps[0] = SortOrder.None;
                    glyphTemps[1] = SortOrder.Descending;
                    glyphTemps[2] = SortOrder.None;
                    break;
                case PhonebookSortType.Discrete:
                    glyphTemps[0] = SortOrder.None;
                    glyphTemps[1] = SortOrder.None;
                    glyphTemps[2] = SortOrder.None;
                    break;
                default:
                    break;
            }
            return glyphTemps;
        }

        #endregion

        #region Event Receiver

        /// <summary>
        /// Acts only when a view exists and the saved book is active. It shows the saved state and
        /// the three counts, then disconnects the grid before deciding whether to refill it.
        /// </summary>
        void OnSavedDataChange(object sender, EventArgs e)
        {
            if ((myView != null) && (myCore.PhonebookCenter.IsSimPhonebookActive == false))
            {
                myView.ShowPhonebookStatus(PhonebookType.SavedPhonebook, myCore.PhonebookCenter.SavedDataState);
                myView.UpdatePhonebookCountDisplays(myCore.PhonebookCenter.SimBookSize, 
                                myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, 
                                myCore.PhonebookCenter.SavedPhonebook.Count);
                PhonebookDataState tempState = myCore.PhonebookCenter.SavedDataState;
                myView.Disconnect();
                // Only the Normal state rebuilds the grid. In every other state the grid stays
                // disconnected after the status update.
                switch (tempState)
                {
                    case PhonebookDataState.Normal:
                        ReplicateActiveBook();
                        myView.Synchronize();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the SIM status only when the SIM book is active, but the state handling below runs
        /// in every case, even with no view.
        /// </summary>
        void OnSimDataChange(object sender, EventArgs e)
        {
            if ((myView != null) && (myCore.PhonebookCenter.IsSimPhonebookActive == true))
            {
                myView.ShowPhonebookStatus(PhonebookType.SimPhonebook, myCore.PhonebookCenter.GetMirrorState());
            }
            PhonebookDataState tempState = myCore.PhonebookCenter.GetMirrorState();
            // The SIM list is cleared in all three states. Under Empty the card's total entry
            // count is still shown as capacity, while the two waiting states show 0 for both
            // counts. These counts are updated even while the saved book is active.
            switch (tempState)
            {
                case PhonebookDataState.NotAvailable:
                case PhonebookDataState.Empty:
                case PhonebookDataState.PbInitializing:
                    // Capacity shown for the Empty state. For example, Empty on a card with 250
                    // entries shows 0 used and 250 capacity; NotAvailable and PbInitializing show
                    // 0 and 0.
                    int oldEmptyEntryCount = 0;
                    if (tempState == PhonebookDataState.Empty)
                    {
                        oldEmptyEntryCount = myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount;
                    }
                    // The center's SIM list is cleared even when the saved book is active or the
                    // view is closed.
                    myCore.PhonebookCenter.SimPhonebook.Clear();
                    if ((myView != null) && (myCore.PhonebookCenter.IsSimPhonebookActive == true))
                    {
                        myView.Disconnect();
                    }
                    if (myView != null)
                    {
                        myView.UpdatePhonebookCountDisplays(0, 
                                        oldEmptyEntryCount, 
                                        myCore.PhonebookCenter.SavedPhonebook.Count);
                    }
                    break;
                // The grid is disabled while SIM entries are being read in. It is enabled again in
                // the Ready or ErrorOccured branch.
                case PhonebookDataState.EntriesAvailable:
                    if ((myView != null) && (myCore.PhonebookCenter.IsSimPhonebookActive == true))
                    {
                        myView.Disconnect();
                        myView.DataGridEnable(false);
                        // While entries are read in, the used count comes from the card data,
                        // because the SIM book has not been filled yet.
                        myView.UpdatePhonebookCountDisplays(myCore.CardCore.Phonebook.PhonebookData.UsedEntryCount,
                                myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, 
                                myCore.PhonebookCenter.SavedPhonebook.Count);
                    }
                    break;
                // The grid is disabled but left connected, so the current rows stay visible during
                // the change.
                case PhonebookDataState.Changing:
                    if ((myView != null) && (myCore.PhonebookCenter.IsSimPhonebookActive == true))
                    {
                        myView.DataGridEnable(false);
                    }
                    break;
                case PhonebookDataState.Ready:
                case PhonebookDataState.ErrorOccured:
                    if ((myView != null) && (myCore.PhonebookCenter.IsSimPhonebookActive == true))
                    {
                        myView.Disconnect();
                        // An empty SIM book leaves the grid disconnected, but the status, counts
                        // and enabling still run.
                        if (myCore.PhonebookCenter.SimBookSize > 0)
                        {
                            ReplicateActiveBook();
                            myView.Synchronize();
                        }
                        myView.ShowPhonebookStatus(PhonebookType.SimPhonebook, 
                                        myCore.PhonebookCenter.GetMirrorState());
                        myView.UpdatePhonebookCountDisplays(myCore.PhonebookCenter.SimBookSize,
                                        myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, 
                                        myCore.PhonebookCenter.SavedPhonebook.Count);
                        myView.DataGridEnable(true);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Hides the progress bar at 100 or whenever the saved book is active; otherwise shows it
        /// with the current value, for example 40.
        /// </summary>
        void OnSimUpdateProgress(object sender, EventArgs e)
        {
            if (myView != null)
            {
                int theProgressBarValue = myCore.PhonebookCenter.GetSimUpdateProgressValue();
                if ((theProgressBarValue == 100) || (myCore.PhonebookCenter.IsSimPhonebookActive == false))
                {
                    myView.ShowProgressBar(false);
                    return;
                }
                myView.ShowProgressBar(true);
                myView.SetProgressBarValue(theProgressBarValue);
            }
        }

        /// <summary>
        /// A card change only refreshes the SIM status, and only when the SIM book is shown.
        /// </summary>
        void OnCardChange(object sender, EventArgs e)
        {
            if ((myCore.PhonebookCenter.IsSimPhonebookActive == true) && (myView != null))
            {
                myView.ShowPhonebookStatus(PhonebookType.SimPhonebook, myCore.PhonebookCenter.GetMirrorState());
            }
        }
        #endregion

        #region Abstract Methods

        /// <summary>
        /// Creates the view on the first call or after ClickClose, subscribes again if the handlers
        /// were removed, and resets the header and toolbar. It reloads the saved book from file,
        /// then shows whichever book is active.
        /// </summary>
        public void Start()
        {
            if (myView == null)
            {
                myView = myCore.ViewCore.NewPhonebookView(this);
            }
            if (handlersRemoved)
            {
                myCore.PhonebookCenter.SimDataChangedPropagate.SubscribeInternal(OnSimDataChange);
                myCore.PhonebookCenter.SavedDataChanged.SubscribeInternal(OnSavedDataChange);
                myCore.PhonebookCenter.SimProgressChangedPropagate.SubscribeInternal(OnSimUpdateProgress);
                myCore.PhonebookCenter.CardChangedPropagate.SubscribeInternal(OnCardChange);
                handlersRemoved = false;
            }
            myView.Start();
            myView.ShowPhonebookHeader(false);
            myView.EnableToolbarItemButtons(false);
            // The load result is held until the end, so any file error popup appears after the
            // view and grid are shown.
            bool returnState = myCore.PhonebookCenter.GetSavedPhonebookFromFile();
            if (myCore.PhonebookCenter.IsSimPhonebookActive)
            {
                myView.ShowSimPhonebookSelected(myCore.PhonebookCenter.SimBookSize,
                    myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, myCore.PhonebookCenter.SavedPhonebook.Count);
                myView.ShowPhonebookStatus(PhonebookType.SimPhonebook, myCore.PhonebookCenter.GetMirrorState());
                // The grid is filled only when the active book has entries; otherwise it keeps
                // whatever state the new or reused view has.
                if (myCore.PhonebookCenter.SimPhonebook.Count > 0)
                {
                    myView.Disconnect();
                    ReplicateActiveBook();
                    myView.Synchronize();
                }
            }
            else
            {
                myView.ShowSavedPhonebookSelected(myCore.PhonebookCenter.SimPhonebook.Count,
                    myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, myCore.PhonebookCenter.SavedPhonebook.Count);
                myView.ShowPhonebookStatus(PhonebookType.SavedPhonebook, myCore.PhonebookCenter.SavedDataState);
                if (myCore.PhonebookCenter.SavedPhonebook.Count > 0)
                {
                    myView.Disconnect();
                    ReplicateActiveBook();
                    myView.Synchronize();
                }
            }
            DisplayFileResultMessage(returnState);
        }
        #endregion

    }
    #endregion
}
