/*
 * Debug window that shows trace text supplied by a presenter and passes the user's scroll, clear
 * and close actions back to it. The constructor stores the presenter before building and theming
 * the controls, because theming reads the presenter's theme. Updates to the text and the check box
 * from other threads go through Invoke on the text box. Invoke runs each update on the thread that
 * owns the control and blocks the caller until it finishes. The scroll check box follows the
 * presenter's Scroll value only when Synchronize is called.
 */
using System;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// Debug window tracing the IOCTL and OS commands exchanged with the card driver.
    /// </summary>
    public class IoctlView : BlankForm, IIoctlView
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txtOutput;
        private CheckBox checkBoxScroll;
        private Button buttonClear;
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Reference to the presenter of the trace.
        /// </summary>
        private IIoctlPresenter myPresenter;

        /// <summary>
        /// Constructs the view of the given presenter.
        /// </summary>
        public IoctlView(IIoctlPresenter presenter)
        {
            // Must come before LoadTheme, which reads the theme through this presenter; with the
            // order reversed that call would dereference null.
            myPresenter = presenter;
            InitializeComponent();
            // Overwrites the designer's fixed texts for the title, check box and button with
            // localized strings.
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

        private void InitializeComponent()
        {
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.checkBoxScroll = new System.Windows.Forms.CheckBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.PanelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.txtOutput);
            this.PanelBody.Controls.Add(this.checkBoxScroll);
            this.PanelBody.Controls.Add(this.buttonClear);
            this.PanelBody.Size = new System.Drawing.Size(560, 372);
            // 
            // txtOutput
            // 
            this.txtOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutput.BackColor = System.Drawing.Color.White;
            this.txtOutput.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOutput.Location = new System.Drawing.Point(12, 12);
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtOutput.Size = new System.Drawing.Size(536, 319);
            this.txtOutput.TabIndex = 0;
            this.txtOutput.WordWrap = false;
            // 
            // checkBoxScroll
            // 
            this.checkBoxScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxScroll.AutoSize = true;
            this.checkBoxScroll.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxScroll.Location = new System.Drawing.Point(12, 341);
            this.checkBoxScroll.Name = "checkBoxScroll";
            this.checkBoxScroll.Size = new System.Drawing.Size(52, 17);
            this.checkBoxScroll.TabIndex = 1;
            this.checkBoxScroll.Text = "Scroll";
            this.checkBoxScroll.UseVisualStyleBackColor = false;
            this.checkBoxScroll.CheckedChanged += new System.EventHandler(this.checkBoxScroll_CheckedChanged);
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClear.Location = new System.Drawing.Point(473, 337);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 2;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // IoctlView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 400);
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "IoctlView";
            this.Text = "Device I/O";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IoctlView_FormClosing);
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.ResumeLayout(false);
        }

        private void SetLocalizableResources()
        {
            this.Text = DebugViews.IoctlView_Title;
            checkBoxScroll.Text = DebugViews.IoctlView_CheckBox_Scroll;
            buttonClear.Text = DebugViews.IoctlView_Button_Clear;
        }

        private void SetToolTips()
        {
            ViewUtilities.SetToolTip(toolTip, checkBoxScroll, DebugViews.IoctlView_ToolTip_CheckBox_Scroll);
            ViewUtilities.SetToolTip(toolTip, buttonClear, DebugViews.IoctlView_ToolTip_Button_Clear);
        }

        private void LoadTheme()
        {
            ITheme theme = myPresenter.PresenterCore.Theme;
            if (theme.ApplicationIconIcon != null)
            {
                Icon = theme.ApplicationIconIcon;
            }
            LoadTheme(theme);
            // When the theme defines a view background colour, the body panel's background image
            // is removed.
            if (theme.ColorAllViewBackground != theme.ColorNull)
            {
                PanelBody.BackgroundImage = null;
            }
            theme.AddColorToForm(this);
            theme.AddColorToButton(buttonClear);
            theme.AddColorToTextBox(txtOutput);
        }

        /// <summary>
        /// Shows the view and brings it to the front.
        /// </summary>
        public void Start()
        {
            Show();
            // Show does not restore a minimized window, so the state is set back to Normal before
            // the window is brought to the front.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            BringToFront();
        }

        /// <summary>
        /// Updates the scroll check box from the presenter, on the thread that owns the view.
        /// </summary>
        public void Synchronize()
        {
            // Invoke needs the text box's window handle to exist and throws if it has not been
            // created.
            txtOutput.Invoke(new SetFunction(DataUpdate));
        }

        private void DataUpdate()
        {
            // Setting Checked raises CheckedChanged when the value differs, so the presenter then
            // receives ClickCheckBoxScroll with the value it just supplied.
            checkBoxScroll.Checked = myPresenter.Scroll;
        }

        /// <summary>
        /// Appends trace text; card threads call this, so it runs through Invoke.
        /// </summary>
        public void AppendTxtOutput(string txt)
        {
            txtOutput.Invoke(new SetStringFunction(appendTxtOutput), new object[] { txt });
        }

        private void appendTxtOutput(string txt)
        {
            txtOutput.AppendText(txt);
        }

        /// <summary>
        /// Replaces the trace text.
        /// </summary>
        public void SetTxtOutput(string txt)
        {
            txtOutput.Invoke(new SetStringFunction(changeTxtOutput), new object[] { txt });
        }

        private void changeTxtOutput(string txt)
        {
            // Assigning Text replaces the whole trace, unlike appendTxtOutput, which adds to its
            // end.
            txtOutput.Text = txt;
        }

        private void checkBoxScroll_CheckedChanged(object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxScroll(checkBoxScroll.Checked);
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonClear();
        }

        /// <summary>
        /// The event is not cancelled, so the form still closes after the presenter has been told.
        /// </summary>
        private void IoctlView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The presenter unsubscribes from the card and forgets this view.
            myPresenter.ClickButtonClose();
        }
    }
}
