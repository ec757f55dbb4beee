using System;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Dialog presenter for picking COPN entries to add to the parent's preferred list, which is
    /// capped at MaxPreferredIndex.
    /// </summary>
    public class SettingsPreferredAddPresenter :
                                ISettingsPreferredAddPresenter
    {
        private ISettingsPreferredAddView myView    = null;
        private PresenterCore myCore                = null;
        private PreferredNetworkData myData         = null;
        private SettingsPreferredPresenter myParent = null;

        //
        //  flag track whether next entry can be added to the list
        //
        private bool addEntryAllowed                = false;

        #region Properties

        public PreferredNetworkData Data
        {
            get { return myData; }
            set { myData = value; }
        }
        public ISettingsPreferredAddView View
        {
            get { return myView; }
            set { myView = value; }
        }

        public PresenterCore PresenterCore
        {
            get { return myCore; }
        }

        #endregion

        public SettingsPreferredAddPresenter(PresenterCore core, PreferredNetworkData data, SettingsPreferredPresenter parent)
        {
            myCore = core;
            myData = data;
            myParent = parent;
        }

        public void Start()
        {
            myView = myCore.ViewCore.NewSettingsPreferredAddView(this);

            myCore.ViewCore.CenterOnSettingsView(myView as Form);

            //
            // Check to see if we can add additional entry,
            // based on the amount of entries we already have
            //
            addEntryAllowed = ( myData.PreferredNetworkCache.Count < myData.MaxPreferredIndex); 

            myView.Start();
        }

        public void Stop()
        {
            myView.Stop();
        }

        public void ClickOK()
        {
            if (addEntryAllowed)
            {
                doAddEntry();
            }
            myView.Stop();
        }

        /// <summary>
        /// Any cell click re-enables Add, even when the list is full. doAddEntry still checks for
        /// room before each add.
        /// </summary>
        public void CellContentClick()
        {
            addEntryAllowed = true;
        }

        public void doAddEntry()
        {
            //
            // Add new entry in the preferred list
            //
            bool repeatRow;
            int rejectedEntries = 0; // track rejected chosen cells - not room

            // track the rows which were selected
            for (int i = 0;
                 i < myData.CopnCache.Count; i++)
            {
                repeatRow = false;
                if (myView.IsRowSelected(i))
                {
                    NetworkEntry chosenRow = myView.RetrieveRowData(i);

                    // make sure new row isn't already in the list          
                    for (int j = 0; j < myData.PreferredNetworkCache.Count; j++)
                    {
                        // Entries are matched by Plmn only. A duplicate is skipped silently and is
                        // not counted as rejected.
                        if (chosenRow.Plmn == myData.PreferredNetworkCache[j].Plmn)
                        {
                            repeatRow = true;
                            break;
                        }
                    }
                    // add the selected cell to the PrefNet list
                    // Only add if not already present and if room in the list
                    if (!repeatRow)
                    {
                        // When the list fills partway through, the remaining selected rows are
                        // counted as rejected and reported in one message.
                        if (myData.PreferredNetworkCache.Count < myData.MaxPreferredIndex)
                        {
                            myData.PreferredNetworkCache.Add(chosenRow);
                            myParent.PageIsDirty = true;
                            myParent.UpdateListLabel(false);
                        }
                        else
                        {
                            rejectedEntries++;
                        }
                    }
                }
            }
            myView.CancelRowSelections();

            //
            // Check to see if we can add additional entry,
            // based on the amount of entries we already have
            //
            addEntryAllowed = ( myData.PreferredNetworkCache.Count < myData.MaxPreferredIndex );

            myParent.View.Synchronize();

            // handle post processing
            // check for disallowed entries
            if (rejectedEntries > 0)
            {
                // Display message : ListFull
                string msg = string.Format(Messages.SettingsPrefNetAdd_ListFull, rejectedEntries.ToString());
                if (myParent.View.SettingsViewStatusStrip != null)
                    MessageDisplay.ShowStatusMessage(msg, MessageDisplay.Severity.Warning, myParent.View.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                myParent.EnableAdd(false);
            }
            else
            {
                //
                //  Clear status bar
                //
                if (myParent.View.SettingsViewStatusStrip != null)
                    MessageDisplay.ClearStatusBar(myParent.View.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                myParent.EnableAdd(addEntryAllowed);
            }
        }

        public void ClickCancel()
        {
            myView.Stop();
        }

        public void ClickHelp(object sender, string HelpPage)
        {
            myParent.ClickButtonHelp(sender, HelpPage);
        }
    }
}
