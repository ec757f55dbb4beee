/*
 * Shows a settings page where the user picks a mobile network or leaves network choice automatic,
 * and passes every action to an ISettingsCurrentPresenter that holds the shared state as flags
 * (retrieve clicked, set clicked, set finished, set confirmed, automatic, radio on). Clicking
 * Retrieve or Set starts the work on the presenter, shows a status message and progress bar, and
 * disables the affected controls. The result comes back through Synchronize, which marshals
 * DataUpdate onto the UI thread. DataUpdate then reads the flags, rebuilds the list through
 * RefreshView and re-enables the controls. The presenter must also implement
 * ISettingsSubPresenter, because theme, dismisser buttons and help are reached through that cast.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;
namespace Gardetix.TeldaLor.Pcsw.View
{
    public sealed partial class SettingsCurrentView : BlankPanel, ISettingsCurrentView, ISettingsSubView
    {
        #region Member fields

        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Set once in the constructor. Every handler assumes it is non-null.
        /// </summary>
        private ISettingsCurrentPresenter myPresenter = null;

        /// <summary>
        /// Local copy of the presenter's operator list: empty, or two entries once loaded. Entry 0
        /// is the list of display names bound to the list box and entry 1 is the list of operator
        /// numbers. Other methods test Count &gt; 1 to mean "a network list is loaded".
        /// </summary>
        private ArrayList OperatorList = new ArrayList();

        /// <summary>
        /// Operator numbers in the same order as the list box items, so the selected index picks
        /// the matching number.
        /// </summary>
        private ArrayList OperatorNumber = new ArrayList();

        /// <summary>
        /// Status strip supplied by the host. Most methods expect a label at Items[0] and a
        /// progress bar at Items[1], and only DisplayStatusMessage checks it for null.
        /// </summary>
        private StatusStrip settingsViewStatusStrip;
        
        /// <summary>
        /// True once the user has pressed Set, or when the page opened in manual mode.
        /// ClickButtonOk reads it to decide whether to fall back to automatic selection.
        /// </summary>
        private bool SetOperatorClick = false;

        #endregion


        #region Constructors

        /// <summary>
        /// The presenter is stored first because LoadTheme reads it. InitializeComponent must run
        /// before the resource, theme and tooltip steps, since they touch the controls it creates.
        /// </summary>
        public SettingsCurrentView(ISettingsCurrentPresenter presenter)
        {
            myPresenter = presenter;
            InitializeComponent();
            SetLocalizableResources();
            LoadTheme();
            SetToolTips();
            AddEventHandlers();
        }

        #endregion

        public StatusStrip SettingsViewStatusStrip
        {
            get { return settingsViewStatusStrip; }
            set { settingsViewStatusStrip = value; }
        }

        #region ISettingsCurrentview Members

        /// <summary>
        /// Replaces the designer's fixed English captions with localized strings.
        /// </summary>
        private void SetLocalizableResources()
        {
            TextTitle.Text              = SettingsViews.CurrentView_Title;

            labelSelect.Text            = SettingsViews.CurrentView_Label_SelectNetwork;
            checkBoxAuto.Text           = SettingsViews.CurrentView_CheckBox_AutomaticallyChooseNetwork;
            buttonRetrieve.Text         = SettingsViews.CurrentView_Button_Retrieve;
            buttonSetOperator.Text      = SettingsViews.CurrentView_Button_Set;
            labelCurrentNetworkTitle.Text = SettingsViews.CurrentView_Label_CurrentNetwork;
        }

        private void LoadTheme()
        {
            LoadThemeColors();
        }

        /// <summary>
        /// Applies the presenter core's theme to the base panel, then adds theme colours to the two
        /// buttons and the list box.
        /// </summary>
        private void LoadThemeColors()
        {
            LoadTheme(((ISettingsSubPresenter)myPresenter).PresenterCore.Theme);
            ((ISettingsSubPresenter)myPresenter).PresenterCore.Theme.AddColorToButton(buttonRetrieve);
            ((ISettingsSubPresenter)myPresenter).PresenterCore.Theme.AddColorToButton(buttonSetOperator);
            ((ISettingsSubPresenter)myPresenter).PresenterCore.Theme.AddColorToListBox(listBoxNetworks);
        }

        #region ISettingsSubView Members

        /// <summary>
        /// Skips the refresh after a set has finished, because DataUpdate refreshes the list when
        /// it handles that result.
        /// </summary>
        void ISettingsSubView.Start()
        {
            if (myPresenter.setOperatorFinished == false)
            {
                RefreshView();
            }
            // The page opened in manual mode, so the current choice already counts as a deliberate
            // selection for ClickButtonOk.
            if (myPresenter.AutocheckedOperator == false)
            {
                SetOperatorClick = true;
            }
            Show();
        }

        void ISettingsSubView.Stop()
        {
            Close();
        }
             
        /// <summary>
        /// Called from outside the UI thread. Invoking through ButtonOk runs DataUpdate on the
        /// thread that owns the controls, and any exception from the call, such as a disposed
        /// handle, is discarded.
        /// </summary>
        void ISettingsSubView.Synchronize()
        {
            try
            {
                ButtonOk.Invoke(new SetFunction(this.DataUpdate));
            }
            catch
            {
            }
        }	

        #endregion

        #endregion

        private void SetToolTips()
        {
            ViewUtilities.SetToolTip(toolTip, checkBoxAuto,         SettingsViews.CurrentView_ToolTip_CheckBox_AutomaticallyChooseNetwork);
            ViewUtilities.SetToolTip(toolTip, buttonRetrieve,       SettingsViews.CurrentView_ToolTip_Button_Retrieve);
            ViewUtilities.SetToolTip(toolTip, buttonSetOperator,    SettingsViews.CurrentView_ToolTip_Button_Set);
            ViewUtilities.SetToolTip(toolTip, labelCurrentNetwork,  SettingsViews.CurrentView_ToolTip_Label_CurrentNetwork);
        }

        /// <summary>
        /// The designer wires F1 handling to the page and its own controls. The inherited dismisser
        /// buttons are wired here so F1 works whichever control has focus.
        /// </summary>
        private void AddEventHandlers()
        {
            ButtonApply.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonCancel.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonOk.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonHelp.KeyDown += new KeyEventHandler(OnKeyDownEvent);
        }

        /// <summary>
        /// Shows the current network and, if a retrieve or an unfinished set is running, shows the
        /// matching message and progress bar. Skipped entirely when no status strip has been
        /// assigned.
        /// </summary>
        public void DisplayStatusMessage()
        {
            labelCurrentNetwork.Text = myPresenter.CurrentNetwork;

            if (myPresenter.ClickedRetriveButton == true)
            {
                if (SettingsViewStatusStrip != null)
                {
                    MessageDisplay.ShowStatusMessage(Messages.SettingsCurrentView_Message_Searching, 
                                                     MessageDisplay.Severity.None, 
                                                     SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                    SettingsViewStatusStrip.Visible = true;
                    MessageDisplay.StartProgressBar((ToolStripProgressBar)SettingsViewStatusStrip.Items[1]);
                    buttonSetOperator.Enabled = false;
                    buttonRetrieve.Enabled = false;
                    ButtonApply.Enabled = false;
                }
            }

            // A running set also locks the list and the automatic check box, so the selection
            // cannot change until the result arrives.
            if (myPresenter.ClickedSetButton == true && myPresenter.setOperatorFinished == false)
            {
                if (SettingsViewStatusStrip != null)
                {
                    MessageDisplay.ShowStatusMessage(Messages.SettingsCurrentView_Message_UpdatingSimValue, 
                                                     MessageDisplay.Severity.None, 
                                                     SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                    SettingsViewStatusStrip.Visible = true;
                    MessageDisplay.StartProgressBar((ToolStripProgressBar)SettingsViewStatusStrip.Items[1]);                    
                    buttonSetOperator.Enabled = false;
                    buttonRetrieve.Enabled = false;
                    ButtonApply.Enabled = false;
                    listBoxNetworks.Enabled = false;
                    checkBoxAuto.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Applies the presenter's result after Synchronize. Setting checkBoxAuto.Checked to a
        /// different value raises CheckedChangedAuto, which enables Apply.
        /// EnableDisableDismisserButtons later resets Apply from the page's dirty state.
        /// </summary>
        private void DataUpdate()
        {
            checkBoxAuto.Checked = myPresenter.AutocheckedOperator;

            labelCurrentNetwork.Text = myPresenter.CurrentNetwork;

            // No retrieve or set is pending, so the list is simply rebuilt from the presenter.
            if (myPresenter.ClickedSetButton == false &&
                myPresenter.ClickedRetriveButton == false)
            {
                RefreshView();
            }
            else if (myPresenter.setOperatorFinished == true)
            {
                // A set has completed. The progress bar is stopped and ClickedSetButton is cleared
                // so the next sync takes the plain refresh path. ReEnableRequired is true only
                // when the SIM update was not confirmed.
                MessageDisplay.StopProgressBar((ToolStripProgressBar)SettingsViewStatusStrip.Items[1]);
                myPresenter.ClickedSetButton = false;

                if (myPresenter.ConfirmSetOperator == true)
                {
                    MessageDisplay.ShowStatusMessage(Messages.SettingsCurrentView_Message_SimUpdatedSuccessfully, 
                                                     MessageDisplay.Severity.None, 
                                                     SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                    myPresenter.ReEnableRequired = false;
                }
                else
                {
                    MessageDisplay.ShowStatusMessage(Messages.SettingsCurrentView_Error_UnableToUpdateSim,
                                                     MessageDisplay.Severity.Error,
                                                     SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                    myPresenter.ReEnableRequired = true;
                }

                RefreshView();

            }
            else
            {
                // Some operation is still running, so the network controls stay locked until a
                // later sync reports the result.
                buttonRetrieve.Enabled = false;
                buttonSetOperator.Enabled = false;
                listBoxNetworks.Enabled = false;
            }

            // Enable again buttons that have been disabled when sync happened

            ButtonOk.Enabled = true;
            // Cancel, Help and the automatic check box are enabled unconditionally here. Apply is
            // enabled as well, but the call below resets it from the page's dirty state.
            ButtonApply.Enabled = true;
            ButtonCancel.Enabled = true;
            ButtonHelp.Enabled = true;
            checkBoxAuto.Enabled = true;
            EnableDisableDismisserButtons();

            // Disable buttons when Radio is Off
            if (myPresenter.RadioOn == false)
            {
                // With the radio off, every control except Help is disabled. This overrides
                // whatever the earlier branches enabled.
                buttonRetrieve.Enabled = myPresenter.RadioOn;
                buttonSetOperator.Enabled = myPresenter.RadioOn;
                ButtonOk.Enabled = myPresenter.RadioOn;
                ButtonApply.Enabled = myPresenter.RadioOn;
                ButtonCancel.Enabled = myPresenter.RadioOn;
                ButtonHelp.Enabled = true;
                checkBoxAuto.Enabled = myPresenter.RadioOn;
                listBoxNetworks.Enabled = myPresenter.RadioOn;
                labelSelect.Enabled = myPresenter.RadioOn;
                labelCurrentNetwork.Enabled = myPresenter.RadioOn;
                labelCurrentNetworkTitle.Enabled = myPresenter.RadioOn;
            }
        }

        /// <summary>
        /// Rebuilds the list from the presenter, then sets each control's enabled state from the
        /// automatic check box. In manual mode with a loaded list, the list, Set and Retrieve are
        /// enabled. In manual mode without a list, only Retrieve is enabled. In automatic mode, all
        /// three are disabled.
        /// </summary>
        private void RefreshView()
        {
            checkBoxAuto.Enabled = true;
            checkBoxAuto.Checked = myPresenter.AutocheckedOperator;
            
            try
            {

                // A presenter list with fewer than two entries cannot hold both names and numbers,
                // so it counts as no networks found. The "no network" message replaces the status
                // only if a search is still being shown as running.
                if (myPresenter.OperatorList.Count <= 1)
                {
                    OperatorList.Clear();
                    listBoxNetworks.DataSource = OperatorList;
                    buttonSetOperator.Enabled = false;
                    listBoxNetworks.Enabled = false;
                    listBoxNetworks.Refresh();
                    if ((SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel).Text.Contains(Messages.SettingsCurrentView_Message_Searching))
                    {
                        MessageDisplay.ShowStatusMessage(Messages.SettingsCurrentView_Message_NoNetworkFound, 
                                                         MessageDisplay.Severity.None, 
                                                         SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                        MessageDisplay.StopProgressBar((ToolStripProgressBar)SettingsViewStatusStrip.Items[1]);
                    }
                }

                else
                {
                    OperatorList.Clear();
                    OperatorNumber.Clear();
                    OperatorList.AddRange(myPresenter.OperatorList);
                    // Example: with names {"A 2G", "B 3G"} and numbers {111, 222}, the list box
                    // shows the two names and selecting index 1 picks 222.
                    OperatorNumber.InsertRange(0, (ArrayList)OperatorList[1]);
                    listBoxNetworks.DataSource = (ArrayList)OperatorList[0];
                    // Ends a search that is shown as running. A status message from some other
                    // action is left unchanged.
                    if ((SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel).Text.Contains(Messages.SettingsCurrentView_Message_Searching))
                    {
                        MessageDisplay.ClearStatusBar(SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                        MessageDisplay.StopProgressBar((ToolStripProgressBar)SettingsViewStatusStrip.Items[1]);
                    }
                }
            }
            catch
            {
                // A null presenter list makes the Count access throw, so this is where that case
                // lands. The view clears to an empty list and reports that no network was found.
                // Any other exception leaves the view as it was.
                if (myPresenter.OperatorList == null)
                {
                    OperatorList.Clear();
                    OperatorNumber.Clear();
                    listBoxNetworks.DataSource = OperatorList;
                    listBoxNetworks.Refresh();
                    MessageDisplay.ShowStatusMessage(Messages.SettingsCurrentView_Message_NoNetworkFound, MessageDisplay.Severity.None, SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                }
            }

            if (checkBoxAuto.Checked)
            {
                listBoxNetworks.Enabled = false;
                buttonSetOperator.Enabled = false;
                buttonRetrieve.Enabled = false;
            }
            else
                if (OperatorList.Count > 1)
                {
                    listBoxNetworks.Enabled = true;
                    buttonSetOperator.Enabled = true;
                    buttonRetrieve.Enabled = true;
                }
                else
                {
                    listBoxNetworks.Enabled = false;
                    buttonSetOperator.Enabled = false;
                    buttonRetrieve.Enabled = true;
                }
        }

        /// <summary>
        /// Locks every network control and Apply. The message is shown only when it is non-null and
        /// non-empty.
        /// </summary>
        public void DisableView(string message)
        {
            labelCurrentNetworkTitle.Enabled = false;
            labelCurrentNetwork.Enabled = false;
            labelSelect.Enabled = false;
            listBoxNetworks.Enabled = false;
            buttonRetrieve.Enabled = false;
            buttonSetOperator.Enabled = false;
            checkBoxAuto.Enabled = false;
            ButtonApply.Enabled = false;

            if ((message != null) && (message.Length > 0))
            {
                MessageDisplay.ShowStatusMessage(message, MessageDisplay.Severity.None, SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
            }
        }

        /// <summary>
        /// Also fires when the data source changes, not only on user clicks. It does nothing until
        /// OperatorNumber is loaded.
        /// </summary>
        public void IndexChangedOperator(object sender, EventArgs e)
        {
            if (OperatorNumber.Count > 0)
            {
                string technology;
                // Any item whose text contains "2G" sends technology "0". Every other item sends
                // "2".
                if (listBoxNetworks.SelectedItem.ToString().Contains("2G"))
                {
                    technology = "0";
                }
                else
                {
                    technology = "2";
                }
                   

                // Relies on the list box items and OperatorNumber sharing the same order.
                myPresenter.SetOperatorNumber(OperatorNumber[listBoxNetworks.SelectedIndex].ToString(), technology);
            }
        }

        /// <summary>
        /// Apply is enabled exactly when the presenter reports unsaved changes.
        /// </summary>
        private void EnableDisableDismisserButtons()
        {
            if (((ISettingsSubPresenter)myPresenter).PageIsDirty)
            {
                ButtonApply.Enabled = true;
            }
            else
            {
                ButtonApply.Enabled = false;
            }
        }

        public void PopupTimeoutMessage()
        {
            MessageDisplay.ShowStatusMessage(MiscStrings.Timeout, MessageDisplay.Severity.Error);
        }

        /// <summary>
        /// Empties both lists and the binding before the search starts, so no earlier selection can
        /// be sent while a retrieve is running. Exceptions, such as a missing status strip, are
        /// discarded.
        /// </summary>
        public void ClickButtonRetrieve(object sender, EventArgs e)
        {
            try
            {
                OperatorList.Clear();
                OperatorNumber.Clear();
                listBoxNetworks.DataSource = OperatorList;
                MessageDisplay.ShowStatusMessage(Messages.SettingsCurrentView_Message_Searching,
                                                 MessageDisplay.Severity.None,
                                                 SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                SettingsViewStatusStrip.Visible = true;
                MessageDisplay.StartProgressBar((ToolStripProgressBar)SettingsViewStatusStrip.Items[1]);
                myPresenter.ClickButtonRetrieve();
                listBoxNetworks.Refresh();
                // Retrieve and Set stay disabled until a later DataUpdate leads to RefreshView,
                // which enables them again.
                buttonRetrieve.Enabled = false;
                buttonSetOperator.Enabled = false;
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Sends the selected operator again, as IndexChangedOperator does, then locks the page and
        /// starts the set on the presenter.
        /// </summary>
        public void ClickbuttonSetOperator(object sender, EventArgs e)
        {
            try
            {
                if (OperatorNumber.Count > 0)
                {
                    string technology;
                    if (listBoxNetworks.SelectedItem.ToString().Contains("2G"))
                    {
                        technology = "0";
                    }
                    else
                    {
                        technology = "2";
                    }

                    myPresenter.SetOperatorNumber(OperatorNumber[listBoxNetworks.SelectedIndex].ToString(), technology);
                }
                // Marks an explicit selection so that OK keeps manual mode.
                SetOperatorClick = true;
                listBoxNetworks.Enabled = false;
                buttonRetrieve.Enabled = false;
                buttonSetOperator.Enabled = false;
                checkBoxAuto.Enabled = false;
                MessageDisplay.ShowStatusMessage(Messages.SettingsCurrentView_Message_UpdatingSimValue,
                                                 MessageDisplay.Severity.None,
                                                 SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
                SettingsViewStatusStrip.Visible = true;
                MessageDisplay.StartProgressBar((ToolStripProgressBar)SettingsViewStatusStrip.Items[1]);
                myPresenter.ClickbuttonSetOperator();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pushes the check box value straight to the presenter and marks the page changeable
        /// through Apply.
        /// </summary>
        public void CheckedChangedAuto(object sender, EventArgs e)
        {
            myPresenter.AutocheckedOperator = checkBoxAuto.Checked;
            ButtonApply.Enabled = true;
            // In automatic mode the manual controls are disabled. Otherwise they follow whether a
            // list is loaded and whether a retrieve is still running.
            if(checkBoxAuto.Checked)
            {
                listBoxNetworks.Enabled = false;
                buttonRetrieve.Enabled = false;
                buttonSetOperator.Enabled = false;
            }
            else
            {
                if (OperatorList.Count > 1)
                {
                    listBoxNetworks.Enabled = true;
                    buttonSetOperator.Enabled = true;
                }
                else
                {
                    listBoxNetworks.Enabled = false;
                    buttonSetOperator.Enabled = false;
                }
                if(myPresenter.ClickedRetriveButton)
                {
                    buttonRetrieve.Enabled = false;
                }
                else
                {
                    buttonRetrieve.Enabled = true;
                }
            }
        }

        public override void ClickButtonCancel(object sender, EventArgs e)
        {
            ((ISettingsSubPresenter)myPresenter).ClickButtonCancel();
            base.ClickButtonCancel(sender, e);
        }

        /// <summary>
        /// If manual mode was chosen but no network was ever set, OK stores automatic mode before
        /// the presenter commits. For example, unchecking the box and pressing OK without pressing
        /// Set saves automatic selection.
        /// </summary>
        public override void ClickButtonOk(object sender, EventArgs e)
        {
            if (SetOperatorClick == false && checkBoxAuto.Checked == false)
            {
                myPresenter.AutocheckedOperator = true;
            }
            
            ((ISettingsSubPresenter)myPresenter).ClickButtonOk();
            base.ClickButtonOk(sender, e);
        }

        public override void ClickButtonApply(object sender, EventArgs e)
        {
            ((ISettingsSubPresenter)myPresenter).ClickButtonApply();
            base.ClickButtonApply(sender, e);
        }

        /// <summary>
        /// F1 opens the same help page as the Help button.
        /// </summary>
        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    ((ISettingsSubPresenter)myPresenter).ClickButtonHelp(this, "current_network.htm");
                    break;
                default:
                    break;
            }
        }
        public override void ClickButtonHelp(object sender, EventArgs e)
        {
            ((ISettingsSubPresenter)myPresenter).ClickButtonHelp(this, "current_network.htm");
        }
    }
}
