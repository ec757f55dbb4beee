using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Presenter;

namespace Gardetix.TeldaLor.Pcsw.View
{    
    /// <summary>
    /// This class, a view for the settings, more specifically a form used for editing items in the SIM's list 
    /// of preferred networks subscriptions, has two modes of operation;
    /// In one mode, the normal mode, allows the user to view all preferred networks subscription items stored in the SIM. 
    /// The user can edit these items. Changes are not saved until the user presses Apply or OK.
    /// In the other mode, R&D mode, no changes are written to the SIM.
    /// Instead a temporary list of preferred networks is edited and displayed.
    /// </summary>
    public sealed class SettingsPreferredView : BlankPanel, ISettingsPreferredView, ISettingsSubView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelNetworkList;
        private System.Windows.Forms.DataGridView dataGridViewNetworks;
        private System.Windows.Forms.Button buttonMoveUp;
        private System.Windows.Forms.Button buttonMoveDown;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonAdd;

        private ISettingsPreferredPresenter myPresenter;

        private System.Windows.Forms.StatusStrip settingsViewStatusStrip;

        public SettingsPreferredView(ISettingsPreferredPresenter presenter)
        {
            // The presenter must be stored before the theme is loaded, because LoadThemeColors
            // reads myPresenter.PresenterCore. A null presenter makes the constructor throw.
            myPresenter = presenter;
            InitializeComponent();
            // This is set before the theme is loaded, so AddColorToDataGridView below can still
            // override it.
            this.dataGridViewNetworks.BackgroundColor = ViewSkin.BackgroundColor;

            SetLocalizableResources();

            LoadTheme();

            SetToolTips();
        }

        #region Dispose

        /// <summary>
        /// Override of base control
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Component Designer generated code

