/*
 * Shows a modal contact picker: a text box for a partial name above a read-only grid of name and
 * number rows. The constructor builds the controls, sets localized text, and applies the
 * presenter's theme; Start fills the grid and then blocks in ShowDialog. Typing, OK, Cancel and
 * double-click only forward to the presenter. The presenter reads the typed text and the chosen
 * rows back through GetPartialName and GetSelectedContacts, and can ask for a reload through
 * Synchronize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;


namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// WriteMessageTo_View class
    /// </summary>
    public class WriteMessageTo_View : BlankForm, IWriteMessageTo_View
    {
        #region Private Members

        /// <summary>
        /// The presenter of this view
        /// </summary>
        public IWriteMessageTo_Presenter myPresenter;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WriteMessageTo_View"/> class.
        /// </summary>
        /// <param name="presenter">The presenter of this view.</param>
        public WriteMessageTo_View(IWriteMessageTo_Presenter presenter)
        {
            // The designer controls must exist before any of the following steps touch them.
            InitializeComponent();
            SetControlProperties();
            SetLocalizableResources();
            // The presenter is assigned only here, so every step that reads myPresenter must run
            // after this line; the two calls above do not use it.
            myPresenter = presenter;
            // Reads myPresenter.PresenterCore.Theme, so it depends on the assignment just above.
            LoadTheme();
            SetToolTips();
        }

        /// <summary>
         /// Sets the localizable resources.
         /// </summary>
         private void SetLocalizableResources()
         {
             Text = MessagesViews.WriteMessageTo_View_Title;
             labelInstructions.Text = MessagesViews.WriteMessageTo_View_Label_TypeName;
             buttonCancel.Text = MessagesViews.WriteMessageTo_View_Button_Cancel;
             buttonSelectionOK.Text = MessagesViews.WriteMessageTo_View_Button_OK;
             columnName.HeaderText = MessagesViews.WriteMessageTo_ColumnHeader_Name;
             columnNumber.HeaderText = MessagesViews.WriteMessageTo_ColumnHeader_Number;
         }

         /// <summary>
         /// Sets the controls color and image properties
         /// </summary>
         private void SetControlProperties()
         {
             dataGridViewContacts.BackgroundColor = ViewSkin.BackgroundColor;
         }

         /// <summary>
         /// Sets the tool tips.
         /// </summary>
         private void SetToolTips()
         {
             // toolTip is created by its field initializer, so it already exists when the
             // constructor runs.
             ViewUtilities.SetToolTip(toolTip, textBoxPartialName, MessagesViews.WriteMessageTo_View_ToolTip_TextBox_PartialName);
         }
        #endregion

        #region View Public Operations

        /// <summary>
        /// called by the user to start the View.
        /// </summary>
        public void Start()
        {
            // Runs before ShowDialog; because StartPosition is Manual, the form opens at whatever
            // Location is set at that point.
            myPresenter.CenterOnNewMessageView();
            // Fills the grid before the dialog appears, since ShowDialog does not return until the
            // form closes.
            LoadList();
            ShowDialog();
        }

        /// <summary>
        /// called by the user to close the View.
        /// </summary>
        public void Stop()
        {
            Close();
        }

        /// <summary>
        /// called by the user to update the data.
        /// </summary>
        public void Synchronize()
        {
            // Unlike Start, this goes through Invoke, so it can be called from a thread other than
            // the UI thread.
            LoadContactList();
        }
        #endregion
        /// <summary>
        /// Loads the theme.
        /// </summary>
        private void LoadTheme()
        {
            LoadThemeImages();
            LoadThemeColors();
        }

        /// <summary>
        /// Loads the theme images.
        /// </summary>
        private void LoadThemeImages()
        {
            // The form keeps its existing icon when the theme supplies none.
            if (myPresenter.PresenterCore.Theme.ApplicationIconIcon != null)
            {
                Icon = myPresenter.PresenterCore.Theme.ApplicationIconIcon;
            }
            
            LoadTheme(myPresenter.PresenterCore.Theme);
        }

        /// <summary>
        /// Loads the theme colors.
        /// </summary>
        private void LoadThemeColors()
        {
            // The panel's background image is removed only when the theme defines a background
            // color other than its ColorNull value; otherwise the image stays.
            if(myPresenter.PresenterCore.Theme.ColorAllViewBackground !=  myPresenter.PresenterCore.Theme.ColorNull)
            {
                PanelBody.BackgroundImage = null;
            }
            
            myPresenter.PresenterCore.Theme.AddColorToForm(this);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonSelectionOK);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonCancel);
            myPresenter.PresenterCore.Theme.AddColorToTextBox(textBoxPartialName);
            myPresenter.PresenterCore.Theme.AddColorToDataGridView(dataGridViewContacts);
            
        }

        /// <summary>
        /// Updates the contact list.
        /// </summary>
        public void LoadContactList()
        {
            // Control.Invoke runs LoadList on the thread that owns the text box's handle and waits
            // for it to finish.
            this.textBoxPartialName.Invoke(new SetFunction(this.LoadList));
        }

        /// <summary>
        /// Loads the list.
        /// </summary>
        public void LoadList()
        {
            PhonebookCacheCollection list = myPresenter.ContactList;
            // Each load rebuilds the grid from scratch, so rows never carry over from an earlier
            // list.
            dataGridViewContacts.Rows.Clear();

            DataGridViewRow addRow;
            for (int i = 0; i < list.Count; i++)
            {
                
                bool rowExists = false;                
                // A linear scan of the rows added so far, so loading n contacts makes up to
                // n·(n−1)/2 comparisons.
                foreach (DataGridViewRow gridRow in dataGridViewContacts.Rows)
                {
                    // Name and number are compared after trimming. For example, ("Ann ", "123")
                    // followed by ("Ann", "123") gives one row that holds the first entry's
                    // untrimmed values.
                    if (gridRow.Cells[0].Value.ToString().Trim() == list[i].Name.ToString().Trim() &&
                        gridRow.Cells[1].Value.ToString().Trim() == list[i].Number.ToString().Trim())
                    {
                        rowExists = true;
                        break;
                    }
                }
                
                if (rowExists == false)
                {
                    dataGridViewContacts.Rows.Add();
                    // Count − 1 is the row just added only because AllowUserToAddRows is false;
                    // otherwise the last row would be the empty new-row placeholder.
                    addRow = dataGridViewContacts.Rows[dataGridViewContacts.Rows.Count  - 1];
                    addRow.Cells[0].Value = list[i].Name;
                    addRow.Cells[1].Value = list[i].Number;
                }
                
            }

            // Repaints the grid once after all rows are in place.
            dataGridViewContacts.Refresh();
        }

        /// <summary>
        /// Gets the partial name.
        /// </summary>
        /// <returns>The text typed in the partial name box.</returns>
        public string GetPartialName()
        {
            return this.textBoxPartialName.Text;
        }

        /// <summary>
        /// Gets the selected contacts.
        /// </summary>
        /// <returns>The name and number of each selected contact.</returns>
        public List<string> GetSelectedContacts()
        {
            List<string> selectedContacts = new List<string>();

            // Because of FullRowSelect, selecting cells selects whole rows. No selection gives an
            // empty list, and the result follows the order of the SelectedRows collection.
            for (int index = 0; index < dataGridViewContacts.SelectedRows.Count; index++)
            {
                // Name and number are joined with a single space, e.g. "Ann" and "123" become "Ann
                // 123". The original values are used, not the trimmed ones.
                string todSend = dataGridViewContacts.SelectedRows[index].Cells[0].Value.ToString() +
                                 " " +
                                 dataGridViewContacts.SelectedRows[index].Cells[1].Value.ToString();
                selectedContacts.Add(todSend);
            }

            return selectedContacts;
        }

        #region Event Handlers

        /// <summary>
        /// Handles the Click event of the btnSelectionOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSelectionOK_Click(object sender, EventArgs e)
        {
            myPresenter.ClickOK();
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            myPresenter.ClickCancel();
        }

        /// <summary>
        /// Handles the TextChanged event of the txtPartialName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txtPartialName_TextChanged(object sender, EventArgs e)
        {
            // Fires on every change to the text, including changes made in code. No text is passed
            // along; the presenter can read it through GetPartialName.
            myPresenter.PartialNameTextChanged();
        }

        /// <summary>
        /// Handles the DoubleClick event of the dataGridViewContacts control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void dataGridViewContacts_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on the grid takes the same path as the OK button.
            myPresenter.ClickOK();
        }

        #endregion

        #region CodeAnalysis Support
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from the finalizer;
            // the base class then releases its own resources.
            if (disposing)
            {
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
        /// The partial name text box
        /// </summary>
        private TextBox textBoxPartialName;

        /// <summary>
        /// The OK button
        /// </summary>
        private Button buttonSelectionOK;

        /// <summary>
        /// The cancel button
        /// </summary>
        private Button buttonCancel;

        /// <summary>
        /// The instructions label
        /// </summary>
        private Label labelInstructions;

        /// <summary>
        /// The contacts grid
        /// </summary>
        private DataGridView dataGridViewContacts;
        /// <summary>
        /// tooltip
        /// </summary>
        private ToolTip toolTip = new ToolTip();
        /// <summary>
        /// The name column
        /// </summary>
        private DataGridViewTextBoxColumn columnName;
        /// <summary>
        /// The number column
        /// </summary>
        private DataGridViewTextBoxColumn columnNumber;

        /// <summary>
        /// Builds the controls inside the inherited PanelBody. The Name column fills the width that
        /// the fixed 150-pixel Number column leaves. The grid is read-only, allows no added,
        /// deleted or resized rows, and is skipped by Tab. SuspendLayout and BeginInit defer layout
        /// until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxPartialName = new System.Windows.Forms.TextBox();
            this.buttonSelectionOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelInstructions = new System.Windows.Forms.Label();
            this.dataGridViewContacts = new System.Windows.Forms.DataGridView();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PanelBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewContacts)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.dataGridViewContacts);
            this.PanelBody.Controls.Add(this.textBoxPartialName);
            this.PanelBody.Controls.Add(this.buttonSelectionOK);
            this.PanelBody.Controls.Add(this.labelInstructions);
            this.PanelBody.Controls.Add(this.buttonCancel);
            this.PanelBody.Size = new System.Drawing.Size(375, 237);
            // 
            // textBoxPartialName
            // 
            this.textBoxPartialName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPartialName.Location = new System.Drawing.Point(12, 49);
            this.textBoxPartialName.Name = "textBoxPartialName";
            this.textBoxPartialName.Size = new System.Drawing.Size(351, 20);
            this.textBoxPartialName.TabIndex = 0;
            this.textBoxPartialName.TextChanged += new System.EventHandler(this.txtPartialName_TextChanged);

            this.buttonSelectionOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectionOK.Location = new System.Drawing.Point(207, 202);
            this.buttonSelectionOK.Name = "buttonSelectionOK";
            this.buttonSelectionOK.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectionOK.TabIndex = 2;
            this.buttonSelectionOK.Text = "OK";
            this.buttonSelectionOK.UseVisualStyleBackColor = true;
            this.buttonSelectionOK.Click += new System.EventHandler(this.btnSelectionOK_Click);

            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(288, 202);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.labelInstructions.AutoSize = true;
            this.labelInstructions.Location = new System.Drawing.Point(9, 17);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(14, 13);
            this.labelInstructions.TabIndex = 4;
            this.labelInstructions.Text = "T";

    
            
            
            // 
            // dataGridViewContacts
            // 
            this.dataGridViewContacts.AllowUserToAddRows = false;
            this.dataGridViewContacts.AllowUserToDeleteRows = false;
            this.dataGridViewContacts.AllowUserToResizeRows = false;
            this.dataGridViewContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewContacts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewContacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnName,
            this.columnNumber});
            this.dataGridViewContacts.Location = new System.Drawing.Point(12, 77);
            this.dataGridViewContacts.Margin = new System.Windows.Forms.Padding(3, 25, 3, 3);
            this.dataGridViewContacts.Name = "dataGridViewContacts";
            this.dataGridViewContacts.ReadOnly = true;
            this.dataGridViewContacts.RowHeadersVisible = false;
            this.dataGridViewContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewContacts.Size = new System.Drawing.Size(351, 119);
            this.dataGridViewContacts.StandardTab = true;
            this.dataGridViewContacts.TabIndex = 6;
            this.dataGridViewContacts.TabStop = false;
            this.dataGridViewContacts.DoubleClick += new System.EventHandler(this.dataGridViewContacts_DoubleClick);
            // 
            // columnName
            // 
            this.columnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnName.HeaderText = "Name";
            this.columnName.Name = "columnName";
            this.columnName.ReadOnly = true;
            // 
            // columnNumber
            // 
            this.columnNumber.HeaderText = "Number";
            this.columnNumber.MinimumWidth = 30;
            this.columnNumber.Name = "columnNumber";
            this.columnNumber.ReadOnly = true;
            this.columnNumber.Width = 150;
            // 
            // WriteMessageTo_View
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 265);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WriteMessageTo_View";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Select Contact";
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewContacts)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
