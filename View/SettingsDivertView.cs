/*
 * Shows and edits call-forwarding settings for three call types (voice, fax, data), with every
 * value held in an ISettingsDivertPresenter and the controls only showing it. DataUpdate copies
 * presenter state into the controls and works out what is enabled, while the change handlers copy
 * user edits back into the presenter and mark the page dirty. The shared callTypeChanging flag
 * keeps these two directions apart: while a call-type radio button is switching, the handlers
 * ignore the events that DataUpdate itself raises. Only voice has the busy, no-reply and
 * not-reachable rows; fax and data use just the Always row. Synchronize refreshes the page through
 * Control.Invoke, so DataUpdate runs on the thread that owns the controls.
 */
using System;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    //The call divert settings page.
    public sealed partial class SettingsDivertView : BlankPanel, ISettingsDivertView, ISettingsSubView
    {
        #region Private Members

        /// <summary>
        /// Source and sink for every setting on the page: per-call-type flags and numbers,
        /// registration state, dirty state and the button actions all go through this presenter.
        /// </summary>
        private ISettingsDivertPresenter myPresenter;

        private System.Windows.Forms.StatusStrip settingsViewStatusStrip;
        /// <summary>
        /// True only while a call-type radio handler runs DataUpdate. The checkbox and text
        /// handlers test it so the values DataUpdate loads are not written back to the presenter
        /// and do not mark the page dirty.
        /// </summary>
        private bool callTypeChanging = false;

        /// <summary>
        /// One ToolTip instance serves every control that SetToolTips gives a tip.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();

        #endregion


        #region Public Properties

        /// <summary>
        /// Plain get/set wrapper over settingsViewStatusStrip.
        /// </summary>
        public System.Windows.Forms.StatusStrip SettingsViewStatusStrip
        {
            get { return settingsViewStatusStrip; }
            set { settingsViewStatusStrip = value; }
        }

        #endregion


        #region Constructors

        /// <summary>
        /// The presenter is stored first because theming and DataUpdate read it. The steps after
        /// InitializeComponent need the designer controls to exist.
        /// </summary>
        public SettingsDivertView(ISettingsDivertPresenter presenter)
        {
            myPresenter = presenter;

            InitializeComponent();

            // Apply, Cancel, Ok, Help
            this.ButtonApply.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            this.ButtonCancel.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            this.ButtonOk.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            this.ButtonHelp.KeyDown += new KeyEventHandler(OnKeyDownEvent);

            SetLocalizableResources();
            LoadTheme();
            // Runs after SetLocalizableResources because the spacing uses the radio button widths
            // that result from their localized text.
            SetRadioButtonSpacing();
            SetToolTips();
            AddEventHandlers();

            // Checking Voice raises radioButtonVoice_CheckedChanged, which runs DataUpdate under
            // callTypeChanging, so the voice values are loaded without being echoed back to the
            // presenter.
            radioButtonVoice.Checked = true;

            // Fills every control from the presenter and sets the enabled states and the Apply
            // button for the starting view.
            DataUpdate();
        }

        #endregion Constructors


        #region Private Methods

        private void SetLocalizableResources()
        {
            // Resource strings replace the Text values that the designer assigned.
            TextTitle.Text = SettingsViews.DivertView_Title;

            //Give the radiobuttons sounding titles.
            radioButtonVoice.Text = MiscStrings.CallType_Voice;
            radioButtonFax.Text = MiscStrings.CallType_Fax;
            radioButtonData.Text = MiscStrings.CallType_Data;

            // Labels
            labelRetrieve.Text = SettingsViews.DivertView_Label_Retrieve;

            // Buttons
            buttonRetrieve.Text = SettingsViews.DivertView_Button_Retrieve;

            // Group Box
            groupBoxWhenToForwarCalls.Text = SettingsViews.DivertView_GroupBox_WhenToForwardCalls;

            // Check Boxes
            checkBoxAlways.Text = SettingsViews.DivertView_CheckBox_Always;
            checkBoxWhenBusy.Text = SettingsViews.DivertView_CheckBox_WhenBusy;
            checkBoxNoReply.Text = SettingsViews.DivertView_CheckBox_NoReply;
            checkBoxNotReachable.Text = SettingsViews.DivertView_CheckBox_NotReachable;
            // All four International boxes share one resource string.
            checkBoxIntlAlways.Text = SettingsViews.DivertView_CheckBox_Intl;
            checkBoxIntlWhenBusy.Text = SettingsViews.DivertView_CheckBox_Intl;
            checkBoxIntlNoReply.Text = SettingsViews.DivertView_CheckBox_Intl;
            checkBoxIntlNotReachable.Text = SettingsViews.DivertView_CheckBox_Intl;
        }

        private void LoadTheme()
        {
            LoadThemeColors();
        }

        private void LoadThemeColors()
        {
            // Applies the presenter's theme to the page as a whole, then colors the four number
            // boxes and the Retrieve button one by one.
            this.LoadTheme(myPresenter.PresenterCore.Theme);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxAlways);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxWhenBusy);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxNoReply);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxNotReachable);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonRetrieve);
        }

        private void SetRadioButtonSpacing()
        {
            // Lays the radio buttons out edge to edge using their current widths. With the
            // designer widths, Voice at 12 and 52 wide puts Fax at 64, and Fax 42 wide then puts
            // Data at 106.
            radioButtonFax.Left = radioButtonVoice.Left + radioButtonVoice.Width;
            radioButtonData.Left = radioButtonFax.Left + radioButtonFax.Width;
        }

        private void SetToolTips()
        {
            // Radio Buttons
            ViewUtilities.SetToolTip(this.toolTip, radioButtonVoice,
                SettingsViews.DivertView_ToolTip_RadioButton_Voice);
            ViewUtilities.SetToolTip(this.toolTip, radioButtonFax,
                SettingsViews.DivertView_ToolTip_RadioButton_Fax);
            ViewUtilities.SetToolTip(this.toolTip, radioButtonData,
                SettingsViews.DivertView_ToolTip_RadioButton_Data);

            // Check Boxes
            ViewUtilities.SetToolTip(this.toolTip, checkBoxAlways,
                SettingsViews.DivertView_ToolTip_CheckBox_Always);
            ViewUtilities.SetToolTip(this.toolTip, checkBoxWhenBusy,
                SettingsViews.DivertView_ToolTip_CheckBox_WhenBusy);
            ViewUtilities.SetToolTip(this.toolTip, checkBoxNoReply,
                SettingsViews.DivertView_ToolTip_CheckBox_NoReply);
            // The International boxes and the number boxes get no tip here.
            ViewUtilities.SetToolTip(this.toolTip, checkBoxNotReachable,
                SettingsViews.DivertView_ToolTip_CheckBox_NotReachable);

            // Buttons
            ViewUtilities.SetToolTip(this.toolTip, buttonRetrieve,
                SettingsViews.DivertView_ToolTip_Button_Retrieve);
        }

        /// <summary>
        /// Hooks the F1 handler onto the Apply, Cancel, Ok and Help buttons of the base page.
        /// </summary>
        private void AddEventHandlers()
        {
            ButtonApply.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonCancel.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonOk.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonHelp.KeyDown += new KeyEventHandler(OnKeyDownEvent);
        }

        #endregion


        #region ISettingsSubView Members

        //Start the view.
        void ISettingsSubView.Start()
        {
            Show();
        }

        //Stop the view.
        void ISettingsSubView.Stop()
        {
            Close();
        }

        //Synchronize.
        void ISettingsSubView.Synchronize()
        {
            // Control.Invoke runs DataUpdate synchronously on the thread that owns ButtonOk, so a
            // refresh can be requested from another thread. SetFunction is the delegate type that
            // wraps it.
            ButtonOk.Invoke(new SetFunction(DataUpdate));
        }

        #endregion // ISettingsSubView Members


        #region Private Methods

        //Update the data.
        private void DataUpdate()
        {
            //Enable buttons depending on whether the radio is registered or not.
            buttonRetrieve.Enabled = myPresenter.IsRadioRegistered;
            // Ok and Apply follow registration while Cancel and Help stay usable. Apply is decided
            // again at the end by EnableDisableDismisserButtons.
            ButtonOk.Enabled = myPresenter.IsRadioRegistered;
            ButtonCancel.Enabled = true;
            ButtonApply.Enabled = myPresenter.IsRadioRegistered;
            ButtonHelp.Enabled = true;

            //Enable or disable the interactive elements.
            radioButtonVoice.Enabled = myPresenter.IsRadioRegistered;
            radioButtonFax.Enabled = myPresenter.IsRadioRegistered;
            radioButtonData.Enabled = myPresenter.IsRadioRegistered;
            // Disabling the group box also disables every check box and text box inside it,
            // whatever their own Enabled values.
            groupBoxWhenToForwarCalls.Enabled = myPresenter.IsRadioRegistered;
            labelRetrieve.Enabled = myPresenter.IsRadioRegistered;

            //Diverting always section.
            checkBoxAlways.Enabled = myPresenter.IsRadioRegistered;
            // The number box is enabled only when the radio is registered and its checkbox is
            // ticked, and the International box follows the number box.
            textBoxAlways.Enabled = myPresenter.IsRadioRegistered && checkBoxAlways.Checked;
            checkBoxIntlAlways.Enabled = textBoxAlways.Enabled;

            //Update depending on what calltype is selected.
            if (radioButtonVoice.Checked)
            {
                checkBoxAlways.Checked = myPresenter.IsVoiceAlwaysChecked;
                checkBoxIntlAlways.Checked = myPresenter.IsVoiceIntlAlwaysChecked;
                textBoxAlways.Text = myPresenter.CallForwardNumberVoiceAlways;
            }
            else if (radioButtonFax.Checked)
            {
                checkBoxAlways.Checked = myPresenter.IsFaxAlwaysChecked;
                checkBoxIntlAlways.Checked = myPresenter.IsFaxIntlAlwaysChecked;
                textBoxAlways.Text = myPresenter.CallForwardNumberFaxAlways;
            }
            else if (radioButtonData.Checked)
            {
                checkBoxAlways.Checked = myPresenter.IsDataAlwaysChecked;
                checkBoxIntlAlways.Checked = myPresenter.IsDataIntlAlwaysChecked;
                textBoxAlways.Text = myPresenter.CallForwardNumberDataAlways;
            }

            //Diverting when busy section.
            checkBoxWhenBusy.Enabled = myPresenter.IsRadioRegistered && radioButtonVoice.Checked;
            textBoxWhenBusy.Enabled =
                myPresenter.IsRadioRegistered && radioButtonVoice.Checked && checkBoxWhenBusy.Checked;
            checkBoxIntlWhenBusy.Enabled = textBoxWhenBusy.Enabled;
            if (radioButtonVoice.Checked)
            {
                checkBoxWhenBusy.Checked = myPresenter.IsVoiceWhenBusyChecked;
                checkBoxIntlWhenBusy.Checked = myPresenter.IsVoiceIntlWhenBusyChecked;
                textBoxWhenBusy.Text = myPresenter.CallForwardNumberVoiceWhenBusy;
            }
            else
            {
                checkBoxWhenBusy.Checked = false;
                checkBoxIntlWhenBusy.Checked = false;
                textBoxWhenBusy.Text = String.Empty;
            }

            //Diverting when no reply section.
            checkBoxNoReply.Enabled = myPresenter.IsRadioRegistered && radioButtonVoice.Checked;
            textBoxNoReply.Enabled =
                myPresenter.IsRadioRegistered && radioButtonVoice.Checked && checkBoxNoReply.Checked;
            checkBoxIntlNoReply.Enabled = textBoxNoReply.Enabled;
            if (radioButtonVoice.Checked)
            {
                checkBoxNoReply.Checked = myPresenter.IsVoiceNoReplyChecked;
                checkBoxIntlNoReply.Checked = myPresenter.IsVoiceIntlNoReplyChecked;
                textBoxNoReply.Text = myPresenter.CallForwardNumberVoiceNoReply;
            }
            else
            {
                checkBoxNoReply.Checked = false;
                checkBoxIntlNoReply.Checked = false;
                textBoxNoReply.Text = String.Empty;
            }

            //Diverting when not reachble section.
            checkBoxNotReachable.Enabled = myPresenter.IsRadioRegistered && radioButtonVoice.Checked;
            textBoxNotReachable.Enabled =
                myPresenter.IsRadioRegistered && radioButtonVoice.Checked && checkBoxNotReachable.Checked;
            checkBoxIntlNotReachable.Enabled = textBoxNotReachable.Enabled;
            if (radioButtonVoice.Checked)
            {
                checkBoxNotReachable.Checked = myPresenter.IsVoiceNotReachableChecked;
                checkBoxIntlNotReachable.Checked = myPresenter.IsVoiceIntlNotReachableChecked;
                textBoxNotReachable.Text = myPresenter.CallForwardNumberVoiceNotReachable;
            }
            else
            {
                checkBoxNotReachable.Checked = false;
                checkBoxIntlNotReachable.Checked = false;
                textBoxNotReachable.Text = String.Empty;
            }

            //Enable or disable buttons depending on if page is dirty or not.
            EnableDisableDismisserButtons();
        }

        /// <summary>
        /// Overrides the registration-based Apply state set earlier in DataUpdate: Apply is enabled
        /// exactly when the presenter reports unsaved changes. A registered radio with a clean page
        /// therefore shows Apply disabled, and a dirty page shows it enabled even when
        /// unregistered.
        /// </summary>
        private void EnableDisableDismisserButtons()
        {
            if (myPresenter.PageIsDirty)
            {
                ButtonApply.Enabled = true;
            }
            else
            {
                ButtonApply.Enabled = false;
            }
        }

        #endregion


        #region New Event Handlers (Generic)

        /// <summary>
        /// The dismisser buttons forward straight to the presenter; these overrides replace the
        /// base page's handlers.
        /// </summary>
        public override void ClickButtonCancel(object sender, EventArgs e)
        {
            myPresenter.ClickButtonCancel();
        }

        public override void ClickButtonOk(object sender, EventArgs e)
        {
            myPresenter.ClickButtonOk();
        }

        public override void ClickButtonApply(object sender, EventArgs e)
        {
            myPresenter.ClickButtonApply();
        }

        /// <summary>
        /// Attached to the page, the Always controls, Retrieve and the four base buttons, so F1 on
        /// any of them opens the same help topic as the Help button. Other keys are ignored.
        /// </summary>
        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) //Help.
            {
                myPresenter.ClickButtonHelp(this, "divert_calls_overview.htm");
            }
        }

        public override void ClickButtonHelp(object sender, EventArgs e)
        {
            myPresenter.ClickButtonHelp(this, "divert_calls_overview.htm");
        }

        #endregion


        #region Event Handlers

        private void ClickButtonRetrieve(object sender, EventArgs e)
        {
            // After the presenter is asked to fetch the settings, the button stays disabled until
            // a later DataUpdate enables it again for a registered radio.
            myPresenter.ClickButtonRetrieve();

            //Disable the button because we don't want anyone to press it again.
            buttonRetrieve.Enabled = false;
        }
        #endregion


        /// <summary>
        /// WinForms raises CheckedChanged on both the button being cleared and the one being set,
        /// so a switch runs DataUpdate more than once. Each run reads the current selection, and
        /// the flag stops the loaded values from counting as user edits.
        /// </summary>
        private void radioButtonVoice_CheckedChanged(object sender, EventArgs e)
        {
            callTypeChanging = true;
            DataUpdate();
            callTypeChanging = false;
        }

        private void radioButtonFax_CheckedChanged(object sender, EventArgs e)
        {
            callTypeChanging = true;
            DataUpdate();
            callTypeChanging = false;
        }

        private void radioButtonData_CheckedChanged(object sender, EventArgs e)
        {
            callTypeChanging = true;
            DataUpdate();
            callTypeChanging = false;
        }

        /// <summary>
        /// Stores the Always flag for the selected call type, and unticking also empties that
        /// type's Always number.
        /// </summary>
        public void CheckedChangedAlways(Object sender, EventArgs e)
        {
            if (!callTypeChanging)
            {
                if (radioButtonVoice.Checked)
                {
                    myPresenter.IsVoiceAlwaysChecked = checkBoxAlways.Checked;
                    if (!myPresenter.IsVoiceAlwaysChecked) myPresenter.CallForwardNumberVoiceAlways = String.Empty;
                }
                else if (radioButtonFax.Checked)
                {
                    myPresenter.IsFaxAlwaysChecked = checkBoxAlways.Checked;
                    if (!myPresenter.IsFaxAlwaysChecked) myPresenter.CallForwardNumberFaxAlways = String.Empty;
                }
                else if (radioButtonData.Checked)
                {
                    myPresenter.IsDataAlwaysChecked = checkBoxAlways.Checked;
                    if (!myPresenter.IsDataAlwaysChecked) myPresenter.CallForwardNumberDataAlways = String.Empty;
                }

                // Always excludes the conditional rows. Unticking each one raises its handler,
                // which for voice stores false and empties that row's number.
                if (checkBoxAlways.Checked)
                {
                    checkBoxWhenBusy.Checked = false;
                    checkBoxNoReply.Checked = false;
                    checkBoxNotReachable.Checked = false;
                }

                myPresenter.SetPageDirty(true);
            }
        }

        /// <summary>
        /// Trace: with Always ticked, ticking When busy stores true for voice, then unticks Always.
        /// The Always handler then stores IsVoiceAlwaysChecked false and empties the voice Always
        /// number. Unticking ticks nothing back, so the chain stops there.
        /// </summary>
        private void checkBoxWhenBusy_CheckedChanged(object sender, EventArgs e)
        {
            if (!callTypeChanging && radioButtonVoice.Checked)
            {
                myPresenter.IsVoiceWhenBusyChecked = checkBoxWhenBusy.Checked;
                if (!myPresenter.IsVoiceWhenBusyChecked) myPresenter.CallForwardNumberVoiceWhenBusy = String.Empty;

                if (checkBoxWhenBusy.Checked)
                {
                    checkBoxAlways.Checked = false;
                }

                myPresenter.SetPageDirty(true);
            }
        }

        /// <summary>
        /// Same pattern as the when-busy handler, for the no-reply row.
        /// </summary>
        private void checkBoxNoReply_CheckedChanged(object sender, EventArgs e)
        {
            if (!callTypeChanging && radioButtonVoice.Checked)
            {
                myPresenter.IsVoiceNoReplyChecked = checkBoxNoReply.Checked;
                if (!myPresenter.IsVoiceNoReplyChecked) myPresenter.CallForwardNumberVoiceNoReply = String.Empty;

                if (checkBoxNoReply.Checked)
                {
                    checkBoxAlways.Checked = false;
                }

                myPresenter.SetPageDirty(true);
            }
        }

        /// <summary>
        /// Same pattern as the when-busy handler, for the not-reachable row.
        /// </summary>
        private void checkBoxNotReachable_CheckedChanged(object sender, EventArgs e)
        {
            if (!callTypeChanging && radioButtonVoice.Checked)
            {
                myPresenter.IsVoiceNotReachableChecked = checkBoxNotReachable.Checked;
                if (!myPresenter.IsVoiceNotReachableChecked) myPresenter.CallForwardNumberVoiceNotReachable = String.Empty;

                if (checkBoxNotReachable.Checked)
                {
                    checkBoxAlways.Checked = false;
                }

                myPresenter.SetPageDirty(true);
            }
        }

        /// <summary>
        /// Changing the International choice empties the stored Always number for the selected call
        /// type before the new flag is stored. While the presenter reports SuppressIntlChkBoxEvent,
        /// the handler does nothing at all.
        /// </summary>
        private void checkBoxIntlAlways_CheckedChanged(object sender, EventArgs e)
        {
            if (!callTypeChanging && !myPresenter.SuppressIntlChkBoxEvent)
            {
                if (radioButtonVoice.Checked)
                {
                    myPresenter.CallForwardNumberVoiceAlways = String.Empty;
                    myPresenter.IsVoiceIntlAlwaysChecked = checkBoxIntlAlways.Checked;
                }
                else if (radioButtonFax.Checked)
                {
                    myPresenter.CallForwardNumberFaxAlways = String.Empty;
                    myPresenter.IsFaxIntlAlwaysChecked = checkBoxIntlAlways.Checked;
                }
                else if (radioButtonData.Checked)
                {
                    myPresenter.CallForwardNumberDataAlways = String.Empty;
                    myPresenter.IsDataIntlAlwaysChecked = checkBoxIntlAlways.Checked;
                }

                myPresenter.SetPageDirty(true);
            }
        }

        /// <summary>
        /// Only voice has a when-busy number. For fax or data nothing is stored, but the page is
        /// still marked dirty once the guards pass.
        /// </summary>
        private void checkBoxIntlWhenBusy_CheckedChanged(object sender, EventArgs e)
        {
            if (!callTypeChanging && !myPresenter.SuppressIntlChkBoxEvent)
            {
                if (radioButtonVoice.Checked)
                {
                    myPresenter.CallForwardNumberVoiceWhenBusy = String.Empty;
                    myPresenter.IsVoiceIntlWhenBusyChecked = checkBoxIntlWhenBusy.Checked;
                }

                myPresenter.SetPageDirty(true);
            }
        }

        private void checkBoxIntlNoReply_CheckedChanged(object sender, EventArgs e)
        {
            if (!callTypeChanging && !myPresenter.SuppressIntlChkBoxEvent)
            {
                if (radioButtonVoice.Checked)
                {
                    myPresenter.CallForwardNumberVoiceNoReply = String.Empty;
                    myPresenter.IsVoiceIntlNoReplyChecked = checkBoxIntlNoReply.Checked;
                }

                myPresenter.SetPageDirty(true);
            }
        }

        private void checkBoxIntlNotReachable_CheckedChanged(object sender, EventArgs e)
        {
            if (!callTypeChanging && !myPresenter.SuppressIntlChkBoxEvent)
            {
                if (radioButtonVoice.Checked)
                {
                    myPresenter.CallForwardNumberVoiceNotReachable = String.Empty;
                    myPresenter.IsVoiceIntlNotReachableChecked = checkBoxIntlNotReachable.Checked;
                }

                myPresenter.SetPageDirty(true);
            }
        }

        /// <summary>
        /// Each text change copies the whole box text into the selected call type's Always number
        /// and marks the page dirty. The box's MaxLength of 20 limits what can be typed.
        /// </summary>
        public void textChangedAlways(Object sender, EventArgs e)
        {
            if (!callTypeChanging)
            {
                //Update depending on what calltype is selected.
                if (radioButtonVoice.Checked)
                {
                    myPresenter.CallForwardNumberVoiceAlways = textBoxAlways.Text;
                }
                else if (radioButtonFax.Checked)
                {
                    myPresenter.CallForwardNumberFaxAlways = textBoxAlways.Text;
                }
                else if (radioButtonData.Checked)
                {
                    myPresenter.CallForwardNumberDataAlways = textBoxAlways.Text;
                }

                myPresenter.SetPageDirty(true);
            }
        }

        /// <summary>
        /// Conditional numbers are stored only for voice, matching DataUpdate, which keeps these
        /// boxes disabled and empty for fax and data.
        /// </summary>
        private void textBoxWhenBusy_TextChanged(object sender, EventArgs e)
        {
            if (!callTypeChanging && radioButtonVoice.Checked)
            {
                myPresenter.CallForwardNumberVoiceWhenBusy = textBoxWhenBusy.Text;
                myPresenter.SetPageDirty(true);
            }
        }

        private void textBoxNoReply_TextChanged(object sender, EventArgs e)
        {
            if (!callTypeChanging && radioButtonVoice.Checked)
            {
                myPresenter.CallForwardNumberVoiceNoReply = textBoxNoReply.Text;
                myPresenter.SetPageDirty(true);
            }
        }

        private void textBoxNotReachable_TextChanged(object sender, EventArgs e)
        {
            if (!callTypeChanging && radioButtonVoice.Checked)
            {
                myPresenter.CallForwardNumberVoiceNotReachable = textBoxNotReachable.Text;
                myPresenter.SetPageDirty(true);
            }
        }

        /// <summary>
        /// Load handler wired by the designer; all setup happens in the constructor instead.
        /// </summary>
        private void SettingsDivertView_Load(object sender, EventArgs e) { }
    } //End of public sealed class SettingsDivertView : BlankPanel, ISettingsDivertView
} //End of namespace Gardetix.TeldaLor.Pcsw.View
