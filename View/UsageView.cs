/*
 * A window with a one-row grid of usage totals taken from IUsagePresenter. The auto reset day is
 * the only editable cell. Synchronize marshals DataUpdate onto the UI thread to fill the row.
 * Editing the day ends in CellEndEdit, which parses the text, stores it and redraws the row. Reset
 * clears both the session and the cumulative totals. F1 asks the presenter for the help page, and
 * closing the form informs the presenter.
 */
using System;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// Usage summary: session totals since the last reset and cumulative totals with their
    /// automatic reset day, which is the one editable cell.
    /// </summary>
    public class UsageView : BlankForm, IUsageView
    {
        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridViewUsage;
        private DataGridViewTextBoxColumn columnDuration;
        private DataGridViewTextBoxColumn columnSent;
        private DataGridViewTextBoxColumn columnReceived;
        private DataGridViewTextBoxColumn columnLastReset;
        private DataGridViewTextBoxColumn columnTotal;
        private DataGridViewTextBoxColumn columnPrevTotal;
        private DataGridViewTextBoxColumn columnLastCumulativeReset;
        private DataGridViewTextBoxColumn columnAutoResetDay;
        private Button buttonReset;
        private Button buttonOk;
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Reference to the presenter of the summary.
        /// </summary>
        private IUsagePresenter myPresenter;

        /// <summary>
        /// Constructs the view of the given presenter.
        /// </summary>
        public UsageView(IUsagePresenter presenter)
        {
            // The presenter is stored first because LoadTheme reads the theme through it.
            myPresenter = presenter;
            InitializeComponent();
            SetLocalizableResources();
            SetToolTips();
            LoadTheme();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Users cannot add or delete rows, so row 0 is the single row that DataUpdate adds.
        /// StartPosition is Manual, so the position set by CenterOnMainView is kept. F1 is wired on
        /// both the grid and the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewUsage = new System.Windows.Forms.DataGridView();
            this.columnDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnReceived = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnLastReset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnPrevTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnLastCumulativeReset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnAutoResetDay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.PanelBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUsage)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.dataGridViewUsage);
            this.PanelBody.Controls.Add(this.buttonReset);
            this.PanelBody.Controls.Add(this.buttonOk);
            this.PanelBody.Size = new System.Drawing.Size(640, 122);
            // 
            // dataGridViewUsage
            // 
            this.dataGridViewUsage.AllowUserToAddRows = false;
            this.dataGridViewUsage.AllowUserToDeleteRows = false;
            this.dataGridViewUsage.AllowUserToResizeRows = false;
            this.dataGridViewUsage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewUsage.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewUsage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewUsage.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnDuration,
            this.columnSent,
            this.columnReceived,
            this.columnLastReset,
            this.columnTotal,
            this.columnPrevTotal,
            this.columnLastCumulativeReset,
            this.columnAutoResetDay});
            this.dataGridViewUsage.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewUsage.MultiSelect = false;
            this.dataGridViewUsage.Name = "dataGridViewUsage";
            this.dataGridViewUsage.RowHeadersVisible = false;
            this.dataGridViewUsage.Size = new System.Drawing.Size(616, 69);
            this.dataGridViewUsage.TabIndex = 0;
            this.dataGridViewUsage.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewUsage_CellEndEdit);
            this.dataGridViewUsage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // columnDuration
            // 
            this.columnDuration.HeaderText = "Duration";
            this.columnDuration.Name = "columnDuration";
            this.columnDuration.ReadOnly = true;
            // 
            // columnSent
            // 
            this.columnSent.HeaderText = "Sent";
            this.columnSent.Name = "columnSent";
            this.columnSent.ReadOnly = true;
            // 
            // columnReceived
            // 
            this.columnReceived.HeaderText = "Received";
            this.columnReceived.Name = "columnReceived";
            this.columnReceived.ReadOnly = true;
            // 
            // columnLastReset
            // 
            this.columnLastReset.HeaderText = "Last reset";
            this.columnLastReset.Name = "columnLastReset";
            this.columnLastReset.ReadOnly = true;
            // 
            // columnTotal
            // 
            this.columnTotal.HeaderText = "Total";
            this.columnTotal.Name = "columnTotal";
            this.columnTotal.ReadOnly = true;
            // 
            // columnPrevTotal
            // 
            this.columnPrevTotal.HeaderText = "Previous total";
            this.columnPrevTotal.Name = "columnPrevTotal";
            this.columnPrevTotal.ReadOnly = true;
            // 
            // columnLastCumulativeReset
            // 
            this.columnLastCumulativeReset.HeaderText = "Last cumulative reset";
            this.columnLastCumulativeReset.Name = "columnLastCumulativeReset";
            this.columnLastCumulativeReset.ReadOnly = true;
            // 
            // columnAutoResetDay
            // 
            this.columnAutoResetDay.HeaderText = "Auto reset day";
            this.columnAutoResetDay.Name = "columnAutoResetDay";
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReset.Location = new System.Drawing.Point(472, 89);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 23);
            this.buttonReset.TabIndex = 1;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = false;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(553, 89);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // UsageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 150);
            this.MinimumSize = new System.Drawing.Size(400, 180);
            this.Name = "UsageView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Usage Summary";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UsageView_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUsage)).EndInit();
            this.PanelBody.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void SetLocalizableResources()
        {
            Text = InformationViews.UsageView_Title;
            columnDuration.HeaderText = InformationViews.UsageView_Grid_ColumnHeader_Duration;
            columnSent.HeaderText = InformationViews.UsageView_Grid_ColumnHeader_Sent;
            columnReceived.HeaderText = InformationViews.UsageView_Grid_ColumnHeader_Received;
            columnLastReset.HeaderText = InformationViews.UsageView_Grid_ColumnHeader_LastReset;
            columnTotal.HeaderText = InformationViews.UsageView_Grid_ColumnHeader_Total;
            columnPrevTotal.HeaderText = InformationViews.UsageView_Grid_ColumnHeader_PrevTotal;
            columnLastCumulativeReset.HeaderText = InformationViews.UsageView_Grid_ColumnHeader_LastCumulativeReset;
            columnAutoResetDay.HeaderText = InformationViews.UsageView_Grid_ColumnHeader_AutoResetDay;
            buttonReset.Text = InformationViews.UsageView_Button_Reset;
            buttonOk.Text = InformationViews.UsageView_Button_OK;
        }

        private void SetToolTips()
        {
            ViewUtilities.SetToolTip(toolTip, buttonReset, InformationViews.UsageView_ToolTip_Button_Reset);
        }

        private void LoadTheme()
        {
            ITheme theme = myPresenter.PresenterCore.Theme;
            if (theme.ApplicationIconIcon != null)
            {
                Icon = theme.ApplicationIconIcon;
            }
            LoadTheme(theme);
            // When the theme sets a view background colour other than ColorNull, the panel's
            // background image is removed so that colour is shown. The grid gets the theme colours
            // along with the buttons.
            if (theme.ColorAllViewBackground != theme.ColorNull)
            {
                PanelBody.BackgroundImage = null;
            }
            theme.AddColorToForm(this);
            theme.AddColorToDataGridView(dataGridViewUsage);
            theme.AddColorToButton(buttonReset);
            theme.AddColorToButton(buttonOk);
        }

        /// <summary>
        /// Shows the view; the first time it is placed over the main window.
        /// </summary>
        public void Start()
        {
            // Whenever the form is hidden, the presenter places it before it is shown. A form that
            // is already visible keeps its position.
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
        }

        public void Stop()
        {
            // Close runs on the form's own thread and raises FormClosing, which calls the
            // presenter's FormClose.
            Invoke(new SetFunction(Close));
        }

        /// <summary>
        /// Shows the current totals.
        /// </summary>
        public void Synchronize()
        {
            dataGridViewUsage.Invoke(new SetFunction(DataUpdate));
        }

        private void DataUpdate()
        {
            // The row is added on the first refresh only; later refreshes overwrite the cells of
            // row 0.
            if (dataGridViewUsage.Rows.Count == 0)
            {
                dataGridViewUsage.Rows.Add();
            }
            DataGridViewRow row = dataGridViewUsage.Rows[0];
            row.Cells[columnDuration.Index].Value = myPresenter.Duration;
            row.Cells[columnSent.Index].Value = myPresenter.Sent;
            row.Cells[columnReceived.Index].Value = myPresenter.Received;
            row.Cells[columnLastReset.Index].Value = myPresenter.LastReset;
            row.Cells[columnTotal.Index].Value = myPresenter.CumulativeTotalBytes;
            row.Cells[columnPrevTotal.Index].Value = myPresenter.PrevCumulativeTotalBytes;
            row.Cells[columnLastCumulativeReset.Index].Value = myPresenter.LastCumulativeReset;
            // The day is stored as text, so the cell edits a string, which CellEndEdit parses
            // back.
            row.Cells[columnAutoResetDay.Index].Value = myPresenter.AutoResetDay.ToString();
        }

        /// <summary>
        /// Stores an edited auto reset day and plans the next reset from it; text that is no
        /// number is replaced by the stored day.
        /// </summary>
        private void dataGridViewUsage_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only the auto reset day column is handled. For example, "15" stores 15 and asks the
            // presenter to plan the next reset, while "abc" fails to parse and the redraw puts
            // back the stored day. This handler applies no range to the parsed number.
            if (e.ColumnIndex == columnAutoResetDay.Index)
            {
                int day;
                object value = dataGridViewUsage.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value != null && int.TryParse(value.ToString(), out day))
                {
                    myPresenter.AutoResetDay = day;
                    myPresenter.UpdateAutoReset();
                }
                DataUpdate();
            }
        }

        /// <summary>
        /// Resets the session and the cumulative totals and shows the new values.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            // The session reset comes first, then the cumulative totals are cleared, and the row
            // is redrawn from the new values.
            myPresenter.ClickButtonReset();
            myPresenter.ClearCumulative();
            DataUpdate();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonOk();
        }

        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // The form is passed as the owner, along with the name of its help page.
                myPresenter.ClickMenuHelp(this, "status_monitor_view.htm");
            }
        }

        private void UsageView_FormClosing(object sender, FormClosingEventArgs e)
        {
            myPresenter.FormClose();
        }
    }
}