        /// <summary>
        /// Creates and lays out the controls of the view.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelNetworkList = new System.Windows.Forms.Label();
            this.dataGridViewNetworks = new System.Windows.Forms.DataGridView();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNetworks)).BeginInit();
            this.SuspendLayout();
            // 
            // labelNetworkList
            // 
            this.labelNetworkList.AutoSize = true;
            this.labelNetworkList.BackColor = System.Drawing.Color.Transparent;
            this.labelNetworkList.Location = new System.Drawing.Point(12, 38);
            this.labelNetworkList.Name = "labelNetworkList";
            this.labelNetworkList.Size = new System.Drawing.Size(190, 13);
            this.labelNetworkList.TabIndex = 5;
            this.labelNetworkList.Text = "List of preferred networks on SIM card:";
            // 
            // dataGridViewNetworks
            // 
            this.dataGridViewNetworks.AllowUserToAddRows = false;
            this.dataGridViewNetworks.AllowUserToDeleteRows = false;
            this.dataGridViewNetworks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewNetworks.Location = new System.Drawing.Point(15, 63);
            this.dataGridViewNetworks.Name = "dataGridViewNetworks";
            this.dataGridViewNetworks.ReadOnly = true;
            this.dataGridViewNetworks.RowHeadersVisible = false;
            this.dataGridViewNetworks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewNetworks.Size = new System.Drawing.Size(476, 248);
            this.dataGridViewNetworks.TabIndex = 6;
            this.dataGridViewNetworks.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.Location = new System.Drawing.Point(73, 317);
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Size = new System.Drawing.Size(100, 24);
            this.buttonMoveUp.TabIndex = 7;
            this.buttonMoveUp.Text = "Move Up";
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.Location = new System.Drawing.Point(179, 317);
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Size = new System.Drawing.Size(100, 24);
            this.buttonMoveDown.TabIndex = 8;
            this.buttonMoveDown.Text = "Move Down";
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(391, 317);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(100, 24);
            this.buttonRemove.TabIndex = 9;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(285, 317);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(100, 24);
            this.buttonAdd.TabIndex = 10;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // SettingsPreferredView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonMoveDown);
            this.Controls.Add(this.buttonMoveUp);
            this.Controls.Add(this.labelNetworkList);
            this.Controls.Add(this.dataGridViewNetworks);
            this.Name = "SettingsPreferredView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsPreferredView_FormClosing);
            this.Controls.SetChildIndex(this.dataGridViewNetworks, 0);
            this.Controls.SetChildIndex(this.labelNetworkList, 0);
            this.Controls.SetChildIndex(this.buttonMoveUp, 0);
            this.Controls.SetChildIndex(this.buttonMoveDown, 0);
            this.Controls.SetChildIndex(this.buttonRemove, 0);
            this.Controls.SetChildIndex(this.buttonAdd, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNetworks)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        #region Getters, Setters & Initializers

        /// <summary>
        /// Gets or sets the status strip of the settings view.
        /// </summary>
        public System.Windows.Forms.StatusStrip SettingsViewStatusStrip
        {
            get { return settingsViewStatusStrip; }
            set { settingsViewStatusStrip = value; }
        }

        /// <summary>
        /// Setting the dataGridView.
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.DataGridView NetworkGrid 
        {
            get { return this.dataGridViewNetworks; }
        }

        #endregion Getters, Setters & Initializers

        #region Private Methods

        /// <summary>
        /// Set localizable resources
        /// </summary>
        private void SetLocalizableResources()
        {
            // Window title
            this.TextTitle.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_Title;

            this.buttonAdd.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_ButtonAdd;
            this.buttonMoveDown.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_ButtonMoveDown;
            this.buttonMoveUp.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_ButtonMoveUp;
            this.buttonRemove.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_ButtonRemove;
            
            // The design-time text names the SIM list. It is blanked until the presenter calls
            // SetNetworkListDescription, since the mode is not known yet.
            labelNetworkList.Text = string.Empty;
        }

        /// <summary>
        /// Load active theme.
        /// </summary>
        private void LoadTheme()
        {
            LoadThemeColors();
        }

        /// <summary>
        /// Load theme colors
        /// </summary>
        private void LoadThemeColors()
        {
            // This overload takes the theme argument and is not the parameterless LoadTheme of
            // this class.
            LoadTheme(myPresenter.PresenterCore.Theme);

            myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonMoveUp);
            myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonMoveDown);
            myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonAdd);
            myPresenter.PresenterCore.Theme.AddColorToButton(this.buttonRemove);
            myPresenter.PresenterCore.Theme.AddColorToDataGridView(this.dataGridViewNetworks);
        }

        
        // This is a tooltip object from the .net library.
        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();


        /// <summary>
        /// Set the tool tip text for buttons.
        /// </summary>
        private void SetToolTips()
        {
            ViewUtilities.SetToolTip(toolTip, this.buttonAdd, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_ToolTip_Add);
            ViewUtilities.SetToolTip(toolTip, this.buttonMoveDown, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_ToolTip_MoveDown);
            ViewUtilities.SetToolTip(toolTip, this.buttonMoveUp, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_ToolTip_MoveUp);
            ViewUtilities.SetToolTip(toolTip, this.buttonRemove, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_ToolTip_Remove);
            ViewUtilities.SetToolTip(toolTip, this.ButtonOk, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_ToolTip_OK);
            ViewUtilities.SetToolTip(toolTip, this.ButtonApply, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_ToolTip_Apply);
            ViewUtilities.SetToolTip(toolTip, this.ButtonCancel, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_ToolTip_Cancel);

        }
        #endregion Private Methods

        #region ISettingsView

        /// <summary>
        /// Function called by an Events
        /// </summary>
        void ISettingsSubView.Start()
        {
            base.Show();
        }

        /// <summary>
        /// Function called by an Events
        /// </summary>
        void ISettingsSubView.Stop()
        {
            // Close raises FormClosing, so the presenter's FormClosing is also reached when the
            // view is stopped this way.
            Close();
        }

        /// <summary>
        /// Main screen update function.
        /// Updates all modes and selections.
        /// </summary>
        void ISettingsSubView.Synchronize()
        {
            // Must change thread! This call has been made in another thread.
            ButtonOk.Invoke(new SetFunction(DataUpdate));
        }

        /// <summary>
        /// Updates the data in the dataGridView.
        /// </summary>
        private void DataUpdate()
        {
            // Clearing the source first forces the grid to rebind and regenerate its columns even
            // when the presenter hands back the same cache object. Assigning the same reference
            // again would not refresh the rows.
            this.dataGridViewNetworks.DataSource = null;
            // A fresh binding context: the list raises no change events, so the old one would keep
            // a position past the end of a shortened list, and rebinding would fail on it.
            this.dataGridViewNetworks.BindingContext = new BindingContext();
            this.dataGridViewNetworks.DataSource = myPresenter.PrefNetData.PreferredNetworkCache;
            // Switching to another mode and back to FullRowSelect resets the grid's selection
            // state after the rebind. The mode in between must differ, since assigning the current
            // mode again does nothing.
            this.dataGridViewNetworks.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            this.dataGridViewNetworks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            int colIndex1 = this.dataGridViewNetworks.Columns["AlphaName"].Index;
            int colIndex2 = this.dataGridViewNetworks.Columns["Plmn"].Index;
            int colIndex3 = this.dataGridViewNetworks.Columns["PrefIndex"].Index;

            this.dataGridViewNetworks.Columns[colIndex1].HeaderText = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_ColumnHeader_Network;
            this.dataGridViewNetworks.Columns[colIndex2].HeaderText = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_ColumnHeader_Mccmnc;
            
            // This header is never displayed, because the column is hidden below. The column stays
            // bound so its data remains available.
            this.dataGridViewNetworks.Columns[colIndex3].HeaderText = "Index";

            // DisplayIndex fixes the visible order whatever order the properties generate the
            // columns in.
            this.dataGridViewNetworks.Columns[colIndex1].DisplayIndex = 0;
            this.dataGridViewNetworks.Columns[colIndex2].DisplayIndex = 1;
            this.dataGridViewNetworks.Columns[colIndex3].DisplayIndex = 2;

            // Integer arithmetic truncates the result. For the designed width of 476 pixels, 476 *
            // 2 / 3 gives 317 pixels for the network name.
            this.dataGridViewNetworks.Columns[colIndex1].Width = this.dataGridViewNetworks.Width * 2 / 3;
            // Hiding the column keeps its binding, so the rows still carry their index values.
            this.dataGridViewNetworks.Columns["PrefIndex"].Visible = false;
            // The MCC/MNC column takes whatever width remains. PrefIndex is hidden, so it fills
            // roughly the other third.
            this.dataGridViewNetworks.Columns[colIndex2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Apply is re-evaluated after every data refresh, so it follows the presenter's dirty
            // flag once the grid shows the new data.
            EnableDisableDismisserButtons();
        }

        /// <summary>
        /// Shows the title of the list.
        /// </summary>
        /// <param name="isSim"></param>
        public void SetNetworkListDescription(Boolean isSim)
        {
            // Invoke runs the delegate on the thread that owns the form's controls and blocks the
            // caller until it completes. Any control on this form works as the target. Called
            // before the window handle exists, it throws.
            ButtonOk.Invoke(new SetBooleanFunction(this.UpdateListLabel), new object[] { isSim });
        }

        /// <summary>
        /// Updates the label, describing if the current list of PLMN subscriptions is stored on SIM,
        /// or a temporary list.
        /// </summary>
        /// <param name="isSim"></param>
        private void UpdateListLabel(Boolean isSim)
        {
            // True means the list shown is the one stored on the SIM. False means it is a
            // temporary list that is not written to the SIM.
            if( isSim )
            {
                labelNetworkList.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_Label_ListOfNetworks;
            }
            else
            {
                labelNetworkList.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredView_Label_TemporaryList;
            }
        }

        /// <summary>
        /// Sets a selected row in the View.
        /// </summary>
        /// <param name="index"></param>
        public void SelectRow(int index)
        {
            // The index must lie between 0 and Rows.Count - 1 of the refreshed grid, or the row
            // indexer throws.
            ButtonOk.Invoke(new SetFunctionInt(this.SelectRow1), new object[] { index });
        }

        /// <summary>
        /// Sets a selected row in the View. (backupmetod).
        /// </summary>
        /// <param name="index"></param>
        private void SelectRow1(int index)
        {
            // MultiSelect is left at its default, so this adds the row to the current selection
            // instead of replacing it. Call CancelRowSelections first for a single selection.
            this.dataGridViewNetworks.Rows[index].Selected = true;
        }

        /// <summary>
        /// Enables/Disables the Move Up button.
        /// </summary>
        /// <param name="enab"></param>
        public void EnableMoveUp(bool enab)
        {
            ButtonOk.Invoke(new SetBooleanFunction(this.EnableUp), new object[] { enab });
        }

        /// <summary>
        /// Enables the button.
        /// </summary>
        /// <param name="enab"></param>
        private void EnableUp(bool enab)
        {
            this.buttonMoveUp.Enabled = enab;
        }

        /// <summary>
        /// Enables/Disables the Move Down button.
        /// </summary>
        /// <param name="enab"></param>
        public void EnableMoveDown(bool enab)
        {
            ButtonOk.Invoke(new SetBooleanFunction(this.EnableDown), new object[] { enab });
        }

        /// <summary>
        /// Enables the button.
        /// </summary>
        /// <param name="enab"></param>
        private void EnableDown(bool enab)
        {
            this.buttonMoveDown.Enabled = enab;
        }

        /// <summary>
        /// Enables/Disables the Add button in the View.
        /// </summary>
        /// <param name="enab"></param>
        public void EnableAdd(bool enab)
        {
            ButtonOk.Invoke(new SetBooleanFunction(this.EnableAdd1), new object[] { enab });
        }

        /// <summary>
        /// Enables/Disables the Add button in the View (backup method).
        /// </summary>
        /// <param name="enab"></param>
        private void EnableAdd1(bool enab)
        {
            this.buttonAdd.Enabled = enab;
        }

        /// <summary>
        /// Enables/Disables the Remove button in the View.
        /// </summary>
        /// <param name="enab"></param>
        public void EnableRemove(bool enab)
        {
            ButtonOk.Invoke(new SetBooleanFunction(this.EnableRemove1), new object[] { enab });
        }

        /// <summary>
        /// Enables/Disables the Remove button in the View (backup method).
        /// </summary>
        /// <param name="enab"></param>
        private void EnableRemove1(bool enab)
        {
            this.buttonRemove.Enabled = enab;
        }

        /// <summary>
        /// Cancels all the row selections.
        /// </summary>
        public void CancelRowSelections()
        {
            // The grid is used as the Invoke target here; it shares the form's UI thread with
            // ButtonOk.
            this.dataGridViewNetworks.Invoke(new SetFunction(this.RowSelectCancel));
        }

        /// <summary>
        /// Cancels all the row selections.
        /// </summary>
        public void RowSelectCancel()
        {
            foreach (DataGridViewRow row in this.dataGridViewNetworks.Rows)
            {
                row.Selected = false;
            }
        }

        /// <summary>
        /// Checks if a row is slected in the DataGridView.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public Boolean IsRowSelected(int rowIndex)
        {
            // Unlike the setters, this reads the grid directly without marshaling, on whichever
            // thread calls it. The index must lie between 0 and Rows.Count - 1.
            return this.dataGridViewNetworks.Rows[rowIndex].Selected;
        }

        /// <summary>
        /// Enable disable dismisser buttons function.
        /// </summary>
        private void EnableDisableDismisserButtons()
        {
            // Only Apply follows the dirty flag. OK and Cancel stay enabled whatever state the
            // page is in.
            if (myPresenter.PageIsDirty)
            {
                ButtonApply.Enabled = true;
            }
            else
            {
                ButtonApply.Enabled = false;
            }
        }

        #endregion ISettingsView

        #region Events

        /// <summary>
        /// Forwards a cell content click to the presenter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            myPresenter.CellContentClick();
        }

        /// <summary>
        /// Default view mechanizm.
        /// Call ClickButton apply in Presenter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ClickButtonApply(object sender, EventArgs e)
        {
            myPresenter.ClickButtonApply();
        }

        /// <summary>
        /// Default view mechanizm.
        /// Call ClickButton cancel in Presenter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ClickButtonCancel(object sender, EventArgs e)
        {
            myPresenter.ClickButtonCancel();
        }

        /// <summary>
        /// Default view mechanizm.
        /// Call ClickButton help in Presenter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ClickButtonHelp(object sender, EventArgs e)
        {
            ((ISettingsSubPresenter)myPresenter).ClickButtonHelp(this, "preferred_network.htm");
        }

        /// <summary>
        /// Default view mechanizm.
        /// Call ClickButton OK in Presenter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void ClickButtonOk(object sender, EventArgs e)
        {
            myPresenter.ClickButtonOk();
        }

        /// <summary>
        /// Click move up button in view mechanizm.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMoveEntriesUp();
        }

        /// <summary>
        /// Click move down in view mechanizm.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMoveEntriesDown();
        }

        /// <summary>
        /// Click remove button in view mechanizm.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            myPresenter.ClickRemoveEntries();
        }

        /// <summary>
        /// Click add button in view mechanizm.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            myPresenter.ClickAddEntries();
        }

        /// <summary>
        /// Form closing event call presenter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingsPreferredView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close, whether the user closes the window or Stop is called.
            myPresenter.FormClosing();
        }
        #endregion Events
    }
}
