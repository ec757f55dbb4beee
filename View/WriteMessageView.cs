/*
 * Windows Forms view of a message being written that keeps no message state of its own: each edit
 * to the recipient box, the text box or the status-report box goes straight to the presenter, and
 * the presenter pushes its state back through Synchronize and SynchronizeMessage. Those two, like
 * Stop and SetBodyFocus, run their work through Invoke, so they can be called from a thread other
 * than the UI one, but the window handle must already exist. The text runs in a loop: a change
 * asks the presenter to count characters, which may shorten the text, then hands the text over,
 * and a body pushed by the presenter sets the box and so enters that loop again. A flag keeps
 * recipient text pushed by the presenter from being sent back to it.
 */
using System;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// Window for writing a text message: recipients, text with its character count, status
    /// report request, and Send.
    /// </summary>
    public class WriteMessageView : BlankForm, IWriteMessageView
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelTo;
        private TextBox textBoxAddress;
        private Button buttonAddress;
        private TextBox textBoxBody;
        private Label labelCharacters;
        private CheckBox checkBoxStatusReport;
        private Button buttonSend;
        private Button buttonCancel;
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Reference to the presenter of the message being written.
        /// </summary>
        private IWriteMessagePresenter myPresenter;

        /// <summary>
        /// True while DataUpdate writes the recipients, so that the presenter's own text is not
        /// handed back to it (which would rebuild its recipient list without the names).
        /// </summary>
        private bool myUpdatingAddress;

        /// <summary>
        /// Constructs the view of the given presenter.
        /// </summary>
        public WriteMessageView(IWriteMessagePresenter presenter)
        {
            // Stored before anything else because LoadTheme reads the theme through the presenter.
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

        private void InitializeComponent()
        {
            this.labelTo = new System.Windows.Forms.Label();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.buttonAddress = new System.Windows.Forms.Button();
            this.textBoxBody = new System.Windows.Forms.TextBox();
            this.labelCharacters = new System.Windows.Forms.Label();
            this.checkBoxStatusReport = new System.Windows.Forms.CheckBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.PanelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.labelTo);
            this.PanelBody.Controls.Add(this.textBoxAddress);
            this.PanelBody.Controls.Add(this.buttonAddress);
            this.PanelBody.Controls.Add(this.textBoxBody);
            this.PanelBody.Controls.Add(this.labelCharacters);
            this.PanelBody.Controls.Add(this.checkBoxStatusReport);
            this.PanelBody.Controls.Add(this.buttonSend);
            this.PanelBody.Controls.Add(this.buttonCancel);
            this.PanelBody.Size = new System.Drawing.Size(400, 302);
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.BackColor = System.Drawing.Color.Transparent;
            this.labelTo.Location = new System.Drawing.Point(12, 15);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(23, 13);
            this.labelTo.Text = "To:";
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAddress.Location = new System.Drawing.Point(50, 12);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(257, 20);
            this.textBoxAddress.TabIndex = 0;
            this.textBoxAddress.TextChanged += new System.EventHandler(this.textBoxAddress_TextChanged);
            this.textBoxAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // buttonAddress
            // 
            this.buttonAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddress.Location = new System.Drawing.Point(313, 10);
            this.buttonAddress.Name = "buttonAddress";
            this.buttonAddress.Size = new System.Drawing.Size(75, 23);
            this.buttonAddress.TabIndex = 1;
            this.buttonAddress.Text = "To...";
            this.buttonAddress.UseVisualStyleBackColor = false;
            this.buttonAddress.Click += new System.EventHandler(this.buttonAddress_Click);
            // 
            // textBoxBody
            // 
            this.textBoxBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBody.Location = new System.Drawing.Point(12, 41);
            this.textBoxBody.Multiline = true;
            this.textBoxBody.Name = "textBoxBody";
            this.textBoxBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxBody.Size = new System.Drawing.Size(376, 172);
            this.textBoxBody.TabIndex = 2;
            this.textBoxBody.TextChanged += new System.EventHandler(this.textBoxBody_TextChanged);
            this.textBoxBody.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelCharacters
            // 
            this.labelCharacters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCharacters.BackColor = System.Drawing.Color.Transparent;
            this.labelCharacters.Location = new System.Drawing.Point(12, 218);
            this.labelCharacters.Name = "labelCharacters";
            this.labelCharacters.Size = new System.Drawing.Size(376, 16);
            // 
            // checkBoxStatusReport
            // 
            this.checkBoxStatusReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxStatusReport.AutoSize = true;
            this.checkBoxStatusReport.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxStatusReport.Location = new System.Drawing.Point(12, 240);
            this.checkBoxStatusReport.Name = "checkBoxStatusReport";
            this.checkBoxStatusReport.Size = new System.Drawing.Size(131, 17);
            this.checkBoxStatusReport.TabIndex = 3;
            this.checkBoxStatusReport.Text = "Request status report";
            this.checkBoxStatusReport.UseVisualStyleBackColor = false;
            this.checkBoxStatusReport.CheckedChanged += new System.EventHandler(this.checkBoxStatusReport_CheckedChanged);
            // 
            // buttonSend
            // 
            this.buttonSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSend.Enabled = false;
            this.buttonSend.Location = new System.Drawing.Point(232, 267);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(75, 23);
            this.buttonSend.TabIndex = 4;
            this.buttonSend.Text = "Send";
            this.buttonSend.UseVisualStyleBackColor = false;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(313, 267);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // WriteMessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 330);
            this.MinimumSize = new System.Drawing.Size(320, 280);
            this.Name = "WriteMessageView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "New Message";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WriteMessageView_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.ResumeLayout(false);
        }

        private void SetLocalizableResources()
        {
            // Only these two captions are replaced; the other controls keep the texts set in
            // InitializeComponent.
            labelTo.Text = MiscStrings.To + ":";
            buttonCancel.Text = MessagesViews.WriteMessageTo_View_Button_Cancel;
        }

        private void SetToolTips()
        {
            // The address button opens the recipient picker, whose title says what it does.
            ViewUtilities.SetToolTip(toolTip, buttonAddress, MessagesViews.WriteMessageTo_View_Title);
        }

        private void LoadTheme()
        {
            ITheme theme = myPresenter.PresenterCore.Theme;
            if (theme.ApplicationIconIcon != null)
            {
                Icon = theme.ApplicationIconIcon;
            }
            LoadTheme(theme);
            // When the theme gives a background colour, the panel's background image is dropped so
            // that colour can show.
            if (theme.ColorAllViewBackground != theme.ColorNull)
            {
                PanelBody.BackgroundImage = null;
            }
            theme.AddColorToForm(this);
            theme.AddColorToTextBox(textBoxAddress);
            theme.AddColorToTextBox(textBoxBody);
            theme.AddColorToButton(buttonAddress);
            theme.AddColorToButton(buttonSend);
            theme.AddColorToButton(buttonCancel);
        }

        /// <summary>
        /// Shows the view; the first time it is placed over the messages window.
        /// </summary>
        public void Start()
        {
            // Visible is false before the first Show, so the presenter places the window then, and
            // a later Start leaves it where the user moved it.
            if (!Visible)
            {
                myPresenter.CenterOnMessagesView();
            }
            Show();
            // Restored first, since BringToFront alone does not show a minimized window.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            BringToFront();
        }

        /// <summary>
        /// Closes the view; the presenter calls this once the message is sent.
        /// </summary>
        public void Stop()
        {
            // Close raises FormClosing, so the presenter hears about this close through
            // ClickButtonClose as well.
            Invoke(new SetFunction(Close));
        }

        /// <summary>
        /// Puts the cursor at the end of the text.
        /// </summary>
        public void SetBodyFocus()
        {
            textBoxBody.Invoke(new SetFunction(FocusBody));
        }

        private void FocusBody()
        {
            textBoxBody.Focus();
            textBoxBody.SelectionStart = textBoxBody.TextLength;
        }

        /// <summary>
        /// Updates recipients, Send button and status report box from the presenter.
        /// </summary>
        public void Synchronize()
        {
            textBoxAddress.Invoke(new SetFunction(DataUpdate));
        }

        private void DataUpdate()
        {
            // Only a different text is written back, so typing keeps its cursor position.
            string address = myPresenter.Address ?? string.Empty;
            if (textBoxAddress.Text != address)
            {
                // Setting Text raises TextChanged at once, inside this bracket, where the flag
                // stops the handler.
                myUpdatingAddress = true;
                textBoxAddress.Text = address;
                myUpdatingAddress = false;
            }
            // MaxLength limits only typing; text set in code, as MessageUpdate does, is not cut by
            // it.
            textBoxBody.MaxLength = myPresenter.MaxLength;
            buttonSend.Enabled = myPresenter.SendAllowed;
            // CheckedChanged fires only if the value really changes, and then writes the same
            // value back to the presenter.
            checkBoxStatusReport.Checked = myPresenter.CheckChangedStatusReport;
        }

        /// <summary>
        /// Loads the text from the presenter (which may have cut it to the longest message) and
        /// recounts its characters.
        /// </summary>
        public void SynchronizeMessage()
        {
            textBoxBody.Invoke(new SetFunction(MessageUpdate));
        }

        private void MessageUpdate()
        {
            string body = myPresenter.Body ?? string.Empty;
            if (textBoxBody.Text != body)
            {
                // The change event counts the characters of the new text.
                textBoxBody.Text = body;
                textBoxBody.SelectionStart = textBoxBody.TextLength;
            }
            else
            {
                // Setting the same text raises no TextChanged, so the count is refreshed here
                // instead.
                CountCharacters();
            }
        }

        /// <summary>
        /// Lets the presenter count parts and characters left. A character that the allowed
        /// character sets cannot carry is taken off again.
        /// </summary>
        private void CountCharacters()
        {
            string text = textBoxBody.Text;
            string message = labelCharacters.Text;
            // On true the presenter has put the label text in message; on false it has shortened
            // text, and setting it raises TextChanged again, which recounts the shorter text.
            if (myPresenter.CalculateChar(ref text, ref message))
            {
                labelCharacters.Text = message;
            }
            else
            {
                textBoxBody.Text = text;
                textBoxBody.SelectionStart = textBoxBody.TextLength;
            }
        }

        private void textBoxBody_TextChanged(object sender, EventArgs e)
        {
            CountCharacters();
            // Read after counting, so the presenter gets the text as CountCharacters left it.
            myPresenter.SetTextBody(textBoxBody.Text);
        }

        private void textBoxAddress_TextChanged(object sender, EventArgs e)
        {
            if (!myUpdatingAddress)
            {
                myPresenter.SetTextAddress(textBoxAddress.Text);
            }
        }

        private void checkBoxStatusReport_CheckedChanged(object sender, EventArgs e)
        {
            myPresenter.CheckChangedStatusReport = checkBoxStatusReport.Checked;
        }

        private void buttonAddress_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonAddress();
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonSend();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // FormClosing reports this close to the presenter.
            Close();
        }

        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // The presenter picks the page for a new message, a reply or a forward.
                myPresenter.ClickMenuHelp(this, "create_message.htm");
            }
        }

        private void WriteMessageView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close passes here, whether from Cancel, Stop or the title bar.
            myPresenter.ClickButtonClose();
        }
    }
}
