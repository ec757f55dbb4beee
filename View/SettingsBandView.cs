/*
 * Builds a frequency band settings page on the shared base panel and lets a settings host drive it
 * through the sub-view interface. The constructor creates the label and combo box, swaps in
 * localized texts, applies the presenter's theme and attaches a tooltip, in that order. Start
 * shows the page and Stop closes it. Synchronize can be called from another thread: it moves to
 * the UI thread, where the Apply button is enabled or disabled from the presenter's dirty flag.
 */
using System.Drawing;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// Frequency band page. Apply is enabled only while the presenter reports pending changes.
    /// </summary>
    public sealed class SettingsBandView : BlankPanel, ISettingsBandView
    {
        /// <summary>
        /// Nothing in this class assigns this container, so Dispose only releases it if one is
        /// added later.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label labelSelectFrequencyBands;
        private ComboBox comboBoxSelectFrequencyBands;
        private StatusStrip settingsViewStatusStrip;

        /// <summary>
        /// One ToolTip instance serves the whole page; SetToolTips registers the combo box text on
        /// it.
        /// </summary>
        private ToolTip toolTip = new ToolTip();
        private ISettingsBandPresenter myPresenter;

        public SettingsBandView(ISettingsBandPresenter presenter)
        {
            // Must be set before LoadTheme, which reads the presenter's theme.
            this.myPresenter = presenter;

            // SetLocalizableResources has to run after this call, because it overwrites the
            // designer label text and replaces the designer combo items.
            InitializeComponent();
            SetLocalizableResources();
            LoadTheme();
            SetToolTips();
        }

        /// <summary>
        /// Plain pass-through to a field that InitializeComponent does not create; whoever uses the
        /// page supplies the strip.
        /// </summary>
        public StatusStrip SettingsViewStatusStrip
        {
            get { return settingsViewStatusStrip; }
            set { settingsViewStatusStrip = value; }
        }

        /// <summary>
        /// Standard dispose pattern: the container is released only when disposing is true, and the
        /// base panel is always disposed afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SetChildIndex(…, 0) moves each new control to the front of the z-order, so it draws
        /// above the base panel's own controls; the last one moved (the label) ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSelectFrequencyBands = new Label();
            this.comboBoxSelectFrequencyBands = new ComboBox();
            this.SuspendLayout();
            // 
            // labelSelectFrequencyBands
            // 
            this.labelSelectFrequencyBands.AutoSize = true;
            this.labelSelectFrequencyBands.BackColor = Color.Transparent;
            this.labelSelectFrequencyBands.Location = new Point(12, 38);
            this.labelSelectFrequencyBands.Name = "labelSelectFrequencyBands";
            this.labelSelectFrequencyBands.Size = new Size(126, 13);
            this.labelSelectFrequencyBands.TabIndex = 5;
            this.labelSelectFrequencyBands.Text = "Select Frequency Bands:";
            // 
            // comboBoxSelectFrequencyBands
            // 
            this.comboBoxSelectFrequencyBands.FormattingEnabled = true;
            this.comboBoxSelectFrequencyBands.Items.AddRange(new object[] {
                "850 MHz",
                "900 MHz",
                "1800 MHz",
                "1900 MHz",
                "850/1900 MHz",
                "900/1800 MHz"});
            this.comboBoxSelectFrequencyBands.Location = new Point(12, 54);
            this.comboBoxSelectFrequencyBands.Name = "comboBoxSelectFrequencyBands";
            this.comboBoxSelectFrequencyBands.Size = new Size(203, 21);
            this.comboBoxSelectFrequencyBands.TabIndex = 6;
            // 
            // SettingsBandView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(500, 400);
            this.Controls.Add(this.labelSelectFrequencyBands);
            this.Controls.Add(this.comboBoxSelectFrequencyBands);
            this.Name = "SettingsBandView";
            this.Controls.SetChildIndex(this.comboBoxSelectFrequencyBands, 0);
            this.Controls.SetChildIndex(this.labelSelectFrequencyBands, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SetLocalizableResources()
        {
            // TextTitle belongs to the base panel, which shares the title area across settings
            // pages.
            TextTitle.Text = Resources.SettingsViews.BandView_Title;
            labelSelectFrequencyBands.Text = Resources.SettingsViews.BandView_Label_SelectFrequencyBands;

            // Replaces the designer items with localized ones in the same order, so index
            // positions stay unchanged.
            comboBoxSelectFrequencyBands.Items.Clear();
            comboBoxSelectFrequencyBands.Items.Add(Resources.SettingsViews.BandView_DropDownItems_SelectBands_850MHz);
            comboBoxSelectFrequencyBands.Items.Add(Resources.SettingsViews.BandView_DropDownItems_SelectBands_900MHz);
            comboBoxSelectFrequencyBands.Items.Add(Resources.SettingsViews.BandView_DropDownItems_SelectBands_1800MHz);
            comboBoxSelectFrequencyBands.Items.Add(Resources.SettingsViews.BandView_DropDownItems_SelectBands_1900MHz);
            comboBoxSelectFrequencyBands.Items.Add(Resources.SettingsViews.BandView_DropDownItems_SelectBands_850_1900MHz);
            comboBoxSelectFrequencyBands.Items.Add(Resources.SettingsViews.BandView_DropDownItems_SelectBands_900_1800MHZ);

        }

        private void LoadTheme()
        {
            LoadThemeColors();
        }

        private void LoadThemeColors()
        {
            // Applies the theme to the panel; the combo box is coloured separately.
            LoadTheme(myPresenter.PresenterCore.Theme);
            myPresenter.PresenterCore.Theme.AddColorToComboBox(comboBoxSelectFrequencyBands);
        }

        private void SetToolTips()
        {
            ViewUtilities.SetToolTip(toolTip, comboBoxSelectFrequencyBands, Resources.SettingsViews.BandView_ToolTip_ComboBox_SelectFrequencyBand);
        }

        #region ISettingsSubView Members

        void ISettingsSubView.Start()
        {
            this.Show();
        }

        void ISettingsSubView.Stop()
        {
            this.Close();
        }

        void ISettingsSubView.Synchronize()
        {
            // Invoke runs DataUpdate on the thread that owns ButtonOk and blocks until it
            // finishes, so a caller on another thread can refresh the page.
            ButtonOk.Invoke(new SetFunction(DataUpdate));
        }

        private void DataUpdate()
        {
            // Only the Apply state is refreshed; the band selection is left as the user set it.
            EnableDisableDismisserButtons();
        }

        /// <summary>
        /// Apply mirrors the presenter's flag: when PageIsDirty is true Apply is enabled, and when
        /// it is false Apply is disabled.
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
    }
}
