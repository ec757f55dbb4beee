using System;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// @brief A view that will implement the functionality of the settings
    /// radio page.
    /// </summary>
    /// 
    public sealed partial class SettingsRadioView : BlankPanel,
        ISettingsRadioView, ISettingsSubView
    {
        /// <summary>
        /// The presenter.
        /// </summary>
        private ISettingsRadioPresenter myPresenter;

        /// <summary>
        /// The parents status strip (bottom status strip)
        /// </summary>
        private StatusStrip settingsViewStatusStrip;
        public StatusStrip SettingsViewStatusStrip
        {
            get
            {
                return settingsViewStatusStrip;
            }
            set { settingsViewStatusStrip = value; }
        }

        /// <summary>
        /// Tool tip for the controls.
        /// </summary>
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Constructs the radio settings view.
        /// </summary>
        /// @param presenter The radio settings presenter.
        ///
        public SettingsRadioView(ISettingsRadioPresenter presenter)
        {
            // LoadThemeColors and the change handlers wired by the designer read myPresenter, so
            // it must be set before anything else runs.
            myPresenter = presenter;
            InitializeComponent();
            // This runs after InitializeComponent so that the localized texts and items replace
            // the designer defaults.
            SetLocalizableResources();

            //load the theme
            LoadTheme();

            //set toolTips
            SetToolTips();

            AddEventHandlers();
        }

        /// <summary>
        /// Method used to set resources that can be localized.
        /// </summary>
        private void SetLocalizableResources()
        {
            //title
            TextTitle.Text = SettingsViews.RadioView_Title;

            checkBoxRadioEnable.Text = SettingsViews.RadioView_CheckBox_EnableGsmRadioImmediately;
            labelStartup.Text = SettingsViews.RadioView_Label_OnApplicationStartup;
            labelShutdown.Text = SettingsViews.RadioView_Label_OnApplicationShutdown;

            // The order of these Add calls sets what each index means: 0 turns the radio off, 1
            // turns it on and 2 leaves it as is. The presenter's RadioStartup is read and written
            // as that index, so reordering the items changes the stored setting. Clearing first
            // drops the designer's items, which are listed in a different order.
            comboBoxStartup.Items.Clear();
            comboBoxStartup.Items.Add(SettingsViews.RadioView_DropDownItems_OnApplicationStartup_TurnGsmRadioOff);
            comboBoxStartup.Items.Add(SettingsViews.RadioView_DropDownItems_OnApplicationStartup_TurnGsmRadioOn);
            comboBoxStartup.Items.Add(SettingsViews.RadioView_DropDownItems_OnApplicationStartup_LeaveRadioAsIs);

            // Index 0 turns the radio off and 1 leaves it as is. This must match the presenter's
            // RadioShutdown values.
            comboBoxShutdown.Items.Clear();
            comboBoxShutdown.Items.Add(SettingsViews.RadioView_DropDownItems_OnApplicationShutdown_TurnRadioOff);
            comboBoxShutdown.Items.Add(SettingsViews.RadioView_DropDownItems_OnApplicationShutdown_LeaveRadioAsIs);
        }

        /// <summary>
        /// Loads the appropriate theme of the view.
        /// </summary>
        ///
        private void LoadTheme()
        {
            //load the view colors
            LoadThemeColors();
        }

        /// <summary>
        /// Loads the theme colors from the presenter's theme.
        /// </summary>
        ///
        private void LoadThemeColors()
        {
            // The combo boxes are not covered by the general theme load and are coloured
            // separately.
            LoadTheme(myPresenter.PresenterCore.Theme);
            myPresenter.PresenterCore.Theme.AddColorToComboBox(comboBoxStartup);
            myPresenter.PresenterCore.Theme.AddColorToComboBox(comboBoxShutdown);
        }

        /// <summary>
        /// Sets the view tool tips.
        /// </summary>
        ///
        private void SetToolTips()
        {
            ViewUtilities.SetToolTip(toolTip, checkBoxRadioEnable, SettingsViews.RadioView_ToolTip_CheckBox_EnableGsmRadioImmediately);
            ViewUtilities.SetToolTip(toolTip, comboBoxStartup, SettingsViews.RadioView_ToolTip_ComboBox_OnApplicationStartup);
            ViewUtilities.SetToolTip(toolTip, comboBoxShutdown, SettingsViews.RadioView_ToolTip_ComboBox_OnApplicationShutdown);
        }

        /// <summary>
        /// add action event handlers for various form buttons
        /// </summary>
        private void AddEventHandlers()
        {
            // Key events go to the focused control, so every focusable control gets the F1
            // handler. The checkbox, combo boxes and panel are wired in the designer.
            ButtonApply.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonCancel.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonOk.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonHelp.KeyDown += new KeyEventHandler(OnKeyDownEvent);
        }

        /// <summary>
        /// Starts the radio view.
        ///
        /// This is the main entry point to the radio View.
        /// </summary>
        ///
        void ISettingsSubView.Start()
        {
            // Setting Checked raises CheckedChanged only when the value actually changes. The
            // handler writes the same value back to the presenter and calls DataUpdate.
            checkBoxRadioEnable.Checked = (myPresenter.CardInsertOn);

            // When the radio switches on at card insertion, the startup and shutdown choices are
            // locked.
            if (checkBoxRadioEnable.Checked)
            {
                comboBoxStartup.Enabled = false;
                comboBoxShutdown.Enabled = false;
            }
            else
            {
                comboBoxStartup.Enabled = true;
                comboBoxShutdown.Enabled = true;
            }

            // Each assignment raises SelectedIndexChanged, which writes the value back to the
            // presenter. An index outside the item range (startup 0 to 2, shutdown 0 to 1) throws
            // ArgumentOutOfRangeException.
            comboBoxShutdown.SelectedIndex = myPresenter.RadioShutdown;
            comboBoxStartup.SelectedIndex = myPresenter.RadioStartup;

            Show();
        }

        /// <summary>
        /// Stops the SettingsView GUI.
        /// </summary>
        ///
        void ISettingsSubView.Stop()
        {
            Close();
        }

        /// <summary>
        /// Synchronizes the view with the presenter.
        /// </summary>
        ///
        void ISettingsSubView.Synchronize()
        {
            //the controls must be updated on the thread that owns them
            ButtonOk.Invoke(new SetFunction(DataUpdate));
        }


        /// <summary>
        /// Method to update the controls from the presenter data.
        /// </summary>
        /// 
        private void DataUpdate()
        {
            // If this changes the value, ChangedRadioEnable calls DataUpdate again. On that pass
            // the value is already equal, so the recursion stops after one level.
            checkBoxRadioEnable.Checked = (myPresenter.CardInsertOn);

            if (checkBoxRadioEnable.Checked)
            {
                comboBoxStartup.Enabled = false;
                comboBoxShutdown.Enabled = false;
            }
            else
            {
                comboBoxStartup.Enabled = true;
                comboBoxShutdown.Enabled = true;
            }

            comboBoxShutdown.SelectedIndex = myPresenter.RadioShutdown;
            comboBoxStartup.SelectedIndex = myPresenter.RadioStartup;  

            EnableDisableDismisserButtons();
        }


        /// <summary>
        /// method to enable/disable buttons base upon some event
        /// </summary>
        private void EnableDisableDismisserButtons()
        {
            // Apply is enabled only while the presenter reports unsaved changes.
            if (myPresenter.PageIsDirty)
            {
                ButtonApply.Enabled = true;
            }
            else
            {
                ButtonApply.Enabled = false;
            }
        }

        /// <summary>
        /// Measthod responsible to handle the keyboard entries.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            // This opens the same page as the help button, so keep the file name in step with
            // ClickButtonHelp.
            if (e.KeyCode == Keys.F1)
            {
                //show help when press "F1"
                myPresenter.ClickButtonHelp(this, @"radio_Settings.htm");
            }
        }

        /// <summary>
        /// Method to handle a click on the help button.
        /// </summary>
        public override void ClickButtonHelp(object sender, EventArgs e)
        {
            myPresenter.ClickButtonHelp(this, @"radio_Settings.htm");
        }

        /// <summary>
        /// Callback to handle radio enable checkBox changed event.
        /// </summary>
        ///
        public void ChangedRadioEnable(object sender, EventArgs e)
        {
            // The presenter is updated first so that DataUpdate reads the new value back when it
            // refreshes the combo states and Apply.
            myPresenter.CardInsertOn = checkBoxRadioEnable.Checked;
            DataUpdate();
        }

        /// <summary>
        /// Callback to handle radio comboBox changed event.
        /// </summary>
        ///
        public void ChangedComboStartup(object sender, EventArgs e)
        {
            myPresenter.RadioStartup = comboBoxStartup.SelectedIndex;
            EnableDisableDismisserButtons();
        }

        /// <summary>
        /// Callback to handle radio comboBox changed event.
        /// </summary>
        ///
        public void ChangedComboShutdown(object sender, EventArgs e)
        {
            myPresenter.RadioShutdown = comboBoxShutdown.SelectedIndex;
            EnableDisableDismisserButtons();
        }

        /// <summary>
        /// Handles a cancel button click event.
        /// </summary>
        /// @param sender
        /// @param e
        public override void ClickButtonCancel(object sender, EventArgs e)
        {
            myPresenter.ClickButtonCancel();
        }

        /// <summary>
        /// Handles an ok button click event.
        /// </summary>
        /// @param sender
        /// @param e
        public override void ClickButtonOk(object sender, EventArgs e)
        {
            myPresenter.ClickButtonOk();
        }

        /// <summary>
        /// Handles an apply button click event.
        /// </summary>
        /// @param sender
        /// @param e
        public override void ClickButtonApply(object sender, EventArgs e)
        {
            myPresenter.ClickButtonApply();
        }
    }
}
