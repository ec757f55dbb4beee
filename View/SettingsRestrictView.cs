/*
 * A settings page lets the user restrict outgoing data calls (four choices) and incoming data
 * calls (three choices), with localized labels, tooltips and the presenter's theme. Each group box
 * holds its own radio buttons, so one outgoing and one incoming option can be selected at the same
 * time. Through ISettingsSubView, Start shows the page and Stop closes it. Synchronize marshals
 * onto the thread that owns ButtonOk and enables ButtonApply only while the presenter reports the
 * page as dirty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    public sealed class SettingsRestrictView : BlankPanel, ISettingsRestrictView, ISettingsSubView
    {
        private IContainer components;

        private GroupBox groupBoxOut;
        private RadioButton radioButtonOutSomeInternational;
        private RadioButton radioButtonOutInternational;
        private RadioButton radioButtonOutAll;
        private GroupBox groupBoxIn;
        private RadioButton radioButtonOutNone;
        private RadioButton radioButtonInAbroad;
        private RadioButton radioButtonInAll;
        private RadioButton radioButtonInNone;

        /// <summary>
        /// The presenter supplies the theme and the dirty flag that controls the Apply button.
        /// </summary>
        private ISettingsRestrictPresenter myPresenter;
        private StatusStrip settingsViewStatusStrip;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Designer generated code.

        /// <summary>
        /// Both SetChildIndex calls move a group box to the front of the z-order; the last call
        /// leaves groupBoxOut at index 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxOut = new System.Windows.Forms.GroupBox();
            this.radioButtonOutNone = new System.Windows.Forms.RadioButton();
            this.radioButtonOutSomeInternational = new System.Windows.Forms.RadioButton();
            this.radioButtonOutInternational = new System.Windows.Forms.RadioButton();
            this.radioButtonOutAll = new System.Windows.Forms.RadioButton();
            this.groupBoxIn = new System.Windows.Forms.GroupBox();
            this.radioButtonInAbroad = new System.Windows.Forms.RadioButton();
            this.radioButtonInAll = new System.Windows.Forms.RadioButton();
            this.radioButtonInNone = new System.Windows.Forms.RadioButton();
            this.groupBoxOut.SuspendLayout();
            this.groupBoxIn.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBoxOut
            //
            this.groupBoxOut.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxOut.Controls.Add(this.radioButtonOutNone);
            this.groupBoxOut.Controls.Add(this.radioButtonOutSomeInternational);
            this.groupBoxOut.Controls.Add(this.radioButtonOutInternational);
            this.groupBoxOut.Controls.Add(this.radioButtonOutAll);
            this.groupBoxOut.Location = new System.Drawing.Point(12, 38);
            this.groupBoxOut.Name = "groupBoxOut";
            this.groupBoxOut.Size = new System.Drawing.Size(476, 121);
            this.groupBoxOut.TabIndex = 6;
            this.groupBoxOut.TabStop = false;
            this.groupBoxOut.Text = "Restrict outgoing data calls";
            //
            // radioButtonOutNone
            //
            this.radioButtonOutNone.AutoSize = true;
            this.radioButtonOutNone.Location = new System.Drawing.Point(17, 25);
            this.radioButtonOutNone.Name = "radioButtonOutNone";
            this.radioButtonOutNone.Size = new System.Drawing.Size(51, 17);
            this.radioButtonOutNone.TabIndex = 3;
            this.radioButtonOutNone.TabStop = true;
            this.radioButtonOutNone.Text = "None";
            this.radioButtonOutNone.UseVisualStyleBackColor = true;
            this.radioButtonOutNone.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            //
            // radioButtonOutSomeInternational
            //
            this.radioButtonOutSomeInternational.AutoSize = true;
            this.radioButtonOutSomeInternational.Location = new System.Drawing.Point(17, 94);
            this.radioButtonOutSomeInternational.Name = "radioButtonOutSomeInternational";
            this.radioButtonOutSomeInternational.Size = new System.Drawing.Size(225, 17);
            this.radioButtonOutSomeInternational.TabIndex = 2;
            this.radioButtonOutSomeInternational.TabStop = true;
            this.radioButtonOutSomeInternational.Text = "International calls except my home country";
            this.radioButtonOutSomeInternational.UseVisualStyleBackColor = true;
            //
            // radioButtonOutInternational
            //
            this.radioButtonOutInternational.AutoSize = true;
            this.radioButtonOutInternational.Location = new System.Drawing.Point(17, 71);
            this.radioButtonOutInternational.Name = "radioButtonOutInternational";
            this.radioButtonOutInternational.Size = new System.Drawing.Size(107, 17);
            this.radioButtonOutInternational.TabIndex = 1;
            this.radioButtonOutInternational.TabStop = true;
            this.radioButtonOutInternational.Text = "International calls";
            this.radioButtonOutInternational.UseVisualStyleBackColor = true;
            //
            // radioButtonOutAll
            //
            this.radioButtonOutAll.AutoSize = true;
            this.radioButtonOutAll.Location = new System.Drawing.Point(17, 48);
            this.radioButtonOutAll.Name = "radioButtonOutAll";
            this.radioButtonOutAll.Size = new System.Drawing.Size(36, 17);
            this.radioButtonOutAll.TabIndex = 0;
            this.radioButtonOutAll.TabStop = true;
            this.radioButtonOutAll.Text = "All";
            this.radioButtonOutAll.UseVisualStyleBackColor = true;
            //
            // groupBoxIn
            //
            this.groupBoxIn.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxIn.Controls.Add(this.radioButtonInAbroad);
            this.groupBoxIn.Controls.Add(this.radioButtonInAll);
            this.groupBoxIn.Controls.Add(this.radioButtonInNone);
            this.groupBoxIn.Location = new System.Drawing.Point(12, 165);
            this.groupBoxIn.Name = "groupBoxIn";
            this.groupBoxIn.Size = new System.Drawing.Size(476, 93);
            this.groupBoxIn.TabIndex = 7;
            this.groupBoxIn.TabStop = false;
            this.groupBoxIn.Text = "Restrict incoming data calls";
            //
            // radioButtonInAbroad
            //
            this.radioButtonInAbroad.AutoSize = true;
            this.radioButtonInAbroad.Location = new System.Drawing.Point(17, 66);
            this.radioButtonInAbroad.Name = "radioButtonInAbroad";
            this.radioButtonInAbroad.Size = new System.Drawing.Size(113, 17);
            this.radioButtonInAbroad.TabIndex = 2;
            this.radioButtonInAbroad.TabStop = true;
            this.radioButtonInAbroad.Text = "When I am abroad";
            this.radioButtonInAbroad.UseVisualStyleBackColor = true;
            //
            // radioButtonInAll
            //
            this.radioButtonInAll.AutoSize = true;
            this.radioButtonInAll.Location = new System.Drawing.Point(17, 43);
            this.radioButtonInAll.Name = "radioButtonInAll";
            this.radioButtonInAll.Size = new System.Drawing.Size(36, 17);
            this.radioButtonInAll.TabIndex = 1;
            this.radioButtonInAll.TabStop = true;
            this.radioButtonInAll.Text = "All";
            this.radioButtonInAll.UseVisualStyleBackColor = true;
            //
            // radioButtonInNone
            //
            this.radioButtonInNone.AutoSize = true;
            this.radioButtonInNone.Location = new System.Drawing.Point(17, 20);
            this.radioButtonInNone.Name = "radioButtonInNone";
            this.radioButtonInNone.Size = new System.Drawing.Size(51, 17);
            this.radioButtonInNone.TabIndex = 0;
            this.radioButtonInNone.TabStop = true;
            this.radioButtonInNone.Text = "None";
            this.radioButtonInNone.UseVisualStyleBackColor = true;
            //
            // SettingsRestrictView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.groupBoxOut);
            this.Controls.Add(this.groupBoxIn);
            this.Name = "SettingsRestrictView";
            this.Controls.SetChildIndex(this.groupBoxIn, 0);
            this.Controls.SetChildIndex(this.groupBoxOut, 0);
            this.groupBoxOut.ResumeLayout(false);
            this.groupBoxOut.PerformLayout();
            this.groupBoxIn.ResumeLayout(false);
            this.groupBoxIn.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// The property only stores whatever the caller assigns; nothing in this class creates a
        /// status strip.
        /// </summary>
        public System.Windows.Forms.StatusStrip SettingsViewStatusStrip
        {
          get { return settingsViewStatusStrip; }
          set { settingsViewStatusStrip = value; }
        }

        private readonly ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Constructor
        /// </summary>
        public SettingsRestrictView(ISettingsRestrictPresenter presenter)
        {
            // The presenter is stored before InitializeComponent and LoadTheme, because
            // LoadThemeColors reads the theme through it.
            myPresenter = presenter;

            InitializeComponent();

            // Set the localizable resources
            SetLocalizableResources();

            // Load the theme
            LoadTheme();

            // Set the tooltips.
            SetToolTips();
        }

        private void SetLocalizableResources()
        {
            this.TextTitle.Text = Resources.SettingsViews.RestrictView_Title;
            this.groupBoxOut.Text = Resources.SettingsViews.RestrictView_GroupBox_RestrictOutgoingDataCalls;
            this.groupBoxIn.Text = Resources.SettingsViews.RestrictView_GroupBox_RestrictIncomingDataCalls;

            // The None and All labels share the same resource strings in the outgoing and incoming
            // groups.
            this.radioButtonOutNone.Text = Resources.SettingsViews.RestrictView_RadioButton_None;
            this.radioButtonOutAll.Text = Resources.SettingsViews.RestrictView_RadioButton_All;
            this.radioButtonOutInternational.Text = Resources.SettingsViews.RestrictView_RadioButton_InternationalCalls;
            this.radioButtonOutSomeInternational.Text = Resources.SettingsViews.RestrictView_RadioButton_InternationalCallsExceptHomeCountry;
            this.radioButtonInNone.Text = Resources.SettingsViews.RestrictView_RadioButton_None;
            this.radioButtonInAll.Text = Resources.SettingsViews.RestrictView_RadioButton_All;
            this.radioButtonInAbroad.Text = Resources.SettingsViews.RestrictView_RadioButton_WhenAbroad;
        }

        private void LoadTheme()
        {
            LoadThemeColors();
        }

        private void LoadThemeColors()
        {
            // Unlike the call list window, this page sets no icon and no per-control colors; it
            // only passes the whole theme to the base overload.
            LoadTheme(myPresenter.PresenterCore.Theme);
        }

        private void SetToolTips()
        {
            // A single ToolTip instance holds the tip text for all seven radio buttons.
            ViewUtilities.SetToolTip(this.toolTip, this.radioButtonOutNone, Resources.SettingsViews.RestrictView_ToolTip_RadioButton_OutgoingNone);
            ViewUtilities.SetToolTip(this.toolTip, this.radioButtonOutAll, Resources.SettingsViews.RestrictView_ToolTip_RadioButton_OutgoingAll);
            ViewUtilities.SetToolTip(this.toolTip, this.radioButtonOutInternational, Resources.SettingsViews.RestrictView_ToolTip_RadioButton_OutgoingInternationalCalls);
            ViewUtilities.SetToolTip(this.toolTip, this.radioButtonOutSomeInternational, Resources.SettingsViews.RestrictView_ToolTip_RadioButton_OutgoingInternationalCallsExceptHomeCountry);
            ViewUtilities.SetToolTip(this.toolTip, this.radioButtonInNone, Resources.SettingsViews.RestrictView_ToolTip_RadioButton_IncomingNone);
            ViewUtilities.SetToolTip(this.toolTip, this.radioButtonInAll, Resources.SettingsViews.RestrictView_ToolTip_RadioButton_IncomingAll);
            ViewUtilities.SetToolTip(this.toolTip, this.radioButtonInAbroad, Resources.SettingsViews.RestrictView_ToolTip_RadioButton_IncomingWhenAbroad);
        }

        #region ISettingsSubView Members

        void ISettingsSubView.Start()
        {
            Show();
        }

        void ISettingsSubView.Stop()
        {
            Close();
        }

        #endregion

        #region ISettingsSubView Members

        void ISettingsSubView.Synchronize()
        {
            // Invoke runs DataUpdate on the thread that owns ButtonOk, so the change to
            // ButtonApply happens on the UI thread.
            ButtonOk.Invoke(new SetFunction(DataUpdate));
        }

        private void DataUpdate()
        {
            EnableDisableDismisserButtons();
        }

        private void EnableDisableDismisserButtons()
        {
            // For example, while PageIsDirty is true, Apply is enabled; after the presenter clears
            // the flag, the next Synchronize disables it again.
            if (myPresenter.PageIsDirty)
            {
                this.ButtonApply.Enabled = true;
            }
            else
            {
                this.ButtonApply.Enabled = false;
            }
        }

        #endregion

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
