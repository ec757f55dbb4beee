/*
 * Settings page that offers Free Memory and Restore Install actions and forwards every button
 * click to an ISettingsFlashPresenter. The constructor builds the controls, replaces their
 * designer text with localized strings, applies the presenter's theme, attaches tool tips and
 * wires F1 key handlers, in that order. Callers drive the page through ISettingsSubView: Start
 * shows it, Stop closes it, and Synchronize refreshes the Apply button from the presenter's dirty
 * flag. Pressing F1 or clicking Help opens the same help topic.
 */
using System;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
	public sealed class SettingsFlashView : Gardetix.TeldaLor.Pcsw.View.BlankPanel, Gardetix.TeldaLor.Pcsw.Presenter.ISettingsFlashView, Gardetix.TeldaLor.Pcsw.Presenter.ISettingsSubView
	{
		#region Private fields
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelPageCaption;
		private System.Windows.Forms.Button buttonFreeMemory;
		private System.Windows.Forms.Button buttonRestoreInstall;
		private System.Windows.Forms.Label labelFreeMemoryCaption;
		private System.Windows.Forms.Label labelRestoreInstallCaption;
		private System.Windows.Forms.StatusStrip settingsViewStatusStrip;
		/// <summary>
		/// Created with the field so that it already exists when SetToolTips runs in the
		/// constructor.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
		private Gardetix.TeldaLor.Pcsw.Presenter.ISettingsFlashPresenter flashPresenter;
		#endregion

		#region Constructors

		public SettingsFlashView(Gardetix.TeldaLor.Pcsw.Presenter.ISettingsFlashPresenter presenter)
		{
			// Must be assigned before LoadTheme, which reads the theme through
			// flashPresenter.PresenterCore.
			flashPresenter = presenter;
			InitializeComponent();

			// Runs after InitializeComponent so the localized strings overwrite the designer's
			// English text.
			SetLocalizableResources();

			LoadTheme();

			SetToolTips();

			AddEventHandlers();

			// Dismiss views don't require Cancel and Apply button
			ButtonCancel.Enabled = false;
			// Apply starts disabled, but a later Synchronize enables it again whenever the
			// presenter reports a dirty page.
			ButtonApply.Enabled = false;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#endregion

		#region Component initialization

		/// <summary>
		/// Each SetChildIndex(…, 0) call moves that control to the front, so
		/// labelRestoreInstallCaption, set last, ends up topmost in z-order.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelPageCaption = new System.Windows.Forms.Label();
			this.buttonFreeMemory = new System.Windows.Forms.Button();
			this.buttonRestoreInstall = new System.Windows.Forms.Button();
			this.labelFreeMemoryCaption = new System.Windows.Forms.Label();
			this.labelRestoreInstallCaption = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelPageCaption
			// 
			this.labelPageCaption.BackColor = System.Drawing.Color.Transparent;
			this.labelPageCaption.Location = new System.Drawing.Point(12, 38);
			this.labelPageCaption.Name = "labelPageCaption";
			this.labelPageCaption.Size = new System.Drawing.Size(476, 51);
			this.labelPageCaption.TabIndex = 4;
			this.labelPageCaption.Text = "In order to better use your GARDETIX modem's flash memory feature, you can delete the program installation files from the device to free up space.";
			// 
			// buttonFreeMemory
			// 
			this.buttonFreeMemory.Location = new System.Drawing.Point(15, 119);
			this.buttonFreeMemory.Name = "buttonFreeMemory";
			this.buttonFreeMemory.Size = new System.Drawing.Size(109, 23);
			this.buttonFreeMemory.TabIndex = 5;
			this.buttonFreeMemory.Text = "Free Memory";
			this.buttonFreeMemory.UseVisualStyleBackColor = true;
			this.buttonFreeMemory.Click += new System.EventHandler(this.buttonFreeMemory_Click);
			this.buttonFreeMemory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
			// 
			// buttonRestoreInstall
			// 
			this.buttonRestoreInstall.Location = new System.Drawing.Point(15, 205);
			this.buttonRestoreInstall.Name = "buttonRestoreInstall";
			this.buttonRestoreInstall.Size = new System.Drawing.Size(109, 23);
			this.buttonRestoreInstall.TabIndex = 6;
			this.buttonRestoreInstall.Text = "Restore Install";
			this.buttonRestoreInstall.UseVisualStyleBackColor = true;
			this.buttonRestoreInstall.Click += new System.EventHandler(this.buttonRestoreInstall_Click);
			this.buttonRestoreInstall.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
			// 
			// labelFreeMemoryCaption
			// 
			this.labelFreeMemoryCaption.BackColor = System.Drawing.Color.Transparent;
			this.labelFreeMemoryCaption.Location = new System.Drawing.Point(148, 119);
			this.labelFreeMemoryCaption.Name = "labelFreeMemoryCaption";
			this.labelFreeMemoryCaption.Size = new System.Drawing.Size(302, 59);
			this.labelFreeMemoryCaption.TabIndex = 7;
			this.labelFreeMemoryCaption.Text = "Creates a backup of the program installation files and deletes them from you GARDETIX modem.";
			// 
			// labelRestoreInstallCaption
			// 
			this.labelRestoreInstallCaption.BackColor = System.Drawing.Color.Transparent;
			this.labelRestoreInstallCaption.Location = new System.Drawing.Point(148, 205);
			this.labelRestoreInstallCaption.Name = "labelRestoreInstallCaption";
			this.labelRestoreInstallCaption.Size = new System.Drawing.Size(302, 78);
			this.labelRestoreInstallCaption.TabIndex = 8;
			this.labelRestoreInstallCaption.Text = "Restores the Auto Install feature of your GARDETIX modem by returning the program installation files to the device.  Sufficient space must be available (approximately xx MB).";
			// 
			// SettingsFlashView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(500, 400);
			this.Controls.Add(this.labelRestoreInstallCaption);
			this.Controls.Add(this.labelFreeMemoryCaption);
			this.Controls.Add(this.buttonRestoreInstall);
			this.Controls.Add(this.labelPageCaption);
			this.Controls.Add(this.buttonFreeMemory);
			this.Name = "SettingsFlashView";
			this.Controls.SetChildIndex(this.buttonFreeMemory, 0);
			this.Controls.SetChildIndex(this.labelPageCaption, 0);
			this.Controls.SetChildIndex(this.buttonRestoreInstall, 0);
			this.Controls.SetChildIndex(this.labelFreeMemoryCaption, 0);
			this.Controls.SetChildIndex(this.labelRestoreInstallCaption, 0);
			this.ResumeLayout(false);
		}

		#endregion

		#region Resources, theme and tool tips public method

		public System.Windows.Forms.StatusStrip SettingsViewStatusStrip
		{
			get { return settingsViewStatusStrip; }
			// Only stores the strip that is assigned; this view neither creates it nor adds it to
			// Controls.
			set { settingsViewStatusStrip = value; }
		}
		#endregion

		#region Resources, theme and tool tips private methods
		private void SetLocalizableResources()
		{
			TextTitle.Text = SettingsViews.FlashView_Title;

			labelPageCaption.Text = SettingsViews.FlashView_Label_PageCaption;
			buttonFreeMemory.Text = SettingsViews.FlashView_Button_FreeMemory;
			labelFreeMemoryCaption.Text = SettingsViews.FlashView_Label_FreeMemoryCaption;
			buttonRestoreInstall.Text = SettingsViews.FlashView_Button_RestoreInstall;
			labelRestoreInstallCaption.Text = SettingsViews.FlashView_Label_RestoreInstallCaption;
		}

		private void LoadTheme()
		{
			LoadThemeColors();
		}

		private void LoadThemeColors()
		{
			// The base LoadTheme overload styles the inherited panel first, then the two
			// page-specific buttons get the theme's button colours.
			LoadTheme(flashPresenter.PresenterCore.Theme);
            flashPresenter.PresenterCore.Theme.AddColorToButton(buttonFreeMemory);
            flashPresenter.PresenterCore.Theme.AddColorToButton(buttonRestoreInstall);
		}

		private void SetToolTips()
		{
			ViewUtilities.SetToolTip(toolTip, buttonFreeMemory, SettingsViews.FlashView_ToolTip_FreeMemory);
			ViewUtilities.SetToolTip(toolTip, buttonRestoreInstall, SettingsViews.FlashView_ToolTip_RestoreInstall);
		}
		#endregion


		#region ISettingsSubView Members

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
			// Invoke on a control runs DataUpdate on the thread that owns the controls, so
			// Synchronize can be called from another thread.
			ButtonOk.Invoke(new SetFunction(DataUpdate));
		}
		#endregion

		#region Event handling methods

		private void AddEventHandlers()
		{
			// The panel and the inherited dismiss buttons get the F1 handler here; the two action
			// buttons were wired in InitializeComponent.
			KeyDown += new KeyEventHandler(OnKeyDownEvent);
			ButtonApply.KeyDown += new KeyEventHandler(OnKeyDownEvent);
			ButtonCancel.KeyDown += new KeyEventHandler(OnKeyDownEvent);
			ButtonOk.KeyDown += new KeyEventHandler(OnKeyDownEvent);
			ButtonHelp.KeyDown += new KeyEventHandler(OnKeyDownEvent);
		}
		#endregion

		#region Private enable/disable methods
		private void DataUpdate()
		{
			EnableDisableDismisserButtons();
		}

		private void EnableDisableDismisserButtons()
		{
			// Apply follows the presenter's dirty flag: it is enabled only while PageIsDirty is
			// true.
			if (flashPresenter.PageIsDirty)
			{
				ButtonApply.Enabled = true;
			}
			else
			{
				ButtonApply.Enabled = false;
			}
		}
		#endregion

		#region Key event handling
		private void OnKeyDownEvent(object sender, KeyEventArgs e)
		{
			// Any other key is ignored here.
			if (e.KeyCode == Keys.F1)
			{
				flashPresenter.ClickButtonHelp(this, "Flash_memory.htm");
			}
		}
		#endregion

		#region Dismiss click event handling
		public override void ClickButtonApply(object sender, EventArgs e)
		{
			flashPresenter.ClickButtonApply();
		}

		public override void ClickButtonCancel(object sender, EventArgs e)
		{
			flashPresenter.ClickButtonCancel();
		}

		public override void ClickButtonHelp(object sender, EventArgs e)
		{
			flashPresenter.ClickButtonHelp(this, "Flash_memory.htm");
		}

		public override void ClickButtonOk(object sender, EventArgs e)
		{
			flashPresenter.ClickButtonOk();
		}
		#endregion

		#region Click handlers

		private void buttonFreeMemory_Click(object sender, EventArgs e)
		{
			flashPresenter.ClickButtonFreeMemory();
		}

		private void buttonRestoreInstall_Click(object sender, EventArgs e)
		{
			flashPresenter.ClickButtonRestoreInstall();
		}
		#endregion
	}
}
