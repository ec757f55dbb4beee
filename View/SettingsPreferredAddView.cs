using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Presenter;

namespace Gardetix.TeldaLor.Pcsw.View
{
  /// <summary>
  /// A view that displays list of potential preferred networks
  /// for the user to select for insertion into the phone's card.
  /// </summary>
  public class SettingsPreferredAddView : 
    BlankForm, ISettingsPreferredAddView
  {

    #region VARIABLE DECLARATIONS

#pragma warning disable 0169
    /// <summary>
    /// presenter instance
    /// </summary>
    private ISettingsPreferredAddPresenter myPresenter;

    private IContainer components;
    private Button buttonCancel;
    private Button buttonOK;
    private Button buttonHelp;
    private DataGridView dataGridViewCOPN;

    /// <summary>
    /// The DataGridView containing a list of network providers.
    /// </summary>
    public DataGridView Grid
    {
      // Returns the live grid, not a copy, so changes made by callers appear on screen.
      get { return dataGridViewCOPN; }
    }

    /// <summary>
    /// Provides tips that will be shown when the user's
    /// mouse hovers over certain UI items.
    /// </summary>
    private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();

    #endregion

    #region CONSTRUCTORS/DESTRUCTORS

    /// <summary>
    /// Constructor
    /// </summary>
    /// 
    /// <param name="pres">
    /// The presenter instance belonging to this view.
    /// </param>
    public SettingsPreferredAddView(ISettingsPreferredAddPresenter pres)
    {
      // Assigned before anything else because the theme loading below reads the theme through the
      // presenter. A null presenter throws there.
      myPresenter = pres;
      InitializeComponent();
      //static text handling
      this.Text = Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredAddView_Title;           
      // Tool tips are set only for OK and Cancel. The Help button has none.
      SetToolTips();

      LoadTheme();
    }

    private void LoadTheme()
    {
      LoadThemeImages();
      LoadThemeColors();
    }

    /// <summary>
    /// Load the images stored in the theme.
    /// </summary>
    private void LoadThemeImages()
    {      
      if (myPresenter.PresenterCore.Theme.ApplicationIconIcon != null)
      {
        this.Icon = myPresenter.PresenterCore.Theme.ApplicationIconIcon;      
      }

      base.LoadTheme(myPresenter.PresenterCore.Theme);
    }

    /// <summary>
    /// Load the colors  stored in the theme.
    /// </summary>
    private void LoadThemeColors()
    {
      //if the panel is the default colors then we need to remove the background image
      if (myPresenter.PresenterCore.Theme.ColorAllViewBackground != myPresenter.PresenterCore.Theme.ColorNull)
      {
        // A theme background color replaces the panel's background image.
        PanelBody.BackgroundImage = null;
      }
      
      //put the color stuff in the form not in the window manager.
      myPresenter.PresenterCore.Theme.AddColorToForm(this);

      myPresenter.PresenterCore.Theme.AddColorToButton(buttonOK);
      myPresenter.PresenterCore.Theme.AddColorToButton(buttonCancel);
      myPresenter.PresenterCore.Theme.AddColorToButton(buttonHelp);
      
      myPresenter.PresenterCore.Theme.AddColorToDataGridView(dataGridViewCOPN);		
    }

    /// <summary>
    /// Register tool tip text to the associated controls.
    /// </summary>
    private void SetToolTips()
    {
      ViewUtilities.SetToolTip(toolTip, buttonOK, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredAddView_ToolTip_OK);
      ViewUtilities.SetToolTip(toolTip, buttonCancel, Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews.PreferredAddView_ToolTip_Cancel);
    }

    #endregion

		#region ISettingsView Members

    /// <summary>
    /// Start the GUI part in the view.
    /// </summary>
    /// 
    /// <remarks>     
    /// This function will be called by the Presenter when it initiates the 
    /// View instance creation.
    /// <para>
    /// Before displaying the form, the view is empty. It is necessary to ask 
    /// the model via the presenter to fill the view with data.
    /// </para>
    /// </remarks>
    public void Start()
    {
      // A minimized window would not be seen when brought to the front.
      if (this.WindowState == FormWindowState.Minimized)
        this.WindowState = FormWindowState.Normal;
      this.BringToFront();
      DataUpdate();
      // Modal. This blocks until Stop or the window's close box closes the form, so the grid is
      // filled beforehand.
      ShowDialog();
    }

    /// <summary>
    /// Synchronize the view with the associated presenter and model.
    /// </summary>
    public void Synchronize()
    {
    }

    /// <summary>
    /// Copy the COPN from the cache and update the current view.
    /// </summary>
    private void DataUpdate()
    {
      // Binding generates the columns from CopnCache. Properties named AlphaName, Plmn and
      // PrefIndex must exist, or the name lookups below return no column and the Index reads
      // throw.
      dataGridViewCOPN.DataSource = myPresenter.Data.CopnCache;
      dataGridViewCOPN.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
      // Changing SelectionMode clears the current selection, and assigning the value the grid
      // already has does nothing. Switching away and back therefore starts every opening with no
      // rows selected.
      dataGridViewCOPN.SelectionMode = DataGridViewSelectionMode.FullRowSelect;      

      //Sonarqube Fix - Declare variables to avoid duplicating string literals
      int columnNumberAlphaName = (int)(dataGridViewCOPN.Columns["AlphaName"].Index);
      int columnNumberPlmn      = (int)(dataGridViewCOPN.Columns["Plmn"].Index);
      int columnNumberPrefIndex = (int)(dataGridViewCOPN.Columns["PrefIndex"].Index);

      dataGridViewCOPN.Columns[columnNumberAlphaName].HeaderText    = View.Resources.SettingsViews.PreferredView_ColumnHeader_Network;
      dataGridViewCOPN.Columns[columnNumberPlmn].HeaderText         = View.Resources.SettingsViews.PreferredView_ColumnHeader_Mccmnc;
      dataGridViewCOPN.Columns[columnNumberPrefIndex].HeaderText    = "Index";


			dataGridViewCOPN.Columns[columnNumberAlphaName].DisplayIndex = 0;
			dataGridViewCOPN.Columns[columnNumberPlmn].DisplayIndex      = 1;
			// PrefIndex stays bound although it is hidden, because RetrieveRowData reads it back.
			dataGridViewCOPN.Columns[columnNumberPrefIndex].DisplayIndex = 2;

      //we dont want to show the ordering index.
      dataGridViewCOPN.Columns["PrefIndex"].Visible = false;

      // Integer two-thirds of the grid width, e.g. 390 * 2 / 3 = 260 pixels for the network name.
      // Plmn fills the remainder because PrefIndex is hidden.
      dataGridViewCOPN.Columns[columnNumberAlphaName].Width = (dataGridViewCOPN.Width * 2) / 3;
      dataGridViewCOPN.Columns[columnNumberPlmn].AutoSizeMode  = DataGridViewAutoSizeColumnMode.Fill;
    }

    /// <summary>
    /// Stop the form.
    /// </summary>
    public void Stop()
    {
      Close();
    }

    public bool IsRowSelected(int rowIndex)
    {
      // Throws if rowIndex is outside the grid's rows.
      return dataGridViewCOPN.Rows[rowIndex].Selected; 
    }

		/// <summary>
		/// Cancel the current row selections in the DataGridView
		/// </summary>
		public void CancelRowSelections()
		{
      // Runs RowSelectCancel on the thread that owns the grid and blocks until it finishes. The
      // grid's handle must already exist.
      dataGridViewCOPN.Invoke(new SetFunction(RowSelectCancel));
		}
    public void RowSelectCancel()
    {
			foreach (System.Windows.Forms.DataGridViewRow row in dataGridViewCOPN.Rows)
			{
				row.Selected = false;
			}    
    }

    /// <summary>
    /// Retrieves the data regarding a row and transforms the
    /// entire row's data into a COPN object.
    /// </summary>
    /// 
    /// <param name="rowIndex">
    /// The row to retrieve and transform into a COPN object.
    /// </param>
    /// 
    /// <returns>
    /// The row data converted into a COPN object.
    /// </returns>
    public NetworkEntry RetrieveRowData(int rowIndex)
    {
			// rowIndex must be an existing row, and a null cell value here throws.
			string operatorName = dataGridViewCOPN[dataGridViewCOPN.Columns["AlphaName"].Index, rowIndex].Value.ToString();         
			string operatorMccMnc = dataGridViewCOPN[dataGridViewCOPN.Columns["Plmn"].Index, rowIndex].Value.ToString();
      // The hidden PrefIndex cell must hold an integer. An empty cell throws at ToString, and any
      // other text throws at Parse.
      int orderingIndex = System.Int32.Parse(dataGridViewCOPN[dataGridViewCOPN.Columns["PrefIndex"].Index, rowIndex].Value.ToString());

      NetworkEntry pnn = new NetworkEntry(operatorMccMnc, operatorName, orderingIndex);

      return pnn;
    }

    #endregion

    #region VIEW CONTROL IMPLEMENTATION

    public void ClickCancel()
    {
    }

    public void ClickOK()
    {
    }

    #endregion

    #region HANDLERS
    /// <summary>
    /// Handler for the cancel event. Tell the presenter that the cancel button was pressed.
    /// </summary>
    /// 
    /// <param name="sender">
    /// The event sender.
    /// </param>
    /// 
    /// <param name="e">
    /// The event parameter.
    /// </param>
    private void buttonCancel_Click(object sender, EventArgs e)
    {
      myPresenter.ClickCancel();
    }

    /// <summary>
    /// Handler for the OK event.
    /// </summary>
    /// 
    /// <param name="sender">
    /// The event sender.
    /// </param>
    /// 
    /// <param name="e">
    /// The event parameter.
    /// </param>
    private void buttonOK_Click(object sender, EventArgs e)
    {
      myPresenter.ClickOK();
    }

    //handle the help click
    private void buttonHelp_Click(object sender, EventArgs e)
    {
      // Help topic shown for this dialog.
      myPresenter.ClickHelp(this, "preferred_network.htm");
    }

    /// <summary>
    /// Handles the cell selection activity.
    /// </summary>
    /// 
    /// <param name="sender">
    /// The event sender.
    /// </param>
    /// 
    /// <param name="e">
    /// The event parameter.
    /// </param>
    private void dataGridViewCOPN_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      myPresenter.CellContentClick();
    }

