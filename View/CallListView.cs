/*
 * Shows the presenter's incoming call list in a grid window, with OK to close, Reset passed on to
 * the presenter, and F1 opening a help page. The constructor builds the controls and then applies
 * the localized text, the tooltip and the theme. The theme steps read the theme through the
 * presenter, so the presenter must be stored first. Synchronize and Disconnect route their grid
 * binding changes through the grid's Invoke, so UpdateDataGrid and UNConnect run on the thread
 * that owns the control. Any close of the form notifies the presenter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    public class CallListView : BlankForm, ICallListView
    {
        private ICallListPresenter myCallListPresenter;
        private IContainer components;
        private Button buttonOK;
        private DataGridView dataGridViewCallList;
        private Button buttonReset;
        private readonly ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pres"></param>
        public CallListView(ICallListPresenter pres)
        {
            InitializeComponent();
            dataGridViewCallList.BackgroundColor = ViewSkin.BackgroundColor;
            // This must be assigned before LoadTheme runs, because every theme step reaches the
            // theme through this presenter.
            myCallListPresenter = pres;

            // Set the localizable resources
            SetLocalizableResources();

            // Set the tooltips.
            SetToolTips();

            // Load the theme
            LoadTheme();
        }

        private void SetLocalizableResources()
        {
            this.Text = Resources.InformationViews.CallListView_Title;
            buttonReset.Text = Resources.InformationViews.CallListView_Button_Reset;
            buttonOK.Text = Resources.InformationViews.CallListView_Button_OK;
        }

        private void LoadTheme()
        {
            LoadThemeImages();
            LoadThemeColors();
        }

        private void LoadThemeImages()
        {
            // The icon is replaced only when the theme supplies one; otherwise the form keeps the
            // icon that InitializeComponent loaded from resources.
            if (myCallListPresenter.PresenterCore.Theme.ApplicationIconIcon != null)
            {
                Icon = myCallListPresenter.PresenterCore.Theme.ApplicationIconIcon;
            }

            // This calls the LoadTheme overload that takes a theme argument, not the parameterless
            // LoadTheme of this class.
            LoadTheme(myCallListPresenter.PresenterCore.Theme);
        }

        private void LoadThemeColors()
        {
            // When the theme defines a real background color rather than its null marker, the
            // panel's background image is removed so that the color can show.
            if (myCallListPresenter.PresenterCore.Theme.ColorAllViewBackground != myCallListPresenter.PresenterCore.Theme.ColorNull)
            {
                PanelBody.BackgroundImage = null;
            }

            myCallListPresenter.PresenterCore.Theme.AddColorToForm(this);
            myCallListPresenter.PresenterCore.Theme.AddColorToButton(buttonReset);
            myCallListPresenter.PresenterCore.Theme.AddColorToButton(buttonOK);
            myCallListPresenter.PresenterCore.Theme.AddColorToDataGridView(dataGridViewCallList);
        }

        private void SetToolTips()
        {
            ViewUtilities.SetToolTip(toolTip, buttonReset, Resources.InformationViews.CallListView_ToolTip_Button_Reset);
        }

        /// <summary>
        /// Start
        /// </summary>
        public void Start()
        {
            Show();
            // Show alone does not restore a minimized window, so a repeated Start restores it and
            // then brings it to the front.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            BringToFront();
        }

        /// <summary>
        /// Stop
        /// </summary>
        public void Stop()
        {
        }

        /// <summary>
        /// Disconnect
        /// </summary>
        public void Disconnect()
        {
            // Invoke runs UNConnect on the grid's owning thread and waits for it to finish before
            // returning.
            dataGridViewCallList.Invoke(new SetFunction(UNConnect));
        }

        /// <summary>
        /// UnConnect
        /// </summary>
        public void UNConnect()
        {
            dataGridViewCallList.DataSource = null;
        }

        /// <summary>
        /// Synchronize
        /// </summary>
        public void Synchronize()
        {
            dataGridViewCallList.Invoke(new SetFunction(UpdateDataGrid));
        }

        /// <summary>
        /// UpdateDataGrid
        /// </summary>
        public void UpdateDataGrid()
        {

            // Binding regenerates the grid's columns from the items' properties, so the column
            // setup below is repeated on every sync. The name lookups expect TimeStamp, Number,
            // Name and CallType; if one is missing, the indexer yields null and reading Index
            // throws.
            dataGridViewCallList.DataSource = myCallListPresenter.IncomingCallList;

            int colIndex1 = dataGridViewCallList.Columns["TimeStamp"].Index;
            int colIndex2 = dataGridViewCallList.Columns["Number"].Index;
            int colIndex3 = dataGridViewCallList.Columns["Name"].Index;
            int colIndex4 = dataGridViewCallList.Columns["CallType"].Index;

            // DisplayIndex changes only the visible order while Index stays the same, so the
            // display reads TimeStamp, Number, Name, CallType whatever order the properties come
            // in.
            dataGridViewCallList.Columns[colIndex1].DisplayIndex = 0;
            dataGridViewCallList.Columns[colIndex1].HeaderText = MiscStrings.CallListViewColHeader_DateTime;

            dataGridViewCallList.Columns[colIndex2].DisplayIndex = 1;
            dataGridViewCallList.Columns[colIndex2].HeaderText = MiscStrings.PhonebookColHeader_Number;

            dataGridViewCallList.Columns[colIndex3].DisplayIndex = 2;
            dataGridViewCallList.Columns[colIndex3].HeaderText = MiscStrings.PhonebookColHeader_Name;

            dataGridViewCallList.Columns[colIndex4].DisplayIndex = 3;
            dataGridViewCallList.Columns[colIndex4].HeaderText = MiscStrings.CallListViewColHeader_CallType;
        }


        private void ButtonOkClick(object sender, EventArgs e)
        {
            // Close raises FormClosing, and that handler is what informs the presenter.
            Close();
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            myCallListPresenter.ClickResetButton();
        }

        private void CallListView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs however the window closes, whether through OK, the title bar or the
            // system.
            myCallListPresenter.FormClosing();
        }

        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // The form, the grid and both buttons all send KeyDown to this handler, so F1
                // works whichever of them has focus.
                myCallListPresenter.ClickMenuHelp(this, @"my_numbers.htm");
            }
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// The button texts, the title and possibly the icon set here are later overwritten by the
        /// constructor's resource and theme steps.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CallListView));
            this.buttonOK = new System.Windows.Forms.Button();
            this.dataGridViewCallList = new System.Windows.Forms.DataGridView();
            this.buttonReset = new System.Windows.Forms.Button();
            this.PanelBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCallList)).BeginInit();
            this.SuspendLayout();
            //
            // PanelBody
            //
            this.PanelBody.Controls.Add(this.buttonReset);
            this.PanelBody.Controls.Add(this.dataGridViewCallList);
            this.PanelBody.Controls.Add(this.buttonOK);
            this.PanelBody.Size = new System.Drawing.Size(460, 265);
            //
            // buttonOK
            //
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(353, 230);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(95, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOkClick);
            this.buttonOK.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            //
            // dataGridViewCallList
            //
            this.dataGridViewCallList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewCallList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewCallList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCallList.Location = new System.Drawing.Point(12, 19);
            this.dataGridViewCallList.Name = "dataGridViewCallList";
            this.dataGridViewCallList.RowHeadersVisible = false;
            this.dataGridViewCallList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewCallList.Size = new System.Drawing.Size(436, 205);
            this.dataGridViewCallList.TabIndex = 1;
            this.dataGridViewCallList.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            //
            // buttonReset
            //
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReset.Location = new System.Drawing.Point(252, 230);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(95, 23);
            this.buttonReset.TabIndex = 2;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            this.buttonReset.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            //
            // CallListView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(460, 293);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CallListView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Incoming Call List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CallListView_FormClosing);
            this.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            this.PanelBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCallList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
