/*
 * Acts as the form half of a view and presenter pair for text messages: user actions on buttons,
 * menus, the folder tree and the grid are passed to IMessagesPresenter, and the presenter pushes
 * state back through the public methods. Synchronize, AddMessage, UpdateMessage, DeleteMessage and
 * ClearMessages go through Control.Invoke, so they may be called from other threads and run the
 * real work on the UI thread. Grid rows act as message references: AddRow gives each new row to
 * the presenter, and later updates and deletes receive that same row back. Folder headings come
 * from a map keyed by MessageFolder.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Presenter;
using System.Drawing;
using Gardetix.TeldaLor.Pcsw.View.Properties;
using Gardetix.TeldaLor.Pcsw.View.Resources;
using Gardetix.TeldaLor.Pcsw.Card.Resources;
using System.Collections.Generic;

namespace Gardetix.TeldaLor.Pcsw.View
{
	public partial class MessagesView : BlankForm, IMessagesView
	{
		/// <summary>
		/// Matches AddRow and UpdateRow so either can be handed to Control.Invoke with its five
		/// arguments packed in an object array.
		/// </summary>
		public delegate void AddMessageFunction(object reference, int index, string time, string name, string text);

		/// <summary>
		/// Set once in the constructor; every command and every enable or count query goes through
		/// it.
		/// </summary>
		private IMessagesPresenter myPresenter = null;
        /// <summary>
        /// DataUpdate looks up the active folder here, so a folder value without an entry would
        /// throw KeyNotFoundException; the constructor adds four.
        /// </summary>
        private Dictionary<MessageFolder, string> foldernames = new Dictionary<MessageFolder, string>();
        /// <summary>
        /// Index of the first selected row, or -1 when nothing is selected; kept by the
        /// SelectionChanged handler and used by UpdateMessageImage as a has-selection flag.
        /// </summary>
        private int myRowIndex = -1;

		public MessagesView(IMessagesPresenter presenter)
		{
			myPresenter = presenter;

			// Must come first, because every line below touches controls it creates.
			InitializeComponent();

            //set various colors defined in the view skin
            dataGridViewMessages.BackgroundColor = ViewSkin.BackgroundColor;
            menuStripMain.BackColor = ViewSkin.ToolStripColor;
            toolStripMain.BackColor = ViewSkin.ToolStripColor;

			// AddStrip cuts the bitmap into images as wide as ImageSize, 16 pixels here, so a
			// strip 64 pixels wide would give four images indexed 0 to 3.
			imageListMessage.Images.AddStrip(Properties.Resources.sms_small_envelopes);

            foldernames.Add(MessageFolder.SimInbox, MessagesViews.MessagesView_TreeViewNode_SimInbox);
            foldernames.Add(MessageFolder.Received, MessagesViews.MessagesView_TreeViewNode_SavedInbox);
            foldernames.Add(MessageFolder.Sent, MessagesViews.MessagesView_TreeViewNode_Sent);
            foldernames.Add(MessageFolder.Outbox, MessagesViews.MessagesView_TreeViewNode_Outbox);

            // If the theme applied in LoadTheme sets colors on the grid or strips, its values win
            // over the ViewSkin colors above because it runs last.
            SetLocalizableResources();
            SetToolTips();
            LoadTheme();
		}

        /// <summary>
        /// Replaces the designer texts with localized strings. Tree nodes are addressed by
        /// position, which relies on the designer order SIM inbox, saved inbox, sent, outbox;
        /// UpdateMessageBoxUsageCounts later rewrites nodes 0, 1 and 3 with counts appended.
        /// </summary>
        private void SetLocalizableResources()
        {
            //application title
            Text = MessagesViews.MessagesView_Title;

            //tool strip
            toolStripButtonNew.Text = MessagesViews.MessagesView_MenuItem_New;
            toolStripButtonReply.Text = MessagesViews.MessagesView_MenuItem_Reply;
            toolStripButtonForward.Text = MessagesViews.MessagesView_MenuItem_Forward;
            toolStripButtonDelete.Text = MessagesViews.MessagesView_MenuItem_Delete;
            toolStripMenuItemReSend.Text = MessagesViews.MessagesView_MenuItem_ReSend;
            toolStripButtonReSend.Text = MessagesViews.MessagesView_MenuItem_ReSend;
            toolStripButtonCopy.Text = MessagesViews.MessagesView_MenuItem_Copy;
            
            //menus
            toolStripMenuItemFile.Text = MessagesViews.MessagesView_MenuItem_File;
            toolStripMenuItemHelp.Text = MessagesViews.MessagesView_MenuItem_Help;
            toolStripMenuItemNew.Text = MessagesViews.MessagesView_MenuItem_New;
            toolStripMenuItemOpen.Text = MessagesViews.MessagesView_MenuItem_Open;
            toolStripMenuItemExit.Text = MessagesViews.MessagesView_MenuItem_Exit;
            toolStripMenuItemAboutWirelessManager.Text = MessagesViews.MessagesView_MenuItem_AboutWirelessManager;
            toolStripMenuItemAboutMessages.Text = MessagesViews.MessagesView_MenuItem_AboutThisWindow;
            // The save button and save menu item both take the Move text.
            toolStripButtonSave.Text = MessagesViews.MessagesView_MenuItem_Move;
            toolStripMenuItemReply.Text = MessagesViews.MessagesView_MenuItem_Reply;
            toolStripMenuItemForward.Text = MessagesViews.MessagesView_MenuItem_Forward;
            toolStripMenuItemDelete.Text = MessagesViews.MessagesView_MenuItem_Delete;
            toolStripMenuItemSave.Text = MessagesViews.MessagesView_MenuItem_Move;

            //grid
            columnFrom.HeaderText = MiscStrings.From;
            columnMessage.HeaderText = MessagesViews.MessagesView_Grid_ColumnHeader_Message;
            columnDate.HeaderText = MessagesViews.MessagesView_Grid_ColumnHeader_Date;

            //tree view
            treeViewFolders.Nodes[0].Text = MessagesViews.MessagesView_TreeViewNode_SimInbox;
            treeViewFolders.Nodes[1].Text = MessagesViews.MessagesView_TreeViewNode_SavedInbox;
            treeViewFolders.Nodes[2].Text = MessagesViews.MessagesView_TreeViewNode_Sent;
            treeViewFolders.Nodes[3].Text = MessagesViews.MessagesView_TreeViewNode_Outbox;
        }

        private void LoadTheme()
        {
            LoadThemeImages();
            LoadThemeColors();
        }

        private void LoadThemeImages()
        {
            // The designer icon is kept when the theme supplies none.
            if (myPresenter.PresenterCore.Theme.ApplicationIconIcon != null)
            {
                Icon = myPresenter.PresenterCore.Theme.ApplicationIconIcon;                
            }

            LoadTheme(myPresenter.PresenterCore.Theme);
        }

        private void LoadThemeColors()
        {
            // When the theme defines a real background color, the panel's background image is
            // dropped so that color can show.
            if (myPresenter.PresenterCore.Theme.ColorAllViewBackground != myPresenter.PresenterCore.Theme.ColorNull)
            {
                PanelBody.BackgroundImage = null;
            }

            myPresenter.PresenterCore.Theme.AddColorToForm(this);
            myPresenter.PresenterCore.Theme.AddColorToMenuStrip(menuStripMain);
            myPresenter.PresenterCore.Theme.AddColorToToolStrip(toolStripMain);
            myPresenter.PresenterCore.Theme.AddColorToStatusStrip(messagesViewStatusStrip);
            myPresenter.PresenterCore.Theme.AddColorToToolStripStatusLabel(statusLabel);
            myPresenter.PresenterCore.Theme.AddColorToDataGridView(dataGridViewMessages);
            myPresenter.PresenterCore.Theme.AddColorToTextMessagesLeftPanel(treeViewFolders);
        }

		private void SetToolTips()
		{
            toolStripButtonNew.ToolTipText = MessagesViews.MessagesView_ToolTip_ToolStripButton_New;
            toolStripButtonReply.ToolTipText = MessagesViews.MessagesView_ToolTip_ToolStripButton_Reply;
            toolStripButtonForward.ToolTipText = MessagesViews.MessagesView_ToolTip_ToolStripButton_Forward;
            toolStripButtonDelete.ToolTipText = MessagesViews.MessagesView_ToolTip_ToolStripButton_Delete;
            toolStripButtonCopy.ToolTipText = MessagesViews.MessagesView_ToolTip_ToolStripButton_Copy;
            toolStripButtonReSend.ToolTipText = MessagesViews.MessagesView_ToolTip_ToolStripButton_ReSend;
            toolStripButtonSave.ToolTipText = MessagesViews.MessagesView_ToolTip_ToolStripButton_Save;
		}

        /// <summary>
        /// Restores a minimized window before raising it, so calling this on an already open window
        /// brings it back to view.
        /// </summary>
        public void Start()
		{
			Show();
            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
			BringToFront();
		}

		public void Synchronize()
		{
            // Invoke runs DataUpdate on the thread that owns the grid and blocks the caller until
            // it finishes.
            dataGridViewMessages.Invoke(new SetFunction(DataUpdate));
		}

		private void DataUpdate()
		{
			// Delete and Open follow ActionsAllowed, Save and Copy follow SaveAllowed, and Reply
			// and Forward need a single selection; New is never disabled here.
			toolStripButtonDelete.Enabled = myPresenter.ActionsAllowed;
            toolStripButtonSave.Enabled = myPresenter.SaveAllowed;
            toolStripButtonCopy.Enabled = myPresenter.SaveAllowed;
            toolStripMenuItemOpen.Enabled = myPresenter.ActionsAllowed;
            toolStripMenuItemDelete.Enabled = myPresenter.ActionsAllowed;
            toolStripMenuItemSave.Enabled = myPresenter.SaveAllowed;
            toolStripMenuItemCopy.Enabled = myPresenter.SaveAllowed;
            toolStripButtonForward.Enabled = myPresenter.SingleSelectionActionsAllowed;
            toolStripButtonReply.Enabled = myPresenter.SingleSelectionActionsAllowed;
            toolStripMenuItemReply.Enabled = myPresenter.SingleSelectionActionsAllowed;
            toolStripMenuItemForward.Enabled = myPresenter.SingleSelectionActionsAllowed;

            labelFolder.Text = foldernames[myPresenter.ActiveMessageFolder];

            // Received folders label the address column From; Sent and Outbox label it To.
            if ((myPresenter.ActiveMessageFolder == MessageFolder.SimInbox) || (myPresenter.ActiveMessageFolder == MessageFolder.Received))
            {
                columnFrom.HeaderText = MiscStrings.From;
            }
            else
            {
                columnFrom.HeaderText = MiscStrings.To;
            }            

            // ReSend is enabled only while the Outbox is shown and the presenter reports a send
            // failure; every other folder forces both controls off.
            if (myPresenter.ActiveMessageFolder == MessageFolder.Outbox)
            {
                toolStripMenuItemReSend.Enabled = myPresenter.SendFailure;
                toolStripButtonReSend.Enabled = toolStripMenuItemReSend.Enabled;
            }
            else
            {
                toolStripMenuItemReSend.Enabled = false;
                toolStripButtonReSend.Enabled = false;
            }
            
            // Counts are refreshed on each sync, then the status line shows the failure text or is
            // cleared.
            UpdateMessageBoxUsageCounts();
            if (myPresenter.SendFailure)
            {
                statusLabel.Text = MessagesViews.MessagesView_Status_FailedToSend;
            }
            else
            {
                statusLabel.Text = string.Empty;
            }
		}

        //
        //Update the messages count displayed beside each folder
        //
        public void UpdateMessageBoxUsageCounts()
        {
            // With 2 unread messages and 40 percent of the SIM store in use, node 0 reads SIM
            // Inbox (2/40%); node 2, Sent, keeps its plain text.
            treeViewFolders.Nodes[0].Text = MessagesViews.MessagesView_TreeViewNode_SimInbox + " (" + myPresenter.UnreadSimMessageCount + "/" + myPresenter.SimInboxPercentUsed + "%)";
            treeViewFolders.Nodes[1].Text = MessagesViews.MessagesView_TreeViewNode_SavedInbox + " (" + myPresenter.UnreadSavedMessageCount + "/" + myPresenter.SavedMessageCount + ")";
            treeViewFolders.Nodes[3].Text = MessagesViews.MessagesView_TreeViewNode_Outbox + " (" + myPresenter.UnsentMessageCount + ")";
        }

        public void AddMessage(object reference, int imageIndex, string time, string name, string text)
        {
            // Label and grid share the UI thread, so invoking on the label reaches the grid's
            // thread too.
            labelFolder.Invoke(new AddMessageFunction(AddRow), new object[] { reference, imageIndex, time, name, text });
        }

        private void AddRow(object reference, int imageIndex, string time, string name, string text)
        {
            Log.View("Messages AddRow " + text);

            // Rows.Add() appends an empty row and returns its index; its cells are then filled in
            // column order.
            int index = dataGridViewMessages.Rows.Add();
            DataGridViewRow row = dataGridViewMessages.Rows[index];
            // imageIndex must lie within the image list, otherwise the indexer throws
            // ArgumentOutOfRangeException.
            row.Cells[0].Value = imageListMessage.Images[imageIndex];
            row.Cells[1].Value = name;
            // Line breaks and tabs each become one space so the text stays on one grid line;
            // Hi\r\nthere becomes Hi, two spaces, there.
            text = text.Replace('\r', ' ');
            text = text.Replace('\n', ' ');
            text = text.Replace('\t', ' ');
            row.Cells[2].Value = text;
            row.Cells[3].Value = time;

            UpdateMessageBoxUsageCounts();
            // The presenter keeps this row object as the message reference; the sort that follows
            // moves rows but keeps the same object.
            myPresenter.AddMessageSuccess(reference, row);
            // Column 3 holds the time as a string, so the descending sort compares the text of the
            // times.
            dataGridViewMessages.Sort(dataGridViewMessages.Columns[3], ListSortDirection.Descending);
        }

        public void UpdateMessageImage()
        {
            // Only tells whether a selection exists; the row changed is the first selected row,
            // which is set to image 1.
            if (this.myRowIndex > -1)
            {
                DataGridViewRow row = dataGridViewMessages.SelectedRows[0];
                row.Cells[0].Value = imageListMessage.Images[1];

                 dataGridViewMessages.Refresh();
            }
        }

        public void UpdateMessage(object reference, int imageIndex, string time, string name, string text)
        {
            labelFolder.Invoke(new AddMessageFunction(UpdateRow), new object[] { reference, imageIndex, time, name, text });
        }

        private void UpdateRow(object reference, int imageIndex, string time, string name, string text)
        {
            Log.View("Messages UpdateRow " +text);
            // A reference that is not a grid row leaves every cell untouched, but the counts and
            // the sort still run.
            DataGridViewRow row = reference as DataGridViewRow;

            if (row != null)
            {
                row.Cells[0].Value = imageListMessage.Images[imageIndex];
                row.Cells[1].Value = name;
                text = text.Replace('\r', ' ');
                text = text.Replace('\n', ' ');
                text = text.Replace('\t', ' ');
                row.Cells[2].Value = text;
                row.Cells[3].Value = time;
            }

            UpdateMessageBoxUsageCounts();
            dataGridViewMessages.Sort(dataGridViewMessages.Columns[3], ListSortDirection.Descending);
        }

        /// <summary>
        /// Shape of the single-argument methods passed to Invoke by DeleteMessage.
        /// </summary>
        public delegate void MessageFunction(object row);

        public void DeleteMessage(object identifier)
        {
            labelFolder.Invoke(new MessageFunction(DeleteRow), new object[] {identifier});
        }

        private void DeleteRow(object identifier)
        {
            // identifier is expected to be a row that AddRow gave to the presenter.
            DataGridViewRow row = identifier as DataGridViewRow;
            dataGridViewMessages.Rows.Remove(row);
            // If rows were still selected this raises SelectionChanged, so the presenter learns of
            // the empty selection.
            dataGridViewMessages.ClearSelection();
            UpdateMessageBoxUsageCounts();
        }

		public void ClearMessages()
		{
            labelFolder.Invoke(new SetFunction(EraseMessages));
		}

        private void EraseMessages()
        {
            // Clearing a grid that had a selection also raises SelectionChanged.
            dataGridViewMessages.Rows.Clear();
            UpdateMessageBoxUsageCounts();
        }

		public DialogResult PopupConfirmDeleteMessage()
		{
            // The count in the question is the number of rows selected when the dialog opens; the
            // caller gets Yes or No.
            return MessageBox.Show(string.Format(Card.Resources.Messages.Messages_Message_DeleteSelectedMessages, dataGridViewMessages.SelectedRows.Count),
                MiscStrings.MessageBoxCaption_ConfirmAction,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);            
        }  
        
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Passes the node Name, not its Text, so the key stays the same whatever language or
            // count suffix is shown.
            myPresenter.ClickTreeNode(e.Node.Name);
        }

		private void toolStripNew_Click(object sender, EventArgs e)
		{
			myPresenter.ClickButtonNew();
		}

		private void toolStripReply_Click(object sender, EventArgs e)
		{
			myPresenter.ClickButtonReply();
		}

		private void toolStripForward_Click(object sender, EventArgs e)
		{
			myPresenter.ClickButtonForward();
		}

        private void toolStripDelete_Click(object sender, EventArgs e)
        {
			myPresenter.ClickButtonDelete();
        }

        private void myDataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
           // A RowIndex of -1 is the column header, so double-clicking a header opens nothing.
           if (e.RowIndex >= 0)
            {
                myPresenter.ClickButtonOpen();
            }           
		}

        private void dataGridViewMessages_SelectionChanged(object sender, EventArgs e)
        {
            // Copies the selected rows into a list for the presenter, which gets null rather than
            // an empty list when nothing is selected.
            List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
            if (dataGridViewMessages.SelectedRows.Count > 0)
            {
                // SelectedRows[0] is the first entry in the selection collection, not necessarily
                // the topmost row on screen.
                this.myRowIndex = dataGridViewMessages.SelectedRows[0].Index;
                for (int i = 0; i < dataGridViewMessages.SelectedRows.Count; i++)
                {
                    selectedRows.Add(dataGridViewMessages.SelectedRows[i]);
                }
                myPresenter.SelectRows(selectedRows);
            }
            else
            {
                myRowIndex = -1;
                myPresenter.SelectRows(null);
            }
        }

		private void MessagesView_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs for both the Exit menu and the window's close box; the close is never cancelled
			// here. The grid stops reporting selections first: disposing it clears its selection,
			// which would reach the presenter after it has let go of this view.
			dataGridViewMessages.SelectionChanged -= dataGridViewMessages_SelectionChanged;
			myPresenter.ClickButtonClose();
		}

        private void toolStripSave_Click(object sender, EventArgs e)
        {
			myPresenter.ClickButtonSave();
		}

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
			myPresenter.ClickButtonNew();
		}

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			myPresenter.ClickButtonOpen();
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, whose handler tells the presenter, so Exit needs no
			// presenter call of its own.
			Close();
		}

		private void replyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			myPresenter.ClickButtonReply();
		}

		private void forwardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			myPresenter.ClickButtonForward();
		}

		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			myPresenter.ClickButtonDelete();
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			myPresenter.ClickButtonSave();
		}

		private void OnKeyDownEvent(object sender, KeyEventArgs e)
		{
			// F1 opens the same help page as the About This Window menu item.
			if (e.KeyCode == Keys.F1)
			{
                myPresenter.ClickMenuHelp(this, "messages_overview.htm");
			}
		}

		private void toolStripMenuItemAboutWirelessManager_Click(object sender, EventArgs e)
        {
            myPresenter.PresenterCore.StartAboutPresenter();
		}

		private void toolStripMenuItemAboutMessages_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuHelp(this, "messages_overview.htm");
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e); 

			// The presenter is told only after base.OnShown has raised the Shown event, once the
			// window is on screen.
			myPresenter.FormShown();
		}

        /// <summary>
        /// The ReSend menu item and the ReSend button both end in the same presenter call.
        /// </summary>
        private void ToolStripMenuItemReSend_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonReSend();
        }

        private void toolStripButtonReSend_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonReSend();
        }

        private void toolStripButtonCopy_Click(object sender, EventArgs e)
        {
            // Copy, like Save, is enabled only while SaveAllowed holds.
            myPresenter.ClickButtonCopy();
        }

        private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonCopy();
        }
	}
}