    /// <summary>
    /// Handles the cell double-click event.
    /// </summary>
    /// 
    /// <param name="sender">
    /// The event sender.
    /// </param>
    /// 
    /// <param name="e">
    /// The event parameter.
    /// </param>
    private void dataGridViewCOPN_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // A double-click on a cell confirms exactly as the OK button does, using the current
      // selection.
      myPresenter.ClickOK();
    }
    private void SettingsPreferredAddView_Load(object sender, EventArgs e)
    {

    }
		#endregion    

    protected override void Dispose(bool disposing)
    {
      // InitializeComponent never creates components, so it stays null and only the base form is
      // disposed.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.buttonOK = new System.Windows.Forms.Button();
        this.buttonCancel = new System.Windows.Forms.Button();
        this.buttonHelp = new System.Windows.Forms.Button();
        this.dataGridViewCOPN = new System.Windows.Forms.DataGridView();
        this.PanelBody.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCOPN)).BeginInit();
        this.SuspendLayout();
        // 
        // PanelBody
        // 
        this.PanelBody.Controls.Add(this.dataGridViewCOPN);
        this.PanelBody.Controls.Add(this.buttonHelp);
        this.PanelBody.Controls.Add(this.buttonCancel);
        this.PanelBody.Controls.Add(this.buttonOK);
        this.PanelBody.Size = new System.Drawing.Size(414, 238);
        // 
        // buttonOK
        // 
        this.buttonOK.Location = new System.Drawing.Point(132, 203);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.Size = new System.Drawing.Size(86, 23);
        this.buttonOK.TabIndex = 1;
        this.buttonOK.Text = "OK";
        this.buttonOK.UseVisualStyleBackColor = true;
        this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
        // 
        // buttonCancel
        // 
        this.buttonCancel.Location = new System.Drawing.Point(224, 203);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.Size = new System.Drawing.Size(86, 23);
        this.buttonCancel.TabIndex = 2;
        this.buttonCancel.Text = "Cancel";
        this.buttonCancel.UseVisualStyleBackColor = true;
        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
        // 
        // buttonHelp
        // 
        this.buttonHelp.Location = new System.Drawing.Point(316, 203);
        this.buttonHelp.Name = "buttonHelp";
        this.buttonHelp.Size = new System.Drawing.Size(86, 23);
        this.buttonHelp.TabIndex = 4;
        this.buttonHelp.Text = "Help";
        this.buttonHelp.UseVisualStyleBackColor = true;
        this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
        // 
        // dataGridViewCOPN
        // 
        this.dataGridViewCOPN.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridViewCOPN.Location = new System.Drawing.Point(12, 6);
        this.dataGridViewCOPN.Name = "dataGridViewCOPN";
        this.dataGridViewCOPN.RowHeadersVisible = false;
        this.dataGridViewCOPN.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridViewCOPN.Size = new System.Drawing.Size(390, 191);
        this.dataGridViewCOPN.TabIndex = 5;
        this.dataGridViewCOPN.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCOPN_CellContentDoubleClick);
        this.dataGridViewCOPN.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCOPN_CellContentClick);
        // 
        // SettingsPreferredAddView
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(414, 266);
        this.Name = "SettingsPreferredAddView";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Add New Preferred Networks";
        this.Load += new System.EventHandler(this.SettingsPreferredAddView_Load);
        this.PanelBody.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCOPN)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion
  }
}
