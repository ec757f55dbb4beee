/*
 * A window for typing AT commands and reading the replies, which passes every edit, key press,
 * click and close to its ITerminalPresenter and lets the presenter decide what happens. The
 * presenter writes back through SetTxtOutput, AppendTxtOutput, AddStringToCommandTextBox and
 * Synchronize. Each of these marshals its work onto the UI thread with Control.Invoke, so they may
 * be called from card threads. Invoke needs the control's window handle, so these calls belong
 * after the form has been created.
 */
using System;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// AT command terminal: the typed command goes to the card and its response is shown.
    /// </summary>
    public class TerminalView : BlankForm, ITerminalView
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelCommand;
        private TextBox textBoxCommand;
        private Button buttonSend;
        private Label labelResponse;
        private TextBox txtResponse;
        private CheckBox checkBoxShowAll;
        private Button buttonClear;
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Reference to the presenter of the terminal.
        /// </summary>
        private ITerminalPresenter myPresenter;

        /// <summary>
        /// Constructs the view of the given presenter.
        /// </summary>
        public TerminalView(ITerminalPresenter presenter)
        {
            // The presenter is stored first because LoadTheme reads the theme through it, and a
            // null presenter there would throw.
            myPresenter = presenter;
            InitializeComponent();
            // This must run after InitializeComponent, since it overwrites the designer's fixed
            // English texts with the resource strings.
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
        /// Send starts disabled and only becomes usable when Synchronize copies the presenter's
        /// SendEnabled. The response box is read-only, multiline and unwrapped, with both scroll
        /// bars, so long replies stay on one line each.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCommand = new System.Windows.Forms.Label();
            this.textBoxCommand = new System.Windows.Forms.TextBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.labelResponse = new System.Windows.Forms.Label();
            this.txtResponse = new System.Windows.Forms.TextBox();
            this.checkBoxShowAll = new System.Windows.Forms.CheckBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.PanelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.labelCommand);
            this.PanelBody.Controls.Add(this.textBoxCommand);
            this.PanelBody.Controls.Add(this.buttonSend);
            this.PanelBody.Controls.Add(this.labelResponse);
            this.PanelBody.Controls.Add(this.txtResponse);
            this.PanelBody.Controls.Add(this.checkBoxShowAll);
            this.PanelBody.Controls.Add(this.buttonClear);
            this.PanelBody.Size = new System.Drawing.Size(560, 372);
            // 
            // labelCommand
            // 
            this.labelCommand.AutoSize = true;
            this.labelCommand.BackColor = System.Drawing.Color.Transparent;
            this.labelCommand.Location = new System.Drawing.Point(12, 9);
            this.labelCommand.Name = "labelCommand";
            this.labelCommand.Size = new System.Drawing.Size(57, 13);
            this.labelCommand.Text = "Command:";
            // 
            // textBoxCommand
            // 
            this.textBoxCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCommand.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCommand.Location = new System.Drawing.Point(12, 27);
            this.textBoxCommand.Name = "textBoxCommand";
            this.textBoxCommand.Size = new System.Drawing.Size(455, 20);
            this.textBoxCommand.TabIndex = 0;
            this.textBoxCommand.TextChanged += new System.EventHandler(this.textBoxCommand_TextChanged);
            this.textBoxCommand.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCommand_KeyPress);
            // 
            // buttonSend
            // 
            this.buttonSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSend.Enabled = false;
            this.buttonSend.Location = new System.Drawing.Point(473, 25);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(75, 23);
            this.buttonSend.TabIndex = 1;
            this.buttonSend.Text = "Send";
            this.buttonSend.UseVisualStyleBackColor = false;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // labelResponse
            // 
            this.labelResponse.AutoSize = true;
            this.labelResponse.BackColor = System.Drawing.Color.Transparent;
            this.labelResponse.Location = new System.Drawing.Point(12, 56);
            this.labelResponse.Name = "labelResponse";
            this.labelResponse.Size = new System.Drawing.Size(58, 13);
            this.labelResponse.Text = "Response:";
            // 
            // txtResponse
            // 
            this.txtResponse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtResponse.BackColor = System.Drawing.Color.White;
            this.txtResponse.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtResponse.Location = new System.Drawing.Point(12, 74);
            this.txtResponse.Multiline = true;
            this.txtResponse.Name = "txtResponse";
            this.txtResponse.ReadOnly = true;
            this.txtResponse.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtResponse.Size = new System.Drawing.Size(536, 257);
            this.txtResponse.TabIndex = 2;
            this.txtResponse.WordWrap = false;
            // 
            // checkBoxShowAll
            // 
            this.checkBoxShowAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxShowAll.AutoSize = true;
            this.checkBoxShowAll.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxShowAll.Location = new System.Drawing.Point(12, 341);
            this.checkBoxShowAll.Name = "checkBoxShowAll";
            this.checkBoxShowAll.Size = new System.Drawing.Size(117, 17);
            this.checkBoxShowAll.TabIndex = 3;
            this.checkBoxShowAll.Text = "Show all responses";
            this.checkBoxShowAll.UseVisualStyleBackColor = false;
            this.checkBoxShowAll.CheckedChanged += new System.EventHandler(this.checkBoxShowAll_CheckedChanged);
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClear.Location = new System.Drawing.Point(473, 337);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 4;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // TerminalView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 400);
            this.MinimumSize = new System.Drawing.Size(300, 250);
            this.Name = "TerminalView";
            this.Text = "Terminal";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TerminalView_FormClosing);
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.ResumeLayout(false);
        }

        private void SetLocalizableResources()
        {
            this.Text = DebugViews.TerminalView_Title;
            labelCommand.Text = DebugViews.TerminalView_Label_Command;
            labelResponse.Text = DebugViews.TerminalView_Label_Response;
            buttonSend.Text = DebugViews.TerminalView_Button_Send;
            buttonClear.Text = DebugViews.TerminalView_Button_Clear;
            checkBoxShowAll.Text = DebugViews.TerminalView_CheckBox_ShowAllRepsonses;
        }

        private void SetToolTips()
        {
            ViewUtilities.SetToolTip(toolTip, textBoxCommand, DebugViews.TerminalView_ToolTip_TextBox_Command);
            ViewUtilities.SetToolTip(toolTip, buttonSend, DebugViews.TerminalView_ToolTip_Button_Send);
            ViewUtilities.SetToolTip(toolTip, buttonClear, DebugViews.TerminalView_ToolTip_Button_Clear);
            ViewUtilities.SetToolTip(toolTip, checkBoxShowAll, DebugViews.TerminalView_ToolTip_CheckBox_ShowAllRepsonses);
        }

        /// <summary>
        /// The theme's icon is used only when it has one; otherwise the form keeps its current
        /// icon. When the theme sets a view background colour other than ColorNull, the panel's
        /// background image is removed so that colour is shown.
        /// </summary>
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
            theme.AddColorToButton(buttonSend);
            theme.AddColorToButton(buttonClear);
            theme.AddColorToTextBox(textBoxCommand);
            theme.AddColorToTextBox(txtResponse);
        }

        /// <summary>
        /// Shows the view, brings it to the front and puts the cursor in the command box.
        /// </summary>
        public void Start()
        {
            // Show alone does not restore a minimized window, so the state is reset before
            // bringing it forward. Focus comes last because a control that is not shown cannot
            // take focus.
            Show();
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            BringToFront();
            textBoxCommand.Focus();
        }

        /// <summary>
        /// Updates the Send button and the show-all box from the presenter.
        /// </summary>
        public void Synchronize()
        {
            // Invoke blocks the calling thread until DataUpdate has run on the UI thread.
            txtResponse.Invoke(new SetFunction(DataUpdate));
        }

        private void DataUpdate()
        {
            buttonSend.Enabled = myPresenter.SendEnabled;
            // When this changes the box, CheckedChanged fires and sends the same value back to the
            // presenter through ClickCheckBoxShowAll.
            checkBoxShowAll.Checked = myPresenter.ShowAll;
        }

        /// <summary>
        /// Replaces the response text with the latest reply.
        /// </summary>
        public void SetTxtOutput(string txt)
        {
            // The whole text is replaced, so earlier output is lost, unlike AppendTxtOutput.
            txtResponse.Invoke(new SetStringFunction(changeTxtOutput), new object[] { txt });
        }

        private void changeTxtOutput(string txt)
        {
            txtResponse.Text = txt;
        }

        /// <summary>
        /// Appends a line the card sent; in show-all mode every line arrives here.
        /// </summary>
        public void AppendTxtOutput(string txt)
        {
            txtResponse.Invoke(new SetStringFunction(appendTxtOutput), new object[] { txt });
        }

        private void appendTxtOutput(string txt)
        {
            // AppendText adds at the end and keeps what is already shown.
            txtResponse.AppendText(txt);
        }

        /// <summary>
        /// Puts the given text in the command box; the presenter empties it after sending.
        /// </summary>
        public void AddStringToCommandTextBox(string command)
        {
            textBoxCommand.Invoke(new SetStringFunction(changeCommandText), new object[] { command });
        }

        private void changeCommandText(string command)
        {
            // Setting Text raises TextChanged, which passes the new command back to the presenter
            // through SetTextCommand.
            textBoxCommand.Text = command;
            // The caret is put after the last character, so further typing continues the inserted
            // command.
            textBoxCommand.SelectionStart = textBoxCommand.TextLength;
        }

        private void textBoxCommand_TextChanged(object sender, EventArgs e)
        {
            // Every change is reported, including ones made in code, so the presenter always holds
            // the text that Send will use.
            myPresenter.SetTextCommand(textBoxCommand.Text);
        }

        private void textBoxCommand_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter sends the command; the presenter reports it handled so no newline is typed.
            e.Handled = myPresenter.PressKey(e.KeyChar);
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonSend();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonClear();
        }

        private void checkBoxShowAll_CheckedChanged(object sender, EventArgs e)
        {
            myPresenter.ClickCheckBoxShowAll(checkBoxShowAll.Checked);
        }

        private void TerminalView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The presenter unsubscribes from the card and forgets this view.
            myPresenter.ClickButtonClose();
        }
    }
}
