/*
 * Shows one settings page where the user picks a radio access technology from a drop-down, and
 * passes every user action to its presenter. The presenter fills the list through
 * AddStringToRATComboBox and ClearRATComboBox. Synchronize makes the page select the stored
 * preference and decide which controls are enabled. These entry points and
 * EnableDisableRATSelectionComboBox do their work through ButtonOk.Invoke, so the controls are
 * touched on the thread that owns them. A new choice goes back to the presenter as the item text,
 * and OK, Cancel, Apply, Help and F1 are forwarded too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// Radio access technology page: 3G preferred, 3G only or 2G only.
    /// </summary>
    public sealed class SettingsRatView : BlankPanel, ISettingsRatView
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelSelectAccessTechnologies;
        private ComboBox comboBoxSelectAccessTechnologies;
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// The presenter of the page.
        /// </summary>
        private ISettingsRatPresenter myPresenter;

        /// <summary>
        /// The status strip of the settings window, assigned when the page is placed there.
        /// </summary>
        private StatusStrip settingsViewStatusStrip;

        /// <summary>
        /// Constructs the page of the given presenter.
        /// </summary>
        public SettingsRatView(ISettingsRatPresenter presenter)
        {
            // The presenter must be set before LoadTheme, which reads its theme.
            myPresenter = presenter;
            InitializeComponent();
            SetLocalizableResources();
            SetToolTips();
            LoadTheme();
            // F1 opens help whichever inherited button has focus.
            ButtonOk.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonCancel.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonApply.KeyDown += new KeyEventHandler(OnKeyDownEvent);
            ButtonHelp.KeyDown += new KeyEventHandler(OnKeyDownEvent);
        }

        /// <summary>
        /// SettingsView.SetSubView sets this to its own strip when it hosts the page.
        /// </summary>
        public StatusStrip SettingsViewStatusStrip
        {
            get { return settingsViewStatusStrip; }
            set { settingsViewStatusStrip = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelSelectAccessTechnologies = new System.Windows.Forms.Label();
            this.comboBoxSelectAccessTechnologies = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelSelectAccessTechnologies
            // 
            this.labelSelectAccessTechnologies.AutoSize = true;
            this.labelSelectAccessTechnologies.BackColor = System.Drawing.Color.Transparent;
            this.labelSelectAccessTechnologies.Location = new System.Drawing.Point(12, 38);
            this.labelSelectAccessTechnologies.Name = "labelSelectAccessTechnologies";
            this.labelSelectAccessTechnologies.Size = new System.Drawing.Size(143, 13);
            this.labelSelectAccessTechnologies.TabIndex = 5;
            this.labelSelectAccessTechnologies.Text = "Select access technologies:";
            // 
            // comboBoxSelectAccessTechnologies
            // 
            this.comboBoxSelectAccessTechnologies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectAccessTechnologies.FormattingEnabled = true;
            this.comboBoxSelectAccessTechnologies.Location = new System.Drawing.Point(12, 54);
            this.comboBoxSelectAccessTechnologies.Name = "comboBoxSelectAccessTechnologies";
            this.comboBoxSelectAccessTechnologies.Size = new System.Drawing.Size(237, 21);
            this.comboBoxSelectAccessTechnologies.TabIndex = 6;
            this.comboBoxSelectAccessTechnologies.SelectedIndexChanged += new System.EventHandler(this.ChangedComboRat);
            this.comboBoxSelectAccessTechnologies.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // SettingsRatView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.labelSelectAccessTechnologies);
            this.Controls.Add(this.comboBoxSelectAccessTechnologies);
            this.Name = "SettingsRatView";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.Controls.SetChildIndex(this.comboBoxSelectAccessTechnologies, 0);
            this.Controls.SetChildIndex(this.labelSelectAccessTechnologies, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SetLocalizableResources()
        {
            TextTitle.Text = SettingsViews.RatView_Title;
            labelSelectAccessTechnologies.Text = SettingsViews.RatView_Label_SelectAccessTechnologies;
        }

        private void SetToolTips()
        {
            ViewUtilities.SetToolTip(toolTip, comboBoxSelectAccessTechnologies, SettingsViews.RatView_ToolTip_ComboBox_SelectAccessTechnologies);
        }

        private void LoadTheme()
        {
            // The shared theme is applied first, then the combo box gets its colours.
            LoadTheme(myPresenter.PresenterCore.Theme);
            myPresenter.PresenterCore.Theme.AddColorToComboBox(comboBoxSelectAccessTechnologies);
        }

        void ISettingsSubView.Start()
        {
            Show();
        }

        void ISettingsSubView.Stop()
        {
            Close();
        }

        void ISettingsSubView.Synchronize()
        {
            // Control.Invoke runs DataUpdate synchronously on the UI thread, so the presenter may
            // call this from another thread.
            ButtonOk.Invoke(new SetFunction(DataUpdate));
        }

        /// <summary>
        /// Selects the stored technology. The choice is open only with the radio on, the SIM
        /// unlocked and no connection; Apply only with a change pending.
        /// </summary>
        private void DataUpdate()
        {
            string selected;
            // Any preference other than these two constants, for example an unknown value, selects
            // the preferred entry.
            if (myPresenter.RatPreference == Card.CardInterface.CFUN_UMTS_ONLY)
            {
                selected = MiscStrings.RatType_UtmsHsdpaOnly;
            }
            else if (myPresenter.RatPreference == Card.CardInterface.CFUN_GPRS_2G_ONLY)
            {
                selected = MiscStrings.RatType_GprsEdgeOnly;
            }
            else
            {
                selected = MiscStrings.RatType_UmtsHsdpaPreferred;
            }
            // A different selection raises SelectedIndexChanged, so ChangedComboRat reports it to
            // the presenter.
            comboBoxSelectAccessTechnologies.SelectedItem = selected;
            // The choice is enabled only if all three hold: with the radio on and the SIM
            // available but connected, it is disabled.
            comboBoxSelectAccessTechnologies.Enabled = myPresenter.IsRadioOn && myPresenter.IsSimAvailable && !myPresenter.IsConnected;
            ButtonApply.Enabled = myPresenter.PageIsDirty;
        }

        public void AddStringToRATComboBox(string itemToAdd)
        {
            // The item goes in the array of delegate arguments and is added on the UI thread.
            ButtonOk.Invoke(new SetStringFunction(AddItem), new object[] { itemToAdd });
        }

        private void AddItem(string itemToAdd)
        {
            comboBoxSelectAccessTechnologies.Items.Add(itemToAdd);
        }

        public void ClearRATComboBox()
        {
            // The delegate wraps Items.Clear directly, so clearing also runs on the UI thread.
            ButtonOk.Invoke(new SetFunction(comboBoxSelectAccessTechnologies.Items.Clear));
        }

        /// <summary>
        /// Locks the choice while a connection is up; connection events call this.
        /// </summary>
        public void EnableDisableRATSelectionComboBox(bool enable)
        {
            ButtonOk.Invoke(new SetBooleanFunction(EnableCombo), new object[] { enable });
        }

        private void EnableCombo(bool enable)
        {
            comboBoxSelectAccessTechnologies.Enabled = enable;
        }

        /// <summary>
        /// Shows a message in the status strip of the settings window, or in a message box.
        /// </summary>
        public void DisplayStatusMessage(string statusMessage, MessageDisplay.Severity severity, bool showInStatusStrip)
        {
            // Without a strip, or when the caller asks for no strip, the message falls back to the
            // overload without a label.
            if (showInStatusStrip && SettingsViewStatusStrip != null)
            {
                // In SettingsView, Items[0] is the message label; the as cast gives null if it is
                // not a ToolStripStatusLabel.
                MessageDisplay.ShowStatusMessage(statusMessage, severity, SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
            }
            else
            {
                MessageDisplay.ShowStatusMessage(statusMessage, severity);
            }
        }

        private void ChangedComboRat(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is chosen, for example after the list is cleared,
            // so nothing is reported then.
            if (comboBoxSelectAccessTechnologies.SelectedItem != null)
            {
                // The presenter gets the localized display text, not a preference code.
                myPresenter.RATSelctionChanged(comboBoxSelectAccessTechnologies.SelectedItem.ToString());
            }
        }

        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                myPresenter.ClickButtonHelp(this, "radio_Settings.htm");
            }
        }

        public override void ClickButtonHelp(object sender, EventArgs e)
        {
            myPresenter.ClickButtonHelp(this, "radio_Settings.htm");
        }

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
    }
}
