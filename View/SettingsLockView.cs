using System;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.Card;
namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// This class is used to set phone lock on off state
    /// </summary>
    public sealed partial class SettingsLockView : BlankPanel, ISettingsLockView, ISettingsSubView
    {
        #region Private Member Variables

        /// <summary>
        /// Member variable used to store the ISettingsLockPresenter reference passed in from the presenter.
        /// </summary>
        private ISettingsLockPresenter myPresenter = null;

        /// <summary>
        /// Member variable holding the status strip reference.
        /// </summary>
        private StatusStrip settingsViewStatusStrip;

        /// <summary>
        /// These are the collapsed and expanded widths for both group boxes. 476 matches the
        /// designer size and leaves room for the code boxes. For example, the PIN boxes sit at
        /// x=412 with width 58, ending at 470, and the lock code boxes sit at 365 with width 105,
        /// also ending at 470. At 200 both sets lie outside the group and are clipped.
        /// </summary>
        private int groupBoxSimLockMinWidth = 200;
        private int groupBoxSimLockMaxWidth = 476;

        /// <summary>
        /// Member variable to manage tool tips
        /// </summary>
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Returns the reference to the status
        /// strip closing control.
        /// </summary>
        public StatusStrip SettingsViewStatusStrip
        {
            get
            {
                return this.settingsViewStatusStrip;
            }
            set
            {
                this.settingsViewStatusStrip = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="presenter">
        /// Reference to the ISettingsLockPresenter implementation passed in from the presenter.
        /// </param>
        public SettingsLockView(ISettingsLockPresenter presenter)
        {
            // The presenter must be assigned first, because LoadThemeColors and every event
            // handler go through myPresenter.
            this.myPresenter = presenter;

            this.InitializeComponent();
            // The groups were scaled to the font in InitializeComponent; both widths follow them.
            this.groupBoxSimLockMinWidth = this.groupBoxSimLockMinWidth * this.groupBoxSimLock.Width / this.groupBoxSimLockMaxWidth;
            this.groupBoxSimLockMaxWidth = this.groupBoxSimLock.Width;
            // Runs after InitializeComponent because the controls do not exist before it. It
            // overwrites the designer's English text with resource strings.
            this.SetLocalizableResources();

            this.LoadTheme();

            this.SetToolTips();

            this.AddEventHandlers();
        }

        #endregion

        #region Private Member Functions

        /// <summary>
        /// Method used to set all the localizable resources
        /// </summary>
        private void SetLocalizableResources()
        {
            // TextTitle belongs to the base panel. The title is set here with the other localized
            // strings.
            this.TextTitle.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_Title;
            this.groupBoxSimLock.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_GroupBox_SimLock;
            this.groupBoxPhoneLock.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_GroupBox_PhoneLock;
            this.radioButtonSimOn.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_RadioButton_On;
            this.radioButtonSimOff.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_RadioButton_Off;
            this.radioButtonPhoneOn.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_RadioButton_On;
            this.radioButtonPhoneOff.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_RadioButton_Off;
            this.radioButtonPhoneLockAuto.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_RadioButton_Auto;
            this.labelCurrentPin.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_Label_CurrentPin;
            this.labelNewPin.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_Label_NewSimPin;
            this.labelNewPinVerify.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_Label_ConfirmSimPin;
            this.labelCurrentLockCode.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_Label_CurrentLockCode;
            this.labelNewLockCode.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_Label_NewLockCode;
            this.labelConfirmNewLockCode.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_Label_ConfirmNewLockCode;
            this.buttonChangePin.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_Button_ChangePin;
            this.buttonChangePhoneLockCode.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_Button_ChangePhoneLockCode;
        }

        /// <summary>
        /// Method used to load all the theme elements
        /// </summary>
        private void LoadTheme()
        {
            this.LoadThemeColors();
        }

        /// <summary>
        /// Method used to load all the colors and store them in th Theme reference.
        /// </summary>
        private void LoadThemeColors()
        {
            // The base theme is applied first, then the text boxes and buttons get their colors.
            // Each control is added once per constructor call.
            base.LoadTheme(this.myPresenter.PresenterCore.Theme);
            this.myPresenter.PresenterCore.Theme.AddColorToMaskedTextBox(this.textCurrentPin);
            this.myPresenter.PresenterCore.Theme.AddColorToMaskedTextBox(this.textNewPin);
            this.myPresenter.PresenterCore.Theme.AddColorToMaskedTextBox(this.textNewPinVerify);

            this.myPresenter.PresenterCore.Theme.AddColorToTextBox(this.textBoxCurrentLockCode);
            this.myPresenter.PresenterCore.Theme.AddColorToTextBox(this.textBoxNewLockCode);
            this.myPresenter.PresenterCore.Theme.AddColorToTextBox(this.textBoxConfirmNewLockCode);
            this.myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonChangePin);
            this.myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonChangePhoneLockCode);
        }

        /// <summary>
        /// This method is used to add the available tool tips.
        /// </summary>
        private void SetToolTips()
        {
            // One ToolTip instance serves every control on the page.
            ViewUtilities.SetToolTip(toolTip, this.radioButtonSimOn, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_ToolTip_RadioButton_SimOn);
            ViewUtilities.SetToolTip(toolTip, this.radioButtonSimOff, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_ToolTip_RadioButton_SimOff);
            ViewUtilities.SetToolTip(toolTip, this.radioButtonPhoneOn, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_ToolTip_RadioButton_PhoneOn);
            ViewUtilities.SetToolTip(toolTip, this.radioButtonPhoneOff, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_ToolTip_RadioButton_PhoneOff);
            ViewUtilities.SetToolTip(toolTip, this.radioButtonPhoneLockAuto, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_ToolTip_RadioButton_PhoneAuto);
            ViewUtilities.SetToolTip(toolTip, this.buttonChangePin, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_ToolTip_Button_ChangeSimPin);
            ViewUtilities.SetToolTip(toolTip, this.buttonChangePhoneLockCode, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_ToolTip_Button_ChangePhoneLockCode);
            ViewUtilities.SetToolTip(toolTip, this.textCurrentPin, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_ToolTip_TextBox_CurrentSimPin);
            ViewUtilities.SetToolTip(toolTip, this.textNewPin, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_ToolTip_TextBox_NewSimPin);
            ViewUtilities.SetToolTip(toolTip, this.textNewPinVerify, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_ToolTip_TextBox_ConfirmSimPin);
            ViewUtilities.SetToolTip(toolTip, this.textBoxCurrentLockCode, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_ToolTip_TextBox_CurrentPhoneLockCode);
            ViewUtilities.SetToolTip(toolTip, this.textBoxNewLockCode, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_ToolTip_TextBox_NewPhoneLockCode);
            ViewUtilities.SetToolTip(toolTip, this.textBoxConfirmNewLockCode, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.LockView_ToolTip_TextBox_ConfirmNewPhoneLockCode);
        }

        /// <summary>
        /// This method adds the event handlers for keyboard events
        /// </summary>
        private void AddEventHandlers()
        {
            // The dismisser buttons come from the base panel, so F1 handling is wired here rather
            // than in the designer. Without it, F1 does nothing while one of those buttons has
            // focus.
            this.ButtonApply.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.ButtonCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.ButtonOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.ButtonHelp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
        }

        #endregion

        #region ISettingsSubView::Methods
        /// <summary>
        /// Implementation of the ISettingsSubView method Start.
        /// </summary>
        void ISettingsSubView.Start()
        {
            // Start only shows the panel. Its contents are filled by Synchronize, not here.
            base.Show();
        }

        /// <summary>
        /// Implementation of the ISettingsSubView method Stop.
        /// </summary>
        void ISettingsSubView.Stop()
        {
            // Close ends the sub view. Start is not used to reopen it afterwards anywhere in this
            // class.
            this.Close();
        }

        /// <summary>
        /// Implementation of the ISettingsSubView method Synchronize.
        /// </summary>
        void ISettingsSubView.Synchronize()
        {
            // Invoke runs DataUpdate on the thread that owns ButtonOk and blocks the caller until
            // it finishes. This lets the presenter synchronize from a worker thread, but it throws
            // if ButtonOk has no window handle yet.
            this.ButtonOk.Invoke(new SetFunction(this.DataUpdate));
        }

        #endregion

        #region ISettingsLockView::Methods

        /// <summary>
        /// Updates the controls from the presenter's current state.
        /// </summary>
        private void DataUpdate()
        {
            // A locked SIM freezes both SIM radio buttons. Their checked state is still refreshed
            // from the presenter below.
            bool simLocked = this.myPresenter.SimLocked;

            this.radioButtonSimOn.Enabled = !simLocked;
            this.radioButtonSimOff.Enabled = !simLocked;

            // Setting Checked raises CheckedChanged only when the value actually changes. When it
            // does, the presenter's SimOnCheckedChanged runs from inside this refresh.
            this.radioButtonSimOn.Checked = this.myPresenter.InitialOnOffState;
            // Off is set explicitly as the inverse of On, so exactly one SIM option is checked
            // after a refresh.
            this.radioButtonSimOff.Checked = !this.radioButtonSimOn.Checked;
            this.buttonChangePin.Enabled = this.radioButtonSimOn.Checked;

            // Every refresh collapses the SIM code fields and narrows the group back to 200. Any
            // half-entered PIN is hidden, but its text is only cleared by the show/hide helpers.
            this.labelCurrentPin.Visible = false;
            this.labelNewPin.Visible = false;
            this.labelNewPinVerify.Visible = false;
            this.textCurrentPin.Visible = false;
            this.textNewPin.Visible = false;
            this.textNewPinVerify.Visible = false;
            this.groupBoxSimLock.Width = this.groupBoxSimLockMinWidth;
            this.groupBoxSimLock.Enabled = true;

            this.labelCurrentLockCode.Visible = false;
            this.labelNewLockCode.Visible = false;
            this.labelConfirmNewLockCode.Visible = false;
            this.textBoxConfirmNewLockCode.Visible = false;
            this.textBoxCurrentLockCode.Visible = false;
            this.textBoxNewLockCode.Visible = false;

            // These three assignments can each raise CheckedChanged, so PhoneLockCheckedChanged
            // may run more than once during one refresh. If InitialPhoneLockState is none of On,
            // Off or Auto, all three end up unchecked.
            this.radioButtonPhoneOn.Checked = (this.myPresenter.InitialPhoneLockState == PSLockState.StateOn);
            this.radioButtonPhoneOff.Checked = (this.myPresenter.InitialPhoneLockState == PSLockState.StateOff);
            this.radioButtonPhoneLockAuto.Checked = (this.myPresenter.InitialPhoneLockState == PSLockState.StateAuto);

            // The phone lock group shares the SIM group's width bounds, so changing either
            // constant moves both groups.
            this.groupBoxPhoneLock.Width = this.groupBoxSimLockMinWidth;
            this.groupBoxPhoneLock.Enabled = true;
            // Lock code changes are offered only for On or Auto. With Off selected, or with
            // nothing selected, the button stays disabled.
            this.buttonChangePhoneLockCode.Enabled = this.radioButtonPhoneOn.Checked || this.radioButtonPhoneLockAuto.Checked;

            this.EnableDisableDismisserButtons();
        }

        /// <summary>
        /// Implementation of the get ISettingsLockView method GetSimOnCheckedState.
        /// </summary>
        /// <returns>Returns true if on state is checked in the sim group</returns>
        public bool GetSimOnCheckedState()
        {
            return this.radioButtonSimOn.Checked;
        }

        /// <summary>
        /// Implementation of the get ISettingsLockView method GetPhoneLockOnCheckedState.
        /// </summary>
        /// <returns>Returns true if on state is checked in the phone group</returns>
        public bool GetPhoneLockOnCheckedState()
        {
            return this.radioButtonPhoneOn.Checked;
        }

        /// <summary>
        /// Implementation of the get ISettingsLockView method GetPhoneLockOffCheckedState.
        /// </summary>
        /// <returns>Returns true if off state is checked in the phone group</returns>
        public bool GetPhoneLockOffCheckedState()
        {
            return this.radioButtonPhoneOff.Checked;
        }

        /// <summary>
        /// Implementation of the get ISettingsLockView method GetPhoneLockAutoCheckedState.
        /// </summary>
        /// <returns>Returns true if auto state is checked in the phone group</returns>
        public bool GetPhoneLockAutoCheckedState()
        {
            return this.radioButtonPhoneLockAuto.Checked;
        }

        /// <summary>
        /// Implementation of the get ISettingsLockView method GetPhoneLockGroupEnabled.
        /// </summary>
        /// <returns>Returns true if phone lock group box is enabled</returns>
        public bool GetPhoneLockGroupEnabled()
        {
            // Enabled also reports false when a parent control is disabled, not only when the
            // group itself is.
            return this.groupBoxPhoneLock.Enabled;
        }

        /// <summary>
        /// Implementation of the get ISettingsLockView method GetSimGroupEnabled.
        /// </summary>
        /// <returns>Returns true if SIM lock group box is enabled</returns>
        public bool GetSimGroupEnabled()
        {
            return this.groupBoxSimLock.Enabled;
        }

        /// <summary>
        /// Implementation of the get ISettingsLockView method GetCurrentPin.
        /// </summary>
        /// <returns>Returns current PIN</returns>
        public string GetCurrentPin()
        {
            // Text is read directly without Invoke, unlike the setters. PasswordChar masks only
            // the display, so Text returns the typed characters.
            return this.textCurrentPin.Text;
        }

        /// <summary>
        /// Implementation of the get ISettingsLockView method GetNewPin.
        /// </summary>
        /// <returns>Returns the new PIN</returns>
        public string GetNewPin()
        {
            return this.textNewPin.Text;
        }

        /// <summary>
        /// Implementation of the get ISettingsLockView method GetNewVerifyPin.
        /// </summary>
        /// <returns>Returns the verified PIN used to verify the first PIN entered</returns>
        public string GetNewVerifyPin()
        {
            return this.textNewPinVerify.Text;
        }

        /// <summary>
        /// Implementation of the get ISettingsLockView method GetCurrentPhoneLockCode.
        /// </summary>
        /// <returns>Returns Current Phone Lock Code</returns>
        public string GetCurrentPhoneLockCode()
        {
            return this.textBoxCurrentLockCode.Text;
        }

        /// <summary>
        /// Implementation of the get ISettingsLockView method GetNewPhoneLockCode.
        /// </summary>
        /// <returns>Returns the new Phone Lock Code</returns>
        public string GetNewPhoneLockCode()
        {
            return this.textBoxNewLockCode.Text;
        }

        /// <summary>
        /// Implementation of the get ISettingsLockView method GetConfirmNewPhoneLockCode.
        /// </summary>
        /// <returns>Returns the verified Phone Lock Code</returns>
        public string GetConfirmNewPhoneLockCode()
        {
            return this.textBoxConfirmNewLockCode.Text;
        }

        /// <summary>
        /// Implementation of the get ISettingsLockView method ShowChangePasswordControls.
        /// </summary>
        /// <param name="show">If set to true, displays the change password controls</param>
        public void ShowChangePasswordControls(bool show)
        {
            // All the Show and Enable methods marshal through ButtonOk.Invoke, so the presenter
            // may call them from any thread. Each call blocks until the UI thread has applied the
            // change.
            this.ButtonOk.Invoke(new SetBooleanFunction(ShowHide1), new object[] { show });
        }

        /// <summary>
        /// Text is cleared on both show and hide, so a PIN typed earlier never carries over into
        /// the next entry. Focus goes to the current PIN only after widening, so the box is already
        /// on screen when it takes focus.
        /// </summary>
        private void ShowHide1(bool show)
        {
            this.labelCurrentPin.Visible = show;
            this.labelNewPin.Visible = show;
            this.labelNewPinVerify.Visible = show;
            this.textCurrentPin.Visible = show;
            this.textNewPin.Visible = show;
            this.textNewPinVerify.Visible = show;
            this.textCurrentPin.Text = string.Empty;
            this.textNewPin.Text = string.Empty;
            this.textNewPinVerify.Text = string.Empty;
            if (show)
            {
                this.groupBoxSimLock.Width = this.groupBoxSimLockMaxWidth;
                this.textCurrentPin.Focus();
            }
            else
            {
                this.groupBoxSimLock.Width = this.groupBoxSimLockMinWidth;
            }
        }

        /// <summary>
        /// Implementation of the ISettingsLockView method ShowCurrentPasswordControl. 
        /// This method is called when the user wants to just update settings without the need to change pin.
        /// In such a case we need to know the current pin and thus there is a need to inform the user that the current pin 
        /// should be entered.
        /// </summary>
        /// <param name="show">If set to true, displays the current pin so that the user can enter it</param>
        public void ShowCurrentPasswordControl(bool show)
        {
            //Show the current pin control only
            this.ButtonOk.Invoke(new SetBooleanFunction(ShowHide2), new object[] { show });
        }

        /// <summary>
        /// Touches only the current PIN pair and leaves the new PIN fields as they are. Hiding
        /// still narrows the group to 200, which clips anything placed right of x=200.
        /// </summary>
        private void ShowHide2(bool show)
        {
            this.labelCurrentPin.Visible = show;
            this.textCurrentPin.Visible = show;
            this.textCurrentPin.Text = string.Empty;
            if (show)
            {
                this.groupBoxSimLock.Width = this.groupBoxSimLockMaxWidth;
                this.textCurrentPin.Focus();
            }
            else
            {
                this.groupBoxSimLock.Width = this.groupBoxSimLockMinWidth;
            }
        }
        /// <summary>
        /// Implementation of the ISettingsLockView method ShowChangePhoneLockCodeControls.
        /// </summary>
        /// <param name="show">If set to true, displays the change lock code controls</param>
        public void ShowChangePhoneLockCodeControls(bool show)
        {
            this.ButtonOk.Invoke(new SetBooleanFunction(ShowHide3), new object[] { show });
        }

        /// <summary>
        /// Same pattern as ShowHide1, for the three lock code boxes. The widths come from the SIM
        /// constants.
        /// </summary>
        private void ShowHide3(bool show)
        {
            this.labelCurrentLockCode.Visible = show;
            this.labelNewLockCode.Visible = show;
            this.labelConfirmNewLockCode.Visible = show;
            this.textBoxCurrentLockCode.Visible = show;
            this.textBoxNewLockCode.Visible = show;
            this.textBoxConfirmNewLockCode.Visible = show;
            this.textBoxCurrentLockCode.Text = string.Empty;
            this.textBoxNewLockCode.Text = string.Empty;
            this.textBoxConfirmNewLockCode.Text = string.Empty;
            if (show)
            {
                this.groupBoxPhoneLock.Width = this.groupBoxSimLockMaxWidth;
                this.textBoxCurrentLockCode.Focus();
            }
            else
            {
                this.groupBoxPhoneLock.Width = this.groupBoxSimLockMinWidth;
            }
        }

        /// <summary>
        /// Implementation of the ISettingsLockView method ShowCurrentPhoneLockCodeControl. 
        /// This method is called when the user wants to just update settings without the need to change Phone Lock Code.
        /// In such a case we need to know the current Phone Lock Code and thus there is a need to inform the user that the current Phone Lock Code 
        /// should be entered.
        /// </summary>
        /// <param name="show">If set to true, displays the current Phone Lock Code so that the user can enter it</param>
        public void ShowCurrentPhoneLockCodeControl(bool show)
        {
            //Show the current Phone Lock Code control only
            this.ButtonOk.Invoke(new SetBooleanFunction(ShowHide4), new object[] { show });
        }

        /// <summary>
        /// Only the current lock code pair changes. Hiding narrows the group to 200 regardless of
        /// what else is visible in it.
        /// </summary>
        private void ShowHide4(bool show)
        {
            this.labelCurrentLockCode.Visible = show;
            this.textBoxCurrentLockCode.Visible = show;
            this.textBoxCurrentLockCode.Text = string.Empty;

            if (show)
            {
                this.groupBoxPhoneLock.Width = this.groupBoxSimLockMaxWidth;
                this.textBoxCurrentLockCode.Focus();
            }
            else
            {
                this.groupBoxPhoneLock.Width = this.groupBoxSimLockMinWidth;
            }
        }

        /// <summary>
        /// Implementation of the ISettingsLockView method GetPukLockEntryErrorText
        /// </summary>
        /// <param name="whichError">PUK error type</param>
        public string GetPukLockEntryErrorText(PukLockEntryErrors whichError)
        {
            // The text comes from DataTranslation. This view adds no formatting of its own.
            return DataTranslation.PukEntryErrorDescription(whichError);
        }

        /// <summary>
        /// Implementation of the ISettingsLockView method ShowEntryError
        /// </summary>
        /// <param name="whichError">PUK error type</param>
        public void ShowEntryError(PukLockEntryErrors whichError)
        {
            return;
        }

        /// <summary>
        /// Implementation of the ISettingsLockView method HideEntryError
        /// </summary>
        public void HideEntryError()
        {
            return;
        }

        /// <summary>
        /// Implementation of the ISettingsLockView method EnableApplyButton.
        /// </summary>
        /// <param name="enable">If set to true, Enabled the Apply button</param>
        public void EnableApplyButton(bool enable)
        {
            // ButtonApply is reached through ButtonOk.Invoke. Both buttons belong to this panel,
            // so they share the same UI thread.
            this.ButtonOk.Invoke(new SetBooleanFunction(Enable1), new object[] { enable });
        }
        
        private void Enable1(bool enable)
        {
            this.ButtonApply.Enabled = enable;
        }

        /// <summary>
        /// Implementation of the ISettingsLockView method EnableChangePinButton.
        /// </summary>
        /// <param name="enable">If set to true, Enables the Change PIN button</param>
        public void EnableChangePinButton(bool enable)
        {
            this.ButtonOk.Invoke(new SetBooleanFunction(Enable2), new object[] { enable });
        }

        private void Enable2(bool enable)
        {
            this.buttonChangePin.Enabled = enable;
        }

        /// <summary>
        /// Implementation of the ISettingsLockView method EnableChangePhoneLockCodeButton.
        /// </summary>
        /// <param name="enable">If set to true, Enables the Change Phone Lock Code button</param>
        public void EnableChangePhoneLockCodeButton(bool enable)
        {
            this.ButtonOk.Invoke(new SetBooleanFunction(Enable3), new object[] { enable });
        }

        private void Enable3(bool enable)
        {
            this.buttonChangePhoneLockCode.Enabled = enable;
        }

        /// <summary>
        /// Implementation of the ISettingsLockView method EnableSimLockGroup.
        /// </summary>
        /// <param name="enable">If set to true, Enables the Sim Lock Group box</param>
        public void EnableSimLockGroup(bool enable)
        {
            // Disabling the group also disables every control inside it, including the SIM radio
            // buttons and the Change PIN button.
            this.ButtonOk.Invoke(new SetBooleanFunction(Enable4), new object[] { enable });
        }

        private void Enable4(bool enable)
        {
            this.groupBoxSimLock.Enabled = enable;
        }

        /// <summary>
        /// Implementation of the ISettingsLockView method EnablePhoneLockGroup.
        /// </summary>
        /// <param name="enable">If set to true, Enables the Phone Lock Group box</param>
        public void EnablePhoneLockGroup(bool enable)
        {
            this.ButtonOk.Invoke(new SetBooleanFunction(Enable5), new object[] { enable });
        }

        private void Enable5(bool enable)
        {
            this.groupBoxPhoneLock.Enabled = enable;
        }

        private void EnableDisableDismisserButtons()
        {
            if (this.myPresenter.PageIsDirty)
            {
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Click event for the OnOff radio button
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Object that contains the event data</param>
        private void radioButtonSimOn_CheckedChanged(object sender, EventArgs e)
        {
            // Only the On button has a CheckedChanged handler. It fires both when On becomes
            // checked and when it becomes unchecked, so switching to Off is covered too.
            this.myPresenter.SimOnCheckedChanged();
            this.EnableDisableDismisserButtons();
        }

        /// <summary>
        /// Click event for the ChangePin button
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Object that contains the event data</param>
        private void button1_Click(object sender, EventArgs e)
        {
            // This handler belongs to the Change PIN button and forwards the click to the
            // presenter.
            this.myPresenter.ClickButtonChangePin();
            this.EnableDisableDismisserButtons();
        }

        /// <summary>
        /// Event is called when the cancel button is clicked
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event args</param>
        public override void ClickButtonCancel(object sender, EventArgs e)
        {
            // Cancel, Ok and Apply all forward to the presenter. This view holds no settings state
            // of its own beyond its controls.
            this.myPresenter.ClickButtonCancel();
        }

        /// <summary>
        /// Event is called when the ok button is clicked (expects online and offline)
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event args</param>
        public override void ClickButtonOk(object sender, EventArgs e)
        {
            this.myPresenter.ClickButtonOk();
        }

        /// <summary>
        /// Event is called when the apply button is clicked
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event args</param>
        public override void ClickButtonApply(object sender, EventArgs e)
        {
            this.myPresenter.ClickButtonApply();
        }

        private void groupBoxSimLock_Enter(object sender, EventArgs e)
        {

        }

        private void labelCurrentPin_Click(object sender, EventArgs e)
        {

        }

        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            // F1 opens the same topic as the Help button. KeyDown goes only to the focused
            // control, which is why this handler is attached to each focusable control as well as
            // the panel.
            if (e.KeyCode == Keys.F1)
                this.myPresenter.ClickButtonHelp(this, "Locks_overview.htm");
        }

        /// <summary>
        /// Event is called when the help button is clicked
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event args</param>
        public override void ClickButtonHelp(object sender, EventArgs e)
        {
            this.myPresenter.ClickButtonHelp(this, "Locks_overview.htm");
        }

        /// <summary>
        /// Click event for the phone lock radio button - on
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Object that contains the event data</param>
        private void radioButtonPhoneOn_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between phone lock options raises CheckedChanged on both the button losing
            // the check and the one gaining it. One user change therefore calls
            // PhoneLockCheckedChanged twice, once with the old button still checked.
            this.myPresenter.PhoneLockCheckedChanged();
        }

        /// <summary>
        /// Click event for the phone lock radio button - off
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Object that contains the event data</param>
        private void radioButtonPhoneOff_CheckedChanged(object sender, EventArgs e)
        {
            this.myPresenter.PhoneLockCheckedChanged();
        }

        /// <summary>
        /// Click event for the phone lock radio button - auto
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Object that contains the event data</param>
        private void radioButtonPhoneLockAuto_CheckedChanged(object sender, EventArgs e)
        {
            this.myPresenter.PhoneLockCheckedChanged();
        }

        /// <summary>
        /// Click event for the Change Phone Lock Code button
        /// </summary>
        /// <param name="sender">Sender of events</param>
        /// <param name="e">Object that contains the event data</param>
        private void buttonChangePhoneLockCode_Click(object sender, EventArgs e)
        {
            // The presenter decides which lock code fields to show. This view only forwards the
            // click.
            this.myPresenter.ClickButtonChangePhoneLockCode();
        }

        #endregion
    }
}
