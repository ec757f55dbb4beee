using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// Class SettingsPreferencesView.
    /// </summary>
    public sealed class SettingsPreferencesView : BlankPanel, ISettingsPreferencesView, ISettingsSubView
    {
        /// <summary>
        /// myPresenter
        /// </summary>
        private ISettingsPreferencesPresenter myPresenter;
        
        /// <summary>
        /// The settings view status strip
        /// </summary>		
        private StatusStrip settingsViewStatusStrip;

        /// <summary>
        /// Gets or sets the SettingsViewStatusStrip status strip.
        /// </summary>
        /// <value>
        /// The SettingsViewStatusStrip status strip.
        /// </value>
        public StatusStrip SettingsViewStatusStrip
        {
            get { return settingsViewStatusStrip; }
            set { settingsViewStatusStrip = value; }
        }

        /// <summary>
        /// View is initializing
        /// </summary>
        /// 
        private bool initializing;
        /// <summary>
        /// The tooltip
        /// </summary>
        /// 
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// created to know if this view being updated is active
        /// </summary>
        public bool Started;
        #region Constructor and Destructor
        
        /// <summary>
        /// Editor constructor
        /// </summary>
        public SettingsPreferencesView(ISettingsPreferencesPresenter presenter)
        {
            // Set before any control work so that comboBoxCurrentTheme_SelectedIndexChanged
            // ignores the SelectedIndex changes made by FillThemesComboBox. Without it, the saved
            // theme would reach the presenter as if the user had picked it.
            initializing = true;
            myPresenter = presenter;
            // Creates the controls and wires their CheckedChanged and KeyDown handlers, so every
            // step below depends on it running first.
            InitializeComponent();
            SetLocalizableResources();
            LoadTheme();
            SetToolTips();
            AddEventHandlers();
            // The row offsets in RemoveUIElements are relative to the designer positions. It must
            // run exactly once, after InitializeComponent; a second call would shift the rows
            // again.
            RemoveUIElements();
            FillThemesComboBox();
            // The theme row ends up hidden in every case, whatever RemoveUIElements decided,
            // though the list is still filled and its selection set.
            labelTheme.Visible = false;
            comboBoxTheme.Visible = false;
            // Cleared only after the last step so that later selection changes reach the
            // presenter.
            initializing = false;
        }

        /// <summary>
        /// Sets the localizable resources.
        /// </summary>
        private void SetLocalizableResources()
        {
            TextTitle.Text = SettingsViews.PreferencesView_Title;
            checkBoxIncomingCalls.Text = SettingsViews.PreferencesView_CheckBox_EnableIncomingCallNotification;
            checkBoxConfirmExit.Text = SettingsViews.PreferencesView_CheckBox_ConfirmExit;
            checkBoxHideToTray.Text = SettingsViews.PreferencesView_CheckBox_HideToTray;
            checkBoxConnect.Text = SettingsViews.PreferencesView_CheckBox_EstablishConnectionAtStartup;

            //// 7.2.1.1 PE Wireless Manager should start on reboot
            checkBoxAppAutoStart.Text = SettingsViews.PreferencesView_CheckBox_AutoStart;
            labelTheme.Text = SettingsViews.PreferencesView_Label_Theme;
        }

        /// <summary>
        /// Loads the theme.
        /// </summary>
        private void LoadTheme()
        {
            LoadThemeColors();
        }

        /// <summary>
        /// Loads the theme colors.
        /// </summary>
        private void LoadThemeColors()
        {
            LoadTheme(myPresenter.PresenterCore.Theme);
            myPresenter.PresenterCore.Theme.AddColorToComboBox(comboBoxTheme);
        }

        /// <summary>
        /// Sets the tool tips.
        /// </summary>
        private void SetToolTips()
        {
            ViewUtilities.SetToolTip(toolTip, checkBoxIncomingCalls, SettingsViews.PreferencesView_ToolTip_CheckBox_EnableIncomingCallNotification);
            ViewUtilities.SetToolTip(toolTip, checkBoxConfirmExit, SettingsViews.PreferencesView_ToolTip_CheckBox_ConfirmExit);
            ViewUtilities.SetToolTip(toolTip, checkBoxHideToTray, SettingsViews.PreferencesView_ToolTip_CheckBox_HideToTray);
            ViewUtilities.SetToolTip(toolTip, checkBoxConnect, SettingsViews.PreferencesView_ToolTip_CheckBox_EstablishConnectionAtStartup);

            //// 7.2.1.1 PE Wireless Manager should start on reboot
            ViewUtilities.SetToolTip(toolTip, checkBoxAppAutoStart, SettingsViews.PreferencesView_ToolTip_CheckBox_AutoStart);
        }

        /// <summary>
        /// Adds the event handlers.
        /// </summary>
        private void AddEventHandlers()
        {
            // InitializeComponent already gives OnKeyDownEvent to the check boxes and the panel.
            // The dismisser buttons are added here so F1 opens help from any of them too.
            ButtonApply.KeyDown += OnKeyDownEvent;
            ButtonCancel.KeyDown += OnKeyDownEvent;
            ButtonOk.KeyDown += OnKeyDownEvent;
            ButtonHelp.KeyDown += OnKeyDownEvent;
        }

        #endregion

        #region ISettingsCommonView methods

        /// <summary>
        /// Starts this instance.
        /// </summary>
        void ISettingsSubView.Start()
        {
            // Started is true from Start until Stop and marks this view as the active one.
            Started = true;
            Show();
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        void ISettingsSubView.Stop()
        {
            Started = false;
            Close();
        }

        /// <summary>
        /// Synchronizes this instance.
        /// </summary>
        void ISettingsSubView.Synchronize()
        {
            // Invoke runs DataUpdate on the thread that owns ButtonOk and blocks the caller until
            // it returns. That lets this be called from any thread, provided ButtonOk's window
            // handle already exists.
            ButtonOk.Invoke(new SetFunction(DataUpdate));
        }

        /// <summary>
        /// Update data in the UI
        /// </summary>
        private void DataUpdate()
        {
            // Assigning Checked raises CheckedChanged when the value differs, which runs the
            // matching Click handler and passes the value to the presenter.
            checkBoxConfirmExit.Checked = myPresenter.ConfirmExit;
            checkBoxHideToTray.Checked = myPresenter.HideToTray;
            checkBoxConnect.Checked = myPresenter.ConnectAtStartup;
            checkBoxIncomingCalls.Checked = myPresenter.IncomingCallNotify;

            //// 7.2.1.1 PE Wireless Manager should start on reboot
            checkBoxAppAutoStart.Checked = myPresenter.ApplicationAutoStart;
            // Done last, after the boxes are set, so Apply reflects the presenter's dirty state at
            // the end of the update.
            EnableDisableDismisserButtons();
        }

        #endregion

        /// <summary>
        /// Fills the themes combo box.
        /// </summary>
        private void FillThemesComboBox()
        {
            string savedUserTheme = string.Empty;
            List<string> themes = myPresenter.GetAvailableThemes();
            // Cleared first so that a repeated fill does not duplicate entries.
            comboBoxTheme.Items.Clear();
            for (int i = 0; i < themes.Count; i++)
            {
                comboBoxTheme.Items.Add(themes[i]);
            }
            savedUserTheme = myPresenter.PresenterCore.UserSettings.Theme;
            // An empty saved theme falls back to the name of the theme in use, while a null one
            // leaves nothing selected. Example: with a saved "" and a current theme "Blue", "Blue"
            // is selected if the list holds it.
            if (savedUserTheme != null && savedUserTheme.Length == 0)
            {
                savedUserTheme = myPresenter.PresenterCore.Theme.ThemeName;
            }
            if (savedUserTheme != null && savedUserTheme.Length > 0)
            {
                // IndexOf returns -1 when the name is not in the list, which also leaves nothing
                // selected. This assignment raises SelectedIndexChanged, which the initializing
                // flag suppresses.
                comboBoxTheme.SelectedIndex = comboBoxTheme.Items.IndexOf(savedUserTheme);
            }
            else
            {
                comboBoxTheme.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// enable disable dismisser buttons
        /// </summary>
        private void EnableDisableDismisserButtons()
        {
            if (myPresenter.PageIsDirty == true)
            {
                ButtonApply.Enabled = true;
            }
            else
            {
                ButtonApply.Enabled = false;
            }
        }

        /// <summary>
        /// Removes the UI elements based on settings.
        /// </summary>
        private void RemoveUIElements()
        {
            // Each hidden row lifts every row below it by 23 px, the spacing between rows in
            // InitializeComponent (38, 61, 84, 107, 130). Example: with incoming calls and connect
            // both hidden, auto start moves from 130 to 84, directly under hide to tray at 61.
            if (myPresenter.ShowIncomingCallNotificationPreference == false)
            {
                checkBoxIncomingCalls.Visible = false;
                checkBoxConfirmExit.Top -= 23;
                checkBoxHideToTray.Top -= 23;
                checkBoxConnect.Top -= 23;

                //// 7.2.1.1 PE Wireless Manager should start on reboot
                checkBoxAppAutoStart.Top -= 23;
            }

            // Only the auto start row lies below the connect row, so it alone moves; the theme
            // label and combo box keep their positions.
            if (myPresenter.SupportAutoConnect == false)
            {
                checkBoxConnect.Visible = false;

                ////7.2.1.1 PE Wireless Manager should start on reboot
                checkBoxAppAutoStart.Top -= 23;
            }

            if (!myPresenter.AllowUserThemeSelection) 
            {
                labelTheme.Visible = false;
                comboBoxTheme.Visible = false;
            }
        }

        /// <summary>
        /// Called when [click check box incoming calls notify].
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void ClickCheckBoxIncomingCallsNotify(object sender, EventArgs e)
        {
            // Wired to CheckedChanged, so this runs for programmatic changes of Checked as well as
            // user clicks. It always sends the box's current state.
            myPresenter.ClickCheckBoxIncomingCallNotify(checkBoxIncomingCalls.Checked);
        }

        /// <summary>
        /// Called when [click check box confirm exit].
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void ClickCheckBoxConfirmExit(object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxConfirmExit(checkBoxConfirmExit.Checked);
        }

        /// <summary>
        /// Called when [click check box hide to tray].
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void ClickCheckBoxHideToTray(object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxHideToTray(checkBoxHideToTray.Checked);
        }

        /// <summary>
        /// Called when [click check box application auto start].
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void ClickCheckBoxAppAutoStart(object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxAutoStart(checkBoxAppAutoStart.Checked);
        }

        /// <summary>
        /// Called when [click check box connect at startup].
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void ClickCheckBoxConnectAtStartup(object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxConnectAtStartup(checkBoxConnect.Checked);
        }

        /// <summary>
        /// Cancel button is clicked, reset data in the view
        /// </summary> 
        /// <param name="sender">An object sending the click event</param>
        /// <param name="e">The event data.</param>
        public override void ClickButtonCancel(object sender, EventArgs e)
        {
            myPresenter.ClickButtonCancel();
        }

        /// <summary>
        /// Ok button is clicked
        /// </summary> 
        /// <param name="sender">An object sending the click event</param>
        /// <param name="e">The event data.</param>
        public override void ClickButtonOk(object sender, EventArgs e)
        {
            myPresenter.ClickButtonOk();
        }

        /// <summary>
        /// Apply button is clicked
        /// </summary> 
        /// <param name="sender">An object sending the click event</param>
        /// <param name="e">The event data.</param>
        public override void ClickButtonApply(object sender, EventArgs e)
        {
            myPresenter.ClickButtonApply();
        }

        /// <summary>
        /// Help button is clicked
        /// </summary> 
        /// <param name="sender">An object sending the click event</param>
        /// <param name="e">The event data.</param>
        public override void ClickButtonHelp(object sender, EventArgs e)
        {
            // The F1 handler opens the same help topic, so keep the two names in step.
            myPresenter.ClickButtonHelp(this, "change_program_Settings.htm");
        }

        ///<summary>
        /// Helper method for keydown event to check if F1 is pressed for help.
        ///</summary>
        ///<param name="sender">An object sending the click event</param>
        ///<param name="e">The key event data.</param>
        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                myPresenter.ClickButtonHelp(this, "change_program_Settings.htm");
            }
        }

        /// <summary>
        /// Comboboxes the current theme_ selected index changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void comboBoxCurrentTheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!initializing)
            {
                // SelectedIndex is -1 only while FillThemesComboBox runs, which the initializing
                // flag covers. DropDownList style keeps the user from clearing the selection, so
                // the index is valid here.
                string themeName = comboBoxTheme.Items[comboBoxTheme.SelectedIndex] as string;
                myPresenter.CurrentThemeSelectedIndexChanged(themeName);
            }
        }

        #region Accessors

        /// <summary>
        /// Gets the check box hide to tray.
        /// </summary>
        /// <value>The check box hide to tray.</value>
        public CheckBox CheckBoxHideToTray
        {
            get { return checkBoxHideToTray; }
        }

        /// <summary>
        /// Gets the check box confirm exit.
        /// </summary>
        /// <value>The check box confirm exit.</value>
        public CheckBox CheckBoxConfirmExit
        {
            get { return checkBoxConfirmExit; }
        }

        /// <summary>
        /// Gets the check box incoming call notify.
        /// </summary>
        /// <value>The check box incoming call notify.</value>
        public CheckBox CheckBoxIncomingCallNotify
        {
            get { return checkBoxIncomingCalls; }
        }

        /// <summary>
        /// Gets the check box Connect at Startup
        /// </summary>
        /// <value>The check box connect at startup.</value>
        public CheckBox CheckBoxConnectAtStartup
        {
            get { return checkBoxConnect; }
        }

        #endregion

        #region ISettingsPreferencesView Members
        /// <summary>
        /// Gets called by the presenter to simulate a hide to tray change
        /// </summary>
        /// <value>The check box hide to tray.</value>
        public void ClickCheckBoxHideToTray()
        {
            // Flips the box as a user click would, then runs the handler through Invoke on the
            // check box's thread. Invoke passes the control and EventArgs.Empty, which the handler
            // ignores.
            checkBoxHideToTray.Checked = !checkBoxHideToTray.Checked;
            checkBoxHideToTray.Invoke(new EventHandler(ClickCheckBoxHideToTray));
        }

        /// <summary>
        /// Gets called by the presenter to simulate a incoming notification change
        /// </summary>
        /// <value>The check box incoming call notify.</value>
        public void ClickCheckBoxIncomingCallNotify()
        {
            checkBoxIncomingCalls.Checked = !checkBoxIncomingCalls.Checked;
            checkBoxIncomingCalls.Invoke(new EventHandler(ClickCheckBoxIncomingCallsNotify));
        }
        
        /// <summary>
        /// Gets called by the presenter to simulate a confirm exit change
        /// </summary>
        /// <value>The check box confirm exit.</value>
        public void ClickCheckBoxConfirmExit()
        {
            checkBoxConfirmExit.Checked = !checkBoxConfirmExit.Checked;
            checkBoxConfirmExit.Invoke(new EventHandler(ClickCheckBoxConfirmExit));
        }

        /// <summary>
        /// Gets called by the presenter to simulate a Connect at Startup change
        /// </summary>
        /// <value>The check box Connect at Startup.</value>
        public void ClickCheckBoxConnectAtStartup()
        {
            checkBoxConnect.Checked = !checkBoxConnect.Checked;
            checkBoxConnect.Invoke(new EventHandler(ClickCheckBoxConnectAtStartup));
        }
        #endregion

        #region CodeAnalysis Support
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is null unless designer code creates it, so this check keeps Dispose
                // from throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Visual Studio generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// The incoming calls check box
        /// </summary>
        private CheckBox checkBoxIncomingCalls;

        /// <summary>
        /// The confirm exit check box
        /// </summary>
        private CheckBox checkBoxConfirmExit;

        /// <summary>
        /// The hide to tray check box
        /// </summary>
        private CheckBox checkBoxHideToTray;

        /// <summary>
        /// The connect at startup check box
        /// </summary>
        private CheckBox checkBoxConnect;

        /// <summary>
        /// checkbox for auto start application on reboot
        /// </summary>
        //// 7.2.1.1 PE Wireless Manager should start on reboot
        private CheckBox checkBoxAppAutoStart;

        /// <summary>
        /// Color Combo Box Label
        /// </summary>
        private Label labelTheme;

        /// <summary>
        /// Color ComboBox
        /// </summary>
        private ComboBox comboBoxTheme;

        /// <summary>
        /// *INDEED* Visual Stuff!**********************************
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxIncomingCalls = new System.Windows.Forms.CheckBox();
            this.checkBoxConfirmExit = new System.Windows.Forms.CheckBox();
            this.checkBoxHideToTray = new System.Windows.Forms.CheckBox();
            this.checkBoxConnect = new System.Windows.Forms.CheckBox();
            this.checkBoxAppAutoStart = new System.Windows.Forms.CheckBox();
            this.labelTheme = new System.Windows.Forms.Label();
            this.comboBoxTheme = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();

            // 
            // checkBoxIncomingCalls
            // 
            this.checkBoxIncomingCalls.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxIncomingCalls.Location = new System.Drawing.Point(12, 38);
            this.checkBoxIncomingCalls.Name = "checkBoxIncomingCalls";
            this.checkBoxIncomingCalls.Size = new System.Drawing.Size(476, 17);
            this.checkBoxIncomingCalls.TabIndex = 5;
            this.checkBoxIncomingCalls.Text = "Enable incoming call notification";
            this.checkBoxIncomingCalls.UseVisualStyleBackColor = false;
            this.checkBoxIncomingCalls.CheckedChanged += new System.EventHandler(this.ClickCheckBoxIncomingCallsNotify);
            this.checkBoxIncomingCalls.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            
            // 
            // checkBoxConfirmExit
            // 
            this.checkBoxConfirmExit.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxConfirmExit.Location = new System.Drawing.Point(12, 61);
            this.checkBoxConfirmExit.Name = "checkBoxConfirmExit";
            this.checkBoxConfirmExit.Size = new System.Drawing.Size(476, 17);
            this.checkBoxConfirmExit.TabIndex = 6;
            this.checkBoxConfirmExit.Text = "Confirm whether application should exit";
            this.checkBoxConfirmExit.UseVisualStyleBackColor = false;
            this.checkBoxConfirmExit.CheckedChanged += new System.EventHandler(this.ClickCheckBoxConfirmExit);
            this.checkBoxConfirmExit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);

            // 
            // checkBoxHideToTray
            // 
            this.checkBoxHideToTray.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxHideToTray.Location = new System.Drawing.Point(12, 84);
            this.checkBoxHideToTray.Name = "checkBoxHideToTray";
            this.checkBoxHideToTray.Size = new System.Drawing.Size(476, 17);
            this.checkBoxHideToTray.TabIndex = 7;
            this.checkBoxHideToTray.Text = "Hide to tray when minimized";
            this.checkBoxHideToTray.UseVisualStyleBackColor = false;
            this.checkBoxHideToTray.CheckedChanged += new System.EventHandler(this.ClickCheckBoxHideToTray);
            this.checkBoxHideToTray.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            
            // 
            // checkBoxConnect
            // 
            this.checkBoxConnect.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxConnect.Location = new System.Drawing.Point(12, 107);
            this.checkBoxConnect.Name = "checkBoxConnect";
            this.checkBoxConnect.Size = new System.Drawing.Size(476, 17);
            this.checkBoxConnect.TabIndex = 11;
            this.checkBoxConnect.Text = "Establish connection at startup";
            this.checkBoxConnect.UseVisualStyleBackColor = false;
            this.checkBoxConnect.CheckedChanged += new System.EventHandler(this.ClickCheckBoxConnectAtStartup);
            this.checkBoxConnect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            
            // 
            // checkBoxAppAutoStart
            // 
            this.checkBoxAppAutoStart.BackColor = System.Drawing.Color.Transparent;         //// 7.2.1.1 PE Wireless Manager should start on reboot
            this.checkBoxAppAutoStart.Location = new System.Drawing.Point(12, 130);
            this.checkBoxAppAutoStart.Name = "checkBoxAppAutoStart";                        //// 7.2.1.1 PE Wireless Manager should start on reboot
            this.checkBoxAppAutoStart.Size = new System.Drawing.Size(476, 17);
            this.checkBoxAppAutoStart.TabIndex = 12;
            this.checkBoxAppAutoStart.Text = "Start Wireless Manager when Windows starts up";
            this.checkBoxAppAutoStart.UseVisualStyleBackColor = false;
            this.checkBoxAppAutoStart.CheckedChanged += new System.EventHandler(this.ClickCheckBoxAppAutoStart);
            this.checkBoxAppAutoStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);

            // 
            // labelTheme
            // 
            this.labelTheme.AutoSize = true;
            this.labelTheme.BackColor = System.Drawing.Color.Transparent;
            this.labelTheme.Location = new System.Drawing.Point(9, 168);
            this.labelTheme.Name = "labelTheme";
            this.labelTheme.Size = new System.Drawing.Size(296, 13);
            this.labelTheme.TabIndex = 13;
            this.labelTheme.Text = "Theme (Restart Wireless Manager for changes to take effect)";
            
            // 
            // comboBoxTheme
            // 
            this.comboBoxTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTheme.FormattingEnabled = true;
            this.comboBoxTheme.Location = new System.Drawing.Point(12, 184);
            this.comboBoxTheme.Name = "comboBoxTheme";
            this.comboBoxTheme.Size = new System.Drawing.Size(157, 21);
            this.comboBoxTheme.TabIndex = 14;
            this.comboBoxTheme.SelectedIndexChanged += new System.EventHandler(this.comboBoxCurrentTheme_SelectedIndexChanged);
            // 
            // SettingsPreferencesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.comboBoxTheme);
            this.Controls.Add(this.labelTheme);
            this.Controls.Add(this.checkBoxAppAutoStart);
            this.Controls.Add(this.checkBoxConnect);
            this.Controls.Add(this.checkBoxHideToTray);
            this.Controls.Add(this.checkBoxConfirmExit);
            this.Controls.Add(this.checkBoxIncomingCalls);
            this.Name = "SettingsPreferencesView";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.Controls.SetChildIndex(this.checkBoxIncomingCalls, 0);
            this.Controls.SetChildIndex(this.checkBoxConfirmExit, 0);
            this.Controls.SetChildIndex(this.checkBoxHideToTray, 0);
            this.Controls.SetChildIndex(this.checkBoxConnect, 0);
            this.Controls.SetChildIndex(this.checkBoxAppAutoStart, 0);
            this.Controls.SetChildIndex(this.labelTheme, 0);
            this.Controls.SetChildIndex(this.comboBoxTheme, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


    }
}
