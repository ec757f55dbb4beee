/*
 * Builds the messages window: a menu strip and a tool strip across the top, a split container with
 * a folder tree on the left and a read-only, full-row-select grid of four columns under a folder
 * heading on the right, and a status strip at the bottom, all placed in PanelBody. Each tool
 * button and each menu item except the separator and the two drop-down headers is wired to a click
 * handler in the other part of the class, and F1 handling is attached to the form, split
 * container, tree and grid. Dispose releases the component container, which owns the image list.
 */
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.View
{
    partial class MessagesView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null until InitializeComponent has run, and managed parts are released
            // only on an explicit Dispose, never from the finalizer path where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form releases its own controls after this class has released its container.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("SIM Inbox");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Saved Inbox");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Sent");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Outbox");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessagesView));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReply = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonForward = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReSend = new System.Windows.Forms.ToolStripButton();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.treeViewFolders = new System.Windows.Forms.TreeView();
            this.dataGridViewMessages = new System.Windows.Forms.DataGridView();
            this.columnType = new System.Windows.Forms.DataGridViewImageColumn();
            this.columnFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelFolder = new System.Windows.Forms.Label();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReply = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemForward = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReSend = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAboutMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAboutWirelessManager = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListMessage = new System.Windows.Forms.ImageList(this.components);
            this.messagesViewStatusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.PanelBody.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMessages)).BeginInit();
            this.menuStripMain.SuspendLayout();
            this.messagesViewStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.messagesViewStatusStrip); //order is important
            this.PanelBody.Controls.Add(this.splitContainerMain);      //order is important
            this.PanelBody.Controls.Add(this.toolStripMain);           //order is important
            this.PanelBody.Controls.Add(this.menuStripMain);           //order is important
            this.PanelBody.Size = new System.Drawing.Size(792, 308);
            // 
            // toolStripMain
            // 
            this.toolStripMain.BackColor = System.Drawing.Color.Transparent;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripButtonNew,
                this.toolStripButtonReply,
                this.toolStripButtonForward,
                this.toolStripButtonDelete,
                this.toolStripButtonSave,
                this.toolStripButtonCopy,
                this.toolStripButtonReSend });
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(792, 25);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.Image = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.sms_new;
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNew.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size(48, 22);
            this.toolStripButtonNew.Text = "New";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripNew_Click);
            // 
            // toolStripButtonReply
            // 
            this.toolStripButtonReply.Image = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.sms_reply;
            this.toolStripButtonReply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonReply.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonReply.Name = "toolStripButtonReply";
            this.toolStripButtonReply.Size = new System.Drawing.Size(54, 22);
            this.toolStripButtonReply.Text = "Reply";
            this.toolStripButtonReply.Click += new System.EventHandler(this.toolStripReply_Click);
            // 
            // toolStripButtonForward
            // 
            this.toolStripButtonForward.Image = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.sms_forward;
            this.toolStripButtonForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonForward.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonForward.Name = "toolStripButtonForward";
            this.toolStripButtonForward.Size = new System.Drawing.Size(67, 22);
            this.toolStripButtonForward.Text = "Forward";
            this.toolStripButtonForward.Click += new System.EventHandler(this.toolStripForward_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.Image = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.delete_16x;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(58, 22);
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripDelete_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.Image = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.sms_move;
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(51, 22);
            this.toolStripButtonSave.Text = "Save";
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripSave_Click);
            // 
            // toolStripButtonCopy
            // 
            this.toolStripButtonCopy.Image = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.sms_copy;
            this.toolStripButtonCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopy.Name = "toolStripButtonCopy";
            this.toolStripButtonCopy.Size = new System.Drawing.Size(52, 22);
            this.toolStripButtonCopy.Text = "Copy";
            this.toolStripButtonCopy.Click += new System.EventHandler(this.toolStripButtonCopy_Click);
            // 
            // toolStripButtonReSend
            // 
            this.toolStripButtonReSend.Image = global::Gardetix.TeldaLor.Pcsw.View.Properties.Resources.sms_forward;
            this.toolStripButtonReSend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonReSend.Name = "toolStripButtonReSend";
            this.toolStripButtonReSend.Size = new System.Drawing.Size(64, 22);
            this.toolStripButtonReSend.Text = "ReSend";
            this.toolStripButtonReSend.Click += new System.EventHandler(this.toolStripButtonReSend_Click);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerMain.Location = new System.Drawing.Point(0, 49);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.treeViewFolders);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.dataGridViewMessages);
            this.splitContainerMain.Panel2.Controls.Add(this.labelFolder);
            this.splitContainerMain.Size = new System.Drawing.Size(792, 237);
            this.splitContainerMain.SplitterDistance = 280;
            this.splitContainerMain.TabIndex = 1;
            this.splitContainerMain.TabStop = false;
            this.splitContainerMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // treeViewFolders
            // 
            this.treeViewFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFolders.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewFolders.Location = new System.Drawing.Point(0, 0);
            this.treeViewFolders.Name = "treeViewFolders";
            treeNode1.Name = "NodeInbox";
            treeNode1.Text = "SIM Inbox";
            treeNode2.Checked = true;
            treeNode2.Name = "NodeReceived";
            treeNode2.Text = "Saved Inbox";
            treeNode3.Name = "NodeSent";
            treeNode3.Text = "Sent";
            treeNode4.Name = "NodeOutbox";
            treeNode4.Text = "Outbox";
            this.treeViewFolders.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
                treeNode1,
                treeNode2,
                treeNode3,
                treeNode4});
            this.treeViewFolders.Size = new System.Drawing.Size(280, 237);
            this.treeViewFolders.TabIndex = 0;
            this.treeViewFolders.TabStop = false;
            this.treeViewFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeViewFolders.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // dataGridViewMessages
            // 
            this.dataGridViewMessages.AllowUserToAddRows = false;
            this.dataGridViewMessages.AllowUserToDeleteRows = false;
            this.dataGridViewMessages.AllowUserToResizeRows = false;
            this.dataGridViewMessages.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewMessages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.columnType,
                this.columnFrom,
                this.columnMessage,
                this.columnDate});
            this.dataGridViewMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMessages.Location = new System.Drawing.Point(0, 20);
            this.dataGridViewMessages.Margin = new System.Windows.Forms.Padding(3, 25, 3, 3);
            this.dataGridViewMessages.Name = "dataGridViewMessages";
            this.dataGridViewMessages.ReadOnly = true;
            this.dataGridViewMessages.RowHeadersVisible = false;
            this.dataGridViewMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMessages.Size = new System.Drawing.Size(508, 217);
            this.dataGridViewMessages.StandardTab = true;
            this.dataGridViewMessages.TabIndex = 0;
            this.dataGridViewMessages.TabStop = false;
            this.dataGridViewMessages.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDataGrid_CellDoubleClick);
            this.dataGridViewMessages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.dataGridViewMessages.SelectionChanged += new System.EventHandler(this.dataGridViewMessages_SelectionChanged);
            // 
            // columnType
            // 
            this.columnType.HeaderText = ".";
            this.columnType.Name = "columnType";
            this.columnType.ReadOnly = true;
            this.columnType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.columnType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.columnType.Width = 20;
            // 
            // columnFrom
            // 
            this.columnFrom.HeaderText = "Address";
            this.columnFrom.Name = "columnFrom";
            this.columnFrom.ReadOnly = true;
            this.columnFrom.ToolTipText = "Message address";
            // 
            // columnMessage
            // 
            this.columnMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnMessage.HeaderText = "Message";
            this.columnMessage.MinimumWidth = 30;
            this.columnMessage.Name = "columnMessage";
            this.columnMessage.ReadOnly = true;
            this.columnMessage.ToolTipText = "Message text";
            // 
            // columnDate
            // 
            this.columnDate.HeaderText = "Date";
            this.columnDate.Name = "columnDate";
            this.columnDate.ReadOnly = true;
            this.columnDate.ToolTipText = "Date this message was sent or received";
            this.columnDate.Width = 140;
            // 
            // labelFolder
            // 
            this.labelFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFolder.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFolder.Location = new System.Drawing.Point(0, 0);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelFolder.Size = new System.Drawing.Size(508, 20);
            this.labelFolder.TabIndex = 1;
            this.labelFolder.Text = "Folder Name";
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripMenuItemFile,
                this.toolStripMenuItemHelp});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(792, 24);
            this.menuStripMain.TabIndex = 2;
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripMenuItemNew,
                this.toolStripMenuItemOpen,
                this.toolStripMenuItemReply,
                this.toolStripMenuItemForward,
                this.toolStripMenuItemDelete,
                this.toolStripMenuItemSave,
                this.toolStripMenuItemCopy,
                this.toolStripMenuItemReSend,
                this.toolStripSeparator1,
                this.toolStripMenuItemExit});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size(35, 20);
            this.toolStripMenuItemFile.Text = "File";
            // 
            // toolStripMenuItemNew
            // 
            this.toolStripMenuItemNew.Name = "toolStripMenuItemNew";
            this.toolStripMenuItemNew.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemNew.Text = "New";
            this.toolStripMenuItemNew.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // toolStripMenuItemOpen
            // 
            this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
            this.toolStripMenuItemOpen.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemOpen.Text = "Open";
            this.toolStripMenuItemOpen.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripMenuItemReply
            // 
            this.toolStripMenuItemReply.Name = "toolStripMenuItemReply";
            this.toolStripMenuItemReply.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemReply.Text = "Reply";
            this.toolStripMenuItemReply.Click += new System.EventHandler(this.replyToolStripMenuItem_Click);
            // 
            // toolStripMenuItemForward
            // 
            this.toolStripMenuItemForward.Name = "toolStripMenuItemForward";
            this.toolStripMenuItemForward.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemForward.Text = "Forward";
            this.toolStripMenuItemForward.Click += new System.EventHandler(this.forwardToolStripMenuItem_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemDelete.Text = "Delete";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItemSave
            // 
            this.toolStripMenuItemSave.Name = "toolStripMenuItemSave";
            this.toolStripMenuItemSave.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemSave.Text = "Save";
            this.toolStripMenuItemSave.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemCopy.Text = "Copy";
            this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
            // 
            // toolStripMenuItemReSend
            // 
            this.toolStripMenuItemReSend.Name = "toolStripMenuItemReSend";
            this.toolStripMenuItemReSend.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemReSend.Text = "ReSend";
            this.toolStripMenuItemReSend.Click += new System.EventHandler(this.ToolStripMenuItemReSend_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(111, 6);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemExit.Text = "Exit";
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripMenuItemHelp
            // 
            this.toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripMenuItemAboutMessages,
                this.toolStripMenuItemAboutWirelessManager});
            this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
            this.toolStripMenuItemHelp.Size = new System.Drawing.Size(40, 20);
            this.toolStripMenuItemHelp.Text = "Help";
            // 
            // toolStripMenuItemAboutMessages
            // 
            this.toolStripMenuItemAboutMessages.Name = "toolStripMenuItemAboutMessages";
            this.toolStripMenuItemAboutMessages.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemAboutMessages.Text = "About This Window";
            this.toolStripMenuItemAboutMessages.Click += new System.EventHandler(this.toolStripMenuItemAboutMessages_Click);
            // 
            // toolStripMenuItemAboutWirelessManager
            // 
            this.toolStripMenuItemAboutWirelessManager.Name = "toolStripMenuItemAboutWirelessManager";
            this.toolStripMenuItemAboutWirelessManager.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemAboutWirelessManager.Text = "About Wireless Manager";
            this.toolStripMenuItemAboutWirelessManager.Click += new System.EventHandler(this.toolStripMenuItemAboutWirelessManager_Click);
            // 
            // imageListMessage
            // 
            this.imageListMessage.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListMessage.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListMessage.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // messagesViewStatusStrip
            // 
            this.messagesViewStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.statusLabel});
            this.messagesViewStatusStrip.Location = new System.Drawing.Point(0, 286);
            this.messagesViewStatusStrip.Name = "messagesViewStatusStrip";
            this.messagesViewStatusStrip.Size = new System.Drawing.Size(792, 22);
            this.messagesViewStatusStrip.TabIndex = 3;
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.statusLabel.ForeColor = System.Drawing.Color.Red;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(777, 17);
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MessagesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(792, 336);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "MessagesView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Text Messages";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MessagesView_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMessages)).EndInit();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.messagesViewStatusStrip.ResumeLayout(false);
            this.messagesViewStatusStrip.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private ToolStrip toolStripMain;
        private ToolStripButton toolStripButtonNew;
        private ToolStripButton toolStripButtonReply;
        private ToolStripButton toolStripButtonForward;
        private SplitContainer splitContainerMain;
        private TreeView treeViewFolders;
        private DataGridView dataGridViewMessages;
        private ToolStripButton toolStripButtonDelete;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem toolStripMenuItemFile;
        private ToolStripMenuItem toolStripMenuItemHelp;
        private ToolStripMenuItem toolStripMenuItemNew;
        private ToolStripMenuItem toolStripMenuItemOpen;
        private ToolStripMenuItem toolStripMenuItemExit;
        private ToolStripMenuItem toolStripMenuItemAboutWirelessManager;
        private ToolStripMenuItem toolStripMenuItemAboutMessages;
        /// <summary>
        /// Holds the 16x16 row icons that the constructor fills from a strip; the imageIndex passed
        /// to AddMessage and UpdateMessage selects from it.
        /// </summary>
        private ImageList imageListMessage;
        private ToolStripButton toolStripButtonSave;
    	private Label labelFolder;
        private ToolStripMenuItem toolStripMenuItemReply;
        private ToolStripMenuItem toolStripMenuItemForward;
        private ToolStripMenuItem toolStripMenuItemDelete;
        private ToolStripMenuItem toolStripMenuItemSave;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Column order fixes the cell indexes used when rows are written: 0 icon, 1 address, 2
        /// text, 3 time, and rows are sorted on column 3.
        /// </summary>
        private DataGridViewImageColumn columnType;
        private DataGridViewTextBoxColumn columnFrom;
        private DataGridViewTextBoxColumn columnMessage;
        private DataGridViewTextBoxColumn columnDate;
        private StatusStrip messagesViewStatusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripMenuItem toolStripMenuItemReSend;
        private ToolStripButton toolStripButtonCopy;
        private ToolStripMenuItem toolStripMenuItemCopy;
        private ToolStripButton toolStripButtonReSend;
    }
}
