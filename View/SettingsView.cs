using System;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// The settings window: a tree of the settings pages on the left, the chosen page beside it
    /// and a status strip (message label and progress bar) that the pages write to.
    /// </summary>
    public class SettingsView : BlankForm, ISettingsView
    {
        private System.ComponentModel.IContainer components = null;
        private TreeView treeViewSettings;
        private Panel panelPage;
        private StatusStrip statusStripSettings;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;

        /// <summary>
        /// Reference to the settings presenter.
        /// </summary>
        private ISettingsPresenter myPresenter;

        /// <summary>
        /// The status strip handed to the pages. Items[0] is the label, Items[1] the progress bar.
        /// </summary>
        private StatusStrip settingsViewStatusStrip;

        /// <summary>
        /// Constructs the view of the given presenter.
        /// </summary>
        public SettingsView(ISettingsPresenter presenter)
        {
            myPresenter = presenter;
            InitializeComponent();
            settingsViewStatusStrip = statusStripSettings;
            SetLocalizableResources();
            LoadTheme();
        }

        /// <summary>
        /// The status strip at the bottom of the window.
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
            this.treeViewSettings = new System.Windows.Forms.TreeView();
            this.panelPage = new System.Windows.Forms.Panel();
            this.statusStripSettings = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.PanelBody.SuspendLayout();
            this.statusStripSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.panelPage);
            this.PanelBody.Controls.Add(this.treeViewSettings);
            this.PanelBody.Size = new System.Drawing.Size(692, 400);
            // 
            // treeViewSettings
            // 
            this.treeViewSettings.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeViewSettings.HideSelection = false;
            this.treeViewSettings.Location = new System.Drawing.Point(0, 0);
            this.treeViewSettings.Name = "treeViewSettings";
            this.treeViewSettings.Size = new System.Drawing.Size(192, 400);
            this.treeViewSettings.TabIndex = 0;
            this.treeViewSettings.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewSettings_BeforeSelect);
            this.treeViewSettings.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSettings_AfterSelect);
            this.treeViewSettings.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // panelPage
            // 
            this.panelPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPage.Location = new System.Drawing.Point(192, 0);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new System.Drawing.Size(500, 400);
            this.panelPage.TabIndex = 1;
            // 
            // statusStripSettings
            // 
            this.statusStripSettings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressBar});
            this.statusStripSettings.Location = new System.Drawing.Point(0, 428);
            this.statusStripSettings.Name = "statusStripSettings";
            this.statusStripSettings.Size = new System.Drawing.Size(692, 22);
            this.statusStripSettings.SizingGrip = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(575, 17);
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(100, 16);
            this.progressBar.Visible = false;
            // 
            // SettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 450);
            this.Controls.Add(this.statusStripSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SettingsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsView_FormClosing);
            // The body is docked after the status strip, so it fills the space between banner and strip.
            this.Controls.SetChildIndex(this.PanelBody, 0);
            this.statusStripSettings.ResumeLayout(false);
            this.statusStripSettings.PerformLayout();
            this.PanelBody.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sets the title and builds the tree. The node names are the page names the presenter
        /// accepts; pages the card or the settings do not offer are left out.
        /// </summary>
        private void SetLocalizableResources()
        {
            Text = SettingsViews.SettingsView_Title;

            AddNode("Profiles", SettingsViews.SettingsView_TreeViewNode_Profiles);
            AddNode("Preferences", SettingsViews.SettingsView_TreeViewNode_Preferences);
            AddNode("CurrentNetworks", SettingsViews.SettingsView_TreeViewNode_CurrentNetworks);
            if (myPresenter.ShowPreferredNetworks)
            {
                AddNode("PreferredNetworks", SettingsViews.SettingsView_TreeViewNode_PreferredNetworks);
            }
            AddNode("Bands", SettingsViews.BandView_Title);
            if (myPresenter.ShowRATAccess)
            {
                AddNode("RAT", SettingsViews.SettingsView_TreeViewNode_GsmUmts);
            }
            AddNode("Locks", SettingsViews.SettingsView_TreeViewNode_Locks);
            AddNode("Messages", SettingsViews.SettingsView_TreeViewNode_TextMessages);
            if (myPresenter.ShowCallForwarding)
            {
                AddNode("DivertCalls", SettingsViews.SettingsView_TreeViewNode_ForwardCalls);
            }
            if (myPresenter.ShowRestrictCalls)
            {
                AddNode("RestrictCalls", SettingsViews.SettingsView_TreeViewNode_RestrictCalls);
            }
            AddNode("RadioPower", SettingsViews.SettingsView_TreeViewNode_RadioPower);
            AddNode("LaunchButtons", SettingsViews.SettingsView_TreeViewNode_LaunchButtons);
            if (myPresenter.ShowFlashMemory)
            {
                AddNode("FlashMemory", SettingsViews.SettingsView_TreeViewNode_FlashMemory);
            }
        }

        private void AddNode(string name, string text)
        {
            treeViewSettings.Nodes.Add(name, text);
        }

        private void LoadTheme()
        {
            ITheme theme = myPresenter.PresenterCore.Theme;
            if (theme.ApplicationIconIcon != null)
            {
                Icon = theme.ApplicationIconIcon;
            }
            LoadTheme(theme);
            if (theme.ColorAllViewBackground != theme.ColorNull)
            {
                PanelBody.BackgroundImage = null;
            }
            theme.AddColorToForm(this);
            theme.AddColorToSettingsLeftPanel(treeViewSettings);
            theme.AddColorToStatusStrip(statusStripSettings);
            theme.AddColorToToolStripStatusLabel(statusLabel);
        }

        /// <summary>
        /// Shows the window over the main window; on first showing the first page opens.
        /// </summary>
        public void Start()
        {
            if (!Visible)
            {
                myPresenter.CenterOnMainView();
            }
            Show();
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            BringToFront();
            if (treeViewSettings.SelectedNode == null && treeViewSettings.Nodes.Count > 0)
            {
                treeViewSettings.SelectedNode = treeViewSettings.Nodes[0];
            }
        }

        /// <summary>
        /// Closes the window; closing stops the open page through the presenter.
        /// </summary>
        public void Stop()
        {
            Invoke(new SetFunction(Close));
        }

        /// <summary>
        /// Places the started page beside the tree, in place of the previous one, and hands it
        /// the status strip.
        /// </summary>
        public void SetSubView(ISettingsSubView subView)
        {
            Form page = subView as Form;
            for (int i = panelPage.Controls.Count - 1; i >= 0; i--)
            {
                if (panelPage.Controls[i] != page)
                {
                    panelPage.Controls.RemoveAt(i);
                }
            }
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            panelPage.Controls.Add(page);
            page.Show();
            subView.SettingsViewStatusStrip = settingsViewStatusStrip;
        }

        private void treeViewSettings_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // A page with unsaved changes is only left when the user agrees.
            if (treeViewSettings.SelectedNode != null && !myPresenter.AllowNodeSwitch())
            {
                e.Cancel = true;
            }
        }

        private void treeViewSettings_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The node Name is passed, not the localized Text.
            myPresenter.ClickTreeNode(e.Node.Name);
        }

        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                myPresenter.ClickButtonHelp(this, "change_program_Settings.htm");
            }
        }

        private void SettingsView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The presenter stops the open page and forgets this view.
            myPresenter.ClickButtonClose();
        }
    }
}
