/*
 * Shows a single text message and forwards each action on it to the presenter. The presenter
 * supplies the address, time and body, and decides through two flags whether Move and Re-send are
 * enabled. Synchronize, SetFromToLabelText and Stop may run off the UI thread and use Invoke to
 * reach it. Start lets the presenter place the window only while it is not yet visible. F1 in the
 * form or either text box opens a help topic. Every close, whether by button, window frame or
 * Stop, reaches the presenter through FormClosing.
 */
using System;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// Window showing one text message, with the actions on it: new, reply, forward, delete,
    /// move to the saved inbox, re-send, and adding the sender to the phonebook.
    /// </summary>
    public class ReadMessageView : BlankForm, IReadMessageView
    {
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStripMain;
        private ToolStripButton toolStripButtonNew;
        private ToolStripButton toolStripButtonReply;
        private ToolStripButton toolStripButtonForward;
        private ToolStripButton toolStripButtonDelete;
        private ToolStripButton toolStripButtonSave;
        private ToolStripButton toolStripButtonReSend;
        private Label labelFromTo;
        private TextBox textBoxAddress;
        private Button buttonAddToPhonebook;
        private Label labelTime;
        private Label labelTimeValue;
        private TextBox textBoxBody;
        private Button buttonClose;
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Reference to the presenter of the shown message.
        /// </summary>
        private IReadMessagePresenter myPresenter;

        /// <summary>
        /// Constructs the view of the given presenter.
        /// </summary>
        public ReadMessageView(IReadMessagePresenter presenter)
        {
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
        /// The address box stretches sideways, the body stretches both ways, and Close stays at the
        /// bottom right. The window cannot shrink below 320 by 280. Both read-only text boxes share
        /// the form's F1 handler, so help works while either one has focus. Manual start position
        /// leaves placement to Start.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReply = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonForward = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReSend = new System.Windows.Forms.ToolStripButton();
            this.labelFromTo = new System.Windows.Forms.Label();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.buttonAddToPhonebook = new System.Windows.Forms.Button();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelTimeValue = new System.Windows.Forms.Label();
            this.textBoxBody = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.PanelBody.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.labelFromTo);
            this.PanelBody.Controls.Add(this.textBoxAddress);
            this.PanelBody.Controls.Add(this.buttonAddToPhonebook);
            this.PanelBody.Controls.Add(this.labelTime);
            this.PanelBody.Controls.Add(this.labelTimeValue);
            this.PanelBody.Controls.Add(this.textBoxBody);
            this.PanelBody.Controls.Add(this.buttonClose);
            this.PanelBody.Controls.Add(this.toolStripMain);
            this.PanelBody.Size = new System.Drawing.Size(400, 302);
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonReply,
            this.toolStripButtonForward,
            this.toolStripButtonDelete,
            this.toolStripButtonSave,
            this.toolStripButtonReSend});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(400, 25);
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.Image = Properties.Resources.sms_new;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Text = "New";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
            // 
            // toolStripButtonReply
            // 
            this.toolStripButtonReply.Image = Properties.Resources.sms_reply;
            this.toolStripButtonReply.Name = "toolStripButtonReply";
            this.toolStripButtonReply.Text = "Reply";
            this.toolStripButtonReply.Click += new System.EventHandler(this.toolStripButtonReply_Click);
            // 
            // toolStripButtonForward
            // 
            this.toolStripButtonForward.Image = Properties.Resources.sms_forward;
            this.toolStripButtonForward.Name = "toolStripButtonForward";
            this.toolStripButtonForward.Text = "Forward";
            this.toolStripButtonForward.Click += new System.EventHandler(this.toolStripButtonForward_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.Image = Properties.Resources.delete_16x;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.Image = Properties.Resources.sms_move;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Text = "Move";
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            // 
            // toolStripButtonReSend
            // 
            this.toolStripButtonReSend.Name = "toolStripButtonReSend";
            this.toolStripButtonReSend.Text = "Re-send";
            this.toolStripButtonReSend.Click += new System.EventHandler(this.toolStripButtonReSend_Click);
            // 
            // labelFromTo
            // 
            this.labelFromTo.AutoSize = true;
            this.labelFromTo.BackColor = System.Drawing.Color.Transparent;
            this.labelFromTo.Location = new System.Drawing.Point(12, 39);
            this.labelFromTo.Name = "labelFromTo";
            this.labelFromTo.Size = new System.Drawing.Size(33, 13);
            this.labelFromTo.Text = "From:";
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAddress.Location = new System.Drawing.Point(60, 36);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.ReadOnly = true;
            this.textBoxAddress.Size = new System.Drawing.Size(222, 20);
            this.textBoxAddress.TabIndex = 0;
            this.textBoxAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // buttonAddToPhonebook
            // 
            this.buttonAddToPhonebook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddToPhonebook.Location = new System.Drawing.Point(288, 34);
            this.buttonAddToPhonebook.Name = "buttonAddToPhonebook";
            this.buttonAddToPhonebook.Size = new System.Drawing.Size(100, 23);
            this.buttonAddToPhonebook.TabIndex = 1;
            this.buttonAddToPhonebook.Text = "Add to Phonebook";
            this.buttonAddToPhonebook.UseVisualStyleBackColor = false;
            this.buttonAddToPhonebook.Click += new System.EventHandler(this.buttonAddToPhonebook_Click);
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.BackColor = System.Drawing.Color.Transparent;
            this.labelTime.Location = new System.Drawing.Point(12, 65);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(33, 13);
            this.labelTime.Text = "Date:";
            // 
            // labelTimeValue
            // 
            this.labelTimeValue.AutoSize = true;
            this.labelTimeValue.BackColor = System.Drawing.Color.Transparent;
            this.labelTimeValue.Location = new System.Drawing.Point(57, 65);
            this.labelTimeValue.Name = "labelTimeValue";
            this.labelTimeValue.Size = new System.Drawing.Size(0, 13);
            // 
            // textBoxBody
            // 
            this.textBoxBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBody.Location = new System.Drawing.Point(12, 86);
            this.textBoxBody.Multiline = true;
            this.textBoxBody.Name = "textBoxBody";
            this.textBoxBody.ReadOnly = true;
            this.textBoxBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxBody.Size = new System.Drawing.Size(376, 172);
            this.textBoxBody.TabIndex = 2;
            this.textBoxBody.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(313, 267);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ReadMessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 330);
            this.MinimumSize = new System.Drawing.Size(320, 280);
            this.Name = "ReadMessageView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Read Message";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReadMessageView_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.ResumeLayout(false);
        }

        private void SetLocalizableResources()
        {
            toolStripButtonNew.Text = MessagesViews.MessagesView_MenuItem_New;
            toolStripButtonReply.Text = MessagesViews.MessagesView_MenuItem_Reply;
            toolStripButtonForward.Text = MessagesViews.MessagesView_MenuItem_Forward;
            toolStripButtonDelete.Text = MessagesViews.MessagesView_MenuItem_Delete;
            toolStripButtonSave.Text = MessagesViews.MessagesView_MenuItem_Move;
            toolStripButtonReSend.Text = MessagesViews.MessagesView_MenuItem_ReSend;
            // A colon is appended to each resource string. SetFromToLabelText can later replace
            // the "From:" caption.
            labelFromTo.Text = MiscStrings.From + ":";
            labelTime.Text = MessagesViews.MessagesView_Grid_ColumnHeader_Date + ":";
        }

        private void SetToolTips()
        {
            toolStripButtonNew.ToolTipText = MessagesViews.MessagesView_ToolTip_ToolStripButton_New;
            toolStripButtonReply.ToolTipText = MessagesViews.MessagesView_ToolTip_ToolStripButton_Reply;
            toolStripButtonForward.ToolTipText = MessagesViews.MessagesView_ToolTip_ToolStripButton_Forward;
            toolStripButtonDelete.ToolTipText = MessagesViews.MessagesView_ToolTip_ToolStripButton_Delete;
            toolStripButtonSave.ToolTipText = MessagesViews.MessagesView_ToolTip_ToolStripButton_Save;
            toolStripButtonReSend.ToolTipText = MessagesViews.MessagesView_ToolTip_ToolStripButton_ReSend;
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
            theme.AddColorToToolStrip(toolStripMain);
            theme.AddColorToTextBox(textBoxAddress);
            theme.AddColorToTextBox(textBoxBody);
            theme.AddColorToButton(buttonAddToPhonebook);
            theme.AddColorToButton(buttonClose);
        }

        /// <summary>
        /// Shows the view; the first time it is placed over the messages window.
        /// </summary>
        public void Start()
        {
            // Only a window that is not yet showing is positioned by the presenter. Later calls
            // leave it where the user moved it.
            if (!Visible)
            {
                myPresenter.CenterOnMessagesView();
            }
            Show();
            // Restores a minimized window so that BringToFront brings it into view.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            BringToFront();
        }

        /// <summary>
        /// Closes the view after the message was deleted or re-sent.
        /// </summary>
        public void Stop()
        {
            // Invoke blocks the caller until Close has run on the UI thread.
            Invoke(new SetFunction(Close));
        }

        /// <summary>
        /// Shows the message and which actions it allows.
        /// </summary>
        public void Synchronize()
        {
            // Marshals the refresh onto the thread that owns the body box and waits for it to
            // finish.
            textBoxBody.Invoke(new SetFunction(DataUpdate));
        }

        private void DataUpdate()
        {
            // All three values are read from the presenter on each call, so a refresh always
            // reflects the presenter's current message.
            textBoxAddress.Text = myPresenter.Address;
            labelTimeValue.Text = myPresenter.Time;
            textBoxBody.Text = myPresenter.Body;
            // Only a message in the SIM inbox can be moved, and only a failed one re-sent.
            toolStripButtonSave.Enabled = myPresenter.SaveAllowed;
            toolStripButtonReSend.Enabled = myPresenter.SendFailed;
        }

        /// <summary>
        /// Sets the label before the address: "From:" for received, "To:" for sent messages.
        /// </summary>
        public void SetFromToLabelText(string newText)
        {
            // The new caption is passed to the delegate inside the argument array.
            labelFromTo.Invoke(new SetStringFunction(ChangeFromToLabel), new object[] { newText });
        }

        private void ChangeFromToLabel(string newText)
        {
            labelFromTo.Text = newText;
        }

        /// <summary>
        /// Asks whether the message may be deleted; only Yes deletes it.
        /// </summary>
        public DialogResult PopupConfirmDeleteMessage()
        {
            // Returns the user's choice unchanged, and the caller acts on it.
            return MessageBox.Show(Card.Resources.Messages.ReadMessage_Message_DeleteMessage,
                MiscStrings.MessageBoxCaption_ConfirmAction,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        private void toolStripButtonNew_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonNew();
        }

        private void toolStripButtonReply_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonReply();
        }

        private void toolStripButtonForward_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonForward();
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonDelete();
        }

        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonSave();
        }

        private void toolStripButtonReSend_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonReSend();
        }

        private void buttonAddToPhonebook_Click(object sender, EventArgs e)
        {
            // Uses the presenter's address rather than the text box contents; the box is read-only
            // anyway.
            myPresenter.AddToAddressBook(myPresenter.Address);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so this path also reaches ClickButtonClose.
            Close();
        }

        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // Any key other than F1 is ignored. The help topic name is fixed.
                myPresenter.ClickMenuHelp(this, "messages_overview.htm");
            }
        }

        private void ReadMessageView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The button, the window frame and Stop all end up here.
            myPresenter.ClickButtonClose();
        }
    }
}
