/*
 * Runs the Preferred Network settings page. It loads the COPN list and the preferred list into the
 * shared PreferredNetworkData, lets the user reorder, remove and add entries in
 * PreferredNetworkCache, and writes the edited list back. Card work is driven by a state machine
 * keyed on PreferredNetworkState: AfterViewLoad, OK, Apply and OnAgentPrefNetComplete each run
 * RunPrefNetStateMachine in a loop until it returns false. States that start a card operation
 * return false, so the loop pauses until the completion event, subscribed in Start and removed in
 * Stop, runs it again. The dirty flag lives in the parent SettingsPresenter, and DisplayIsSimList
 * records whether the shown list is the one last read or written.
 */
using System;
using System.Collections.Generic;
using Gardetix.TeldaLor.Pcsw.Card;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public class SettingsPreferredPresenter :
        SettingsSubPresenter,
        ISettingsPreferredPresenter,
        ISettingsSubPresenter
                           
    {
        #region Private vars
        /// <summary>
        /// Parent settings presenter. It supplies PresenterCore and holds the PageIsDirty flag that
        /// this page reads and writes.
        /// </summary>
        private SettingsPresenter myPresenter       = null;
        private ISettingsPreferredView myView       = null;
        /// <summary>
        /// Add dialog view returned by StartPreferredAddPresenter, kept so that FormClosing can
        /// stop the dialog together with this page.
        /// </summary>
        private ISettingsPreferredAddView myAddView = null;
        /// <summary>
        /// Reference, taken in Start, to the network layer's PreferredNetworkData; this page edits
        /// its PreferredNetworkCache in place.
        /// </summary>
        private PreferredNetworkData myPrefNetData  = null;
        /// <summary>
        /// Set true only by OK and cleared by Apply. When true, OnAgentPrefNetComplete closes the
        /// page after the state machine settles.
        /// </summary>
        private bool closeOnCompletion              = false;

        /// <summary>
        /// Loop flag shared by AfterViewLoad and OnAgentPrefNetComplete. Each loop sets it true and
        /// keeps stepping until a step returns false.
        /// </summary>
        private bool doStateMachine                 = false;                                            
        /// <summary>
        /// Last status text shown for a read, write, error or not-supported state.
        /// </summary>
        private string progressMsg;
        #endregion

        #region Properties
        public PreferredNetworkData PrefNetData
        {
            get { return myPrefNetData; }
        }
        #endregion

        #region ISettingsSubPresenter Members

        public override ISettingsSubView View
        {
            get { return myView; }
        }

        public ISettingsPreferredAddView AddView
        {
            get { return myAddView; }
        }

        /// <summary>
        /// Forwards to the parent, so the flag set here is the same one the parent holds.
        /// </summary>
        public bool PageIsDirty
        {
            get { return myPresenter.PageIsDirty; }
            set { myPresenter.PageIsDirty = value; }
        }

        public string ProgressMsg
        {
            get { return progressMsg; }
        }

        public override PresenterCore PresenterCore
        {
            get { return myPresenter.PresenterCore; }
        }

        #endregion

        #region Constructor

        public SettingsPreferredPresenter(SettingsPresenter presenter)
        {
            myPresenter = presenter;
        }

        #endregion

        #region ISettingsSubPresenter Methods

        /// <summary>
        /// Creates the view only on the first Start after construction or after Stop. It subscribes
        /// before the view starts, so completions arriving while the page is open reach the state
        /// machine.
        /// </summary>
        public override void Start()
        {
            if (myView == null)
            {
                myView = myPresenter.PresenterCore.ViewCore.SettingsPreferredView(this);
            }

            myPresenter.PresenterCore.CardCore.Network.PreferredNetData.Subscribe(this.OnAgentPrefNetComplete);
            myPrefNetData = myPresenter.PresenterCore.CardCore.Network.PreferredNetData;

            myView.Start();
        }

        /// <summary>
        /// Steps the state machine until a step reports nothing more to do, e.g. Initial goes to
        /// ReadCOPN, which starts the COPN read and returns false.
        /// </summary>
        public override void AfterViewLoad()
        {
            doStateMachine = true;
            while (doStateMachine)
            {
              doStateMachine = RunPrefNetStateMachine();
            }
        }

        /// <summary>
        /// Unsubscribes so a later completion no longer drives a closed page, and drops the view so
        /// the next Start builds a fresh one.
        /// </summary>
        public override void Stop()
        {
            myView.Stop();
            myPresenter.PresenterCore.CardCore.Network.PreferredNetData.Unsubscribe(this.OnAgentPrefNetComplete);
            myView = null;
        }

        public void EnableAdd(bool enab)
        {
            myView.EnableAdd(enab);
        }

        //
        // Method implements the state machine for the Preferred Network List features
        //  used for the following tasks:
        //  1) Start from scratch - read the COPN + Preferred list
        //  2) Add new entries to the Preferred list - read the COPN + Preferred list
        //  3) Apply changed preferred list
        //
        // Return TRUE if something further should be done.
        //  False if nothing further to do at this time
        //
        public bool RunPrefNetStateMachine()
        {
            // Only states that move straight on to another state set this; states that start a
            // card operation or end a run leave it false.
            bool doNext = false;

            switch (myPresenter.PresenterCore.CardCore.Network.PreferredNetData.PreferredNetworkState)
            {
                // With an empty COPN cache and an inserted card, the machine moves to ReadCOPN.
                // Otherwise it stays in Initial and the loop ends, e.g. when the cache was already
                // filled earlier.
                case PrefNetState.Initial:
                    {
                        Log.Presenter("PrefNetState.Initial");

                        //
                        //  Clear status bar
                        //
                        if (this.View.SettingsViewStatusStrip != null)
                            MessageDisplay.ClearStatusBar(myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);

                        //
                        // Check to see if there is a situation where we should
                        // read the COPN list
                        //
                        if ( ( myPresenter.PresenterCore.CardCore.Network.PreferredNetData.CopnCache.Count == 0 ) &&
                             ( myPresenter.PresenterCore.CardCore.Startup.Inserted.IsInserted ) )
                        {
                            myPresenter.PresenterCore.CardCore.Network.PreferredNetData.PreferredNetworkState = PrefNetState.ReadCOPN;
                            doNext = true;
                        }
                        break;
                    }
                // Locks every edit button, shows the reading status and starts the COPN read. It
                // returns false, so the next step comes from OnAgentPrefNetComplete.
                case PrefNetState.ReadCOPN:
                    {
                        myView.EnableAdd(false);
                        myView.EnableRemove(false);
                        myView.EnableMoveDown(false);
                        myView.EnableMoveUp(false);

                        Log.Presenter("PrefNetState.ReadingCOPN");

                        //
                        // Display status text while reading
                        //
                        progressMsg = Messages.SettingsPrefNet_ReadingCOPN;
                        if (this.View.SettingsViewStatusStrip != null)
                            MessageDisplay.ShowStatusMessage(progressMsg, MessageDisplay.Severity.Status, myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);

                        myPresenter.PresenterCore.CardCore.Network.PopulateCOPNCache();
                        break;
                    }
                case PrefNetState.DoneReadCOPN:
                    {
                        Log.Presenter("PrefNetState.DoneReadCOPN");

                        // Blocks the calling thread for one second before moving on to the
                        // preferred list read.
                        global::System.Threading.Thread.Sleep(1000);
                        myPresenter.PresenterCore.CardCore.Network.PreferredNetData.PreferredNetworkState = PrefNetState.ReadPrefNet;
                        doNext = true;
                        break;
                    }
                // Works like ReadCOPN: it shows the status, starts the read and waits for the
                // completion event.
                case PrefNetState.ReadPrefNet:
                    {
                        Log.Presenter("PrefNetState.ReadingPrefNet");

                        //
                        // Display status text while reading
                        //
                        progressMsg = Messages.SettingsPrefNet_ReadingPrefNet;
                        if (this.View.SettingsViewStatusStrip != null)
                            MessageDisplay.ShowStatusMessage(progressMsg, MessageDisplay.Severity.Status, myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);

                        myPresenter.PresenterCore.CardCore.Network.PopulatePrefNetCache();
                        break;
                    }
                // After a read, the shown list is the one just read, so DisplayIsSimList becomes
                // true and the machine continues straight into Ready.
                case PrefNetState.DoneReadPrefNet:
                    {
                        Log.Presenter("PrefNetState.DoneReadPrefNet");

                        myPresenter.PresenterCore.CardCore.Network.PreferredNetData.PreferredNetworkState = PrefNetState.Ready;
                        doNext = true;
                        myPresenter.PresenterCore.CardCore.Network.PreferredNetData.DisplayIsSimList = true;
                        myView.SetNetworkListDescription(true);

                        break;
                    }
                // Reached from OK or Apply. It locks the buttons and starts writing the list,
                // again returning false until the completion event arrives.
                case PrefNetState.ApplyPrefNet:
                    {
                        Log.Presenter("PrefNetState.WritingPrefNet");

                        myView.EnableAdd(false);
                        myView.EnableRemove(false);
                        myView.EnableMoveDown(false);
                        myView.EnableMoveUp(false);

                        //
                        // Display status text while writing
                        //
                        progressMsg = Messages.SettingsPrefNet_WritingPrefNet;
                        if (this.View.SettingsViewStatusStrip != null)
                            MessageDisplay.ShowStatusMessage(progressMsg, MessageDisplay.Severity.Status, myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);

                        myPresenter.PresenterCore.CardCore.Network.UpdatePreferredList();
                        break;
                    }
                // After a finished write, the shown list equals what was written, so the label
                // flips back and the machine continues into Ready.
                case PrefNetState.DoneWritePrefNet:
                    {
                        Log.Presenter("PrefNetState.DoneWritePrefNet");

                        myPresenter.PresenterCore.CardCore.Network.PreferredNetData.PreferredNetworkState = PrefNetState.Ready;
                        doNext = true;
                        myPresenter.PresenterCore.CardCore.Network.PreferredNetData.DisplayIsSimList = true;
                        myView.SetNetworkListDescription(true);

                        break;
                    }
                // Shows the error and stops. The state is not changed here, so unless something
                // else changes it, a later run repeats this step.
                case PrefNetState.AgentReadError:
                    {
                        Log.Presenter("PrefNetState.AgentReadError");

                        //
                        // Display error status text
                        //
                        progressMsg = Messages.SettingsPrefNet_AgentError;
                        if (this.View.SettingsViewStatusStrip != null)
                            MessageDisplay.ShowStatusMessage(progressMsg, MessageDisplay.Severity.Status, myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);

                        break;
                    }
                // Disables all editing and clears the dirty flag, so OK simply closes the page.
                // Like the error state, it returns false.
                case PrefNetState.NotSupported:
                    {
                        //
                        // Display not supported status text
                        //
                        progressMsg = Messages.SettingsPrefNet_NotSupported;
                        if (this.View.SettingsViewStatusStrip != null)
                            MessageDisplay.ShowStatusMessage(progressMsg, MessageDisplay.Severity.Status, myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);

                        myView.EnableAdd(false);
                        myView.EnableMoveDown(false);
                        myView.EnableMoveUp(false);
                        myView.EnableRemove(false);

                        myPresenter.PageIsDirty = false;
                        myView.Synchronize();

                        break;
                    }
                // Ready is the resting state. A list edited on this page (DisplayIsSimList false)
                // marks the page dirty. Add is enabled only while the cache has room: with
                // MaxPreferredIndex 8, seven entries leave Add on and eight turn it off. Move and
                // Remove stay off until CellContentClick.
                case PrefNetState.Ready:
                    {
                        Log.Presenter("PrefNetState.Ready");

                        //
                        // Clear status text
                        //
                        if (this.View.SettingsViewStatusStrip != null)
                            MessageDisplay.ClearStatusBar(myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);

                        if (!myPresenter.PresenterCore.CardCore.Network.PreferredNetData.DisplayIsSimList)
                            PageIsDirty = true;

                        myView.Synchronize();
                        myView.EnableAdd(myPrefNetData.PreferredNetworkCache.Count < myPrefNetData.MaxPreferredIndex);
                        myView.SetNetworkListDescription(myPresenter.PresenterCore.CardCore.Network.PreferredNetData.DisplayIsSimList);
                        myView.EnableRemove(false);
                        myView.EnableMoveDown(false);
                        myView.EnableMoveUp(false);
                        break;
                    }
            }
            return doNext;
        }

        /// <summary>
        /// Moves every selected row up one place. The selected indexes are gathered in ascending
        /// order before any swap, so they refer to the original order.
        /// </summary>
        public void ClickMoveEntriesUp()
        {
            int i;
            // track which rows are selected
            // need to do this before sorting
            List<int> selectedRows = new List<int>();
            selectedRows.Clear();
            for (i = 0;
                 i < myPrefNetData.PreferredNetworkCache.Count; i++)
            {
                if (myView.IsRowSelected(i))
                {
                    int selectedRow = i;

                    selectedRows.Add(selectedRow);
                }
            }

            // Ascending swaps move a contiguous block together. With rows 2 and 3 selected, row 2
            // swaps with 1, then row 3 swaps with the new row 2, leaving the selection at 1 and 2.
            // Row 0 must not be selected, since k - 1 would be -1; Move Up is disabled in that
            // case.
            for (i = 0; i < selectedRows.Count; i++)
            {
                // k identifies the row in cache but need to use a local copy
                int k = selectedRows[i];

                NetworkEntry tempItem = myPrefNetData.PreferredNetworkCache[k];
                myPrefNetData.PreferredNetworkCache[k] = myPrefNetData.PreferredNetworkCache[k - 1];
                myPrefNetData.PreferredNetworkCache[k - 1] = tempItem;

                PageIsDirty = true;

                // update the selection list for each item
                selectedRows[i]--;
            }

            myView.Synchronize();

            for (i = 0; i < selectedRows.Count; i++)
            {
                // Selections are restored from the shifted indexes after Synchronize.
                myView.SelectRow(selectedRows[i]);
            }
            myView.EnableMoveDown(true);
            // Move Down is always turned on after a move up; Move Up stays on only if the top row
            // is not now selected.
            myView.EnableMoveUp(!myView.IsRowSelected(0));

            // Make sure there are enough rows before scrolling
            if (myView.NetworkGrid.Rows.Count > 0)
            {
                // For example, a first selected row of 7 puts row 4 at the top, and rows 0 to 2
                // scroll to the very top. selectedRows must hold at least one index here.
                if (selectedRows[0] > 2)
                {
                    // view will "center" the selection if you make it the 3rd row
                    myView.NetworkGrid.FirstDisplayedScrollingRowIndex = selectedRows[0] - 3;
                }
                else
                {
                    myView.NetworkGrid.FirstDisplayedScrollingRowIndex = 0;
                }
            }

            // The list now differs from the one last read or written, so DisplayIsSimList is
            // cleared and the label is updated.
            myPresenter.PresenterCore.CardCore.Network.PreferredNetData.DisplayIsSimList = false;
            myView.SetNetworkListDescription(false);
        }

        /// <summary>
        /// Mirror of ClickMoveEntriesUp. The last row must not be selected, since k + 1 would run
        /// past the end of the cache.
        /// </summary>
        public void ClickMoveEntriesDown()
        {
            int i;
            // track which rows are selected
            // need to do this before sorting			
            List<int> selectedRows = new List<int>();
            selectedRows.Clear();
            for (i = 0; i < myPrefNetData.PreferredNetworkCache.Count; i++)
            {
                if (myView.IsRowSelected(i))
                {
                    int selectedRow = i;

                    selectedRows.Add(selectedRow);
                    PageIsDirty = true;
                }
            }

            //going from last to first
            for (i = (selectedRows.Count - 1); i >= 0; i--)
            {
                // k identifies the row in cache but need to use a local copy
                int k = selectedRows[i];

                // Swaps run from the last selected row to the first so a block moves together.
                // With rows 3 and 4 of six selected, row 4 swaps with 5, then row 3 with 4,
                // leaving rows 4 and 5 selected.
                NetworkEntry tempItem = myPrefNetData.PreferredNetworkCache[k];
                myPrefNetData.PreferredNetworkCache[k] = myPrefNetData.PreferredNetworkCache[k + 1];
                myPrefNetData.PreferredNetworkCache[k + 1] = tempItem;

                // update the selection list for each item
                selectedRows[i]++;
            }

            myView.Synchronize();

            for (i = 0; i < selectedRows.Count; i++)
            {
                myView.SelectRow(selectedRows[i]);
            }
            myView.EnableMoveUp(true);
            // Move Down stays on only if the last row is not now selected.
            myView.EnableMoveDown(!myView.IsRowSelected(myPrefNetData.PreferredNetworkCache.Count - 1));

            // Make sure there are enough rows before scrolling
            if (myView.NetworkGrid.Rows.Count > 0)
            {
                if (selectedRows[0] > 2)
                {
                    // view will "center" the selection if you make it the 3rd row
                    myView.NetworkGrid.FirstDisplayedScrollingRowIndex = selectedRows[0] - 3;
                }
                else
                {
                    myView.NetworkGrid.FirstDisplayedScrollingRowIndex = 0;
                }
            }

            myPresenter.PresenterCore.CardCore.Network.PreferredNetData.DisplayIsSimList = false;
            myView.SetNetworkListDescription(false);
        }

        public void ClickRemoveEntries()
        {
            int i;
            // track which rows are selected
            // need to do this before removing
            List<int> selectedRows = new List<int>();
            selectedRows.Clear();
            for (i = 0; i < myPrefNetData.PreferredNetworkCache.Count; i++)
            {
                if (myView.IsRowSelected(i))
                {
                    int selectedRow = i;

                    selectedRows.Add(selectedRow);
                    PageIsDirty = true;
                }
            }

            //going from last to first
            for (i = (selectedRows.Count - 1); i >= 0; i--)
            {
                // Removal runs from the highest index down so the earlier indexes stay valid;
                // removing rows 1 and 3 deletes row 3 first, then row 1.
                myPrefNetData.PreferredNetworkCache.RemoveAt(selectedRows[i]);
            }

            myView.Synchronize();

            // Removing at least one row frees room, so Add turns on; with nothing selected, Add is
            // turned off.
            myView.EnableAdd((selectedRows.Count > 0));

            myPresenter.PresenterCore.CardCore.Network.PreferredNetData.DisplayIsSimList = false;
            myView.SetNetworkListDescription(false);
        }

        /// <summary>
        /// Locks the page's buttons while the add dialog is open. After adding entries, the add
        /// presenter can turn Add back on through EnableAdd.
        /// </summary>
        public void ClickAddEntries()
        {
            //disable the buttons while adding
            myView.EnableMoveDown(false);
            myView.EnableMoveUp(false);
            myView.EnableRemove(false);
            myView.EnableAdd(false);

            myAddView = myPresenter.PresenterCore.StartPreferredAddPresenter(myPrefNetData,this);
        }

        /// <summary>
        /// Enables Move Up unless the first row is selected and Move Down unless the last row is;
        /// Remove is enabled on any cell click.
        /// </summary>
        public void CellContentClick()
        {
            myView.EnableMoveUp(!myView.IsRowSelected(0));
            myView.EnableMoveDown(!myView.IsRowSelected(myPrefNetData.PreferredNetworkCache.Count - 1));
            myView.EnableRemove(true);
        }

        /// <summary>
        /// Closes the add dialog together with the page, if one was opened.
        /// </summary>
        public void FormClosing()
        {
            if (myAddView != null)
            {
                myAddView.Stop();
            }
        }

        /// <summary>
        /// Called by the add presenter with false after it adds a row, marking the shown list as
        /// edited.
        /// </summary>
        public void UpdateListLabel(bool isSimList)
        {
            myPresenter.PresenterCore.CardCore.Network.PreferredNetData.DisplayIsSimList = isSimList;
            myView.SetNetworkListDescription(isSimList);
        }

        public void ClickButtonHelp(object sender, string HelpPage)
        {
            myPresenter.PresenterCore.DisplyHelp(sender, HelpPage);
        }

        /// <summary>
        /// Discards edits by clearing the dirty flag before closing; nothing is written to the
        /// card.
        /// </summary>
        public void ClickButtonCancel()
        {
            myPresenter.PageIsDirty = false;

            if ( myView != null )
            {
                myView.Stop();
                myPresenter.Stop();
            }
        }

        /// <summary>
        /// With changes, OK starts the write and leaves the page open, and closeOnCompletion makes
        /// OnAgentPrefNetComplete close it once the write reports back. Without changes, the page
        /// closes at once.
        /// </summary>
        public void ClickButtonOk()
        {
            if ( myPresenter.PageIsDirty )
            {
                // Need to write changes
                closeOnCompletion = true;
                myPresenter.PresenterCore.CardCore.Network.PreferredNetData.PreferredNetworkState = PrefNetState.ApplyPrefNet;

                AfterViewLoad();
            }
            else
            {
                // No changes, just close
                myView.Stop();
                myPresenter.Stop();
            }
        }

        /// <summary>
        /// Apply writes without closing the page; the dirty flag is cleared before the write
        /// starts.
        /// </summary>
        public void ClickButtonApply()
        {
            myPresenter.PageIsDirty = false;
            closeOnCompletion = false;

            myPresenter.PresenterCore.CardCore.Network.PreferredNetData.PreferredNetworkState = PrefNetState.ApplyPrefNet;

            AfterViewLoad();
        }

        /// <summary>
        /// Completion handler for card reads and writes. It steps the machine from whatever state
        /// the data holds now, e.g. DoneReadCOPN goes to ReadPrefNet, which starts the next read
        /// and ends this loop.
        /// </summary>
        public void OnAgentPrefNetComplete(object obj, EventArgs e)
        {
            //
            // Run state machine again based on specific cases among:
            //
            //  Start from scratch - read the COPN + Preferred list
            //  Add new entries to the Preferred list - read the COPN + Preferred list
            //  Apply changed preferred list
            //
            doStateMachine = true;
            while (doStateMachine)
            {
              doStateMachine = RunPrefNetStateMachine();
            }

            // Only OK sets this flag true, so completions that follow Apply or a plain read leave
            // the page open.
            if ( closeOnCompletion )
            {
                myView.Stop();
                myPresenter.Stop();
            }
        }

        #endregion
    }
}
