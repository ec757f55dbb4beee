namespace Gardetix.TeldaLor.Pcsw.View
{
    partial class MainView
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the skinned title strip, the menus and the body of the main window.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonMinimize = new System.Windows.Forms.Button();
            this.buttonSwitchView = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPhonebook = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPerformance = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemUsageSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemIncomingCallList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemGPS = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemRadio = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEnableRadio = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDisableRadio = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTerminal = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDeviceIo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSaveLogFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHideDebugMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWirelessManagerHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelpForThisWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSystemInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemProvideFeedback = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemUpdatePcCard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDiagnostics = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBoxSignal = new System.Windows.Forms.PictureBox();
            this.labelServiceType = new System.Windows.Forms.Label();
            this.labelOperator = new System.Windows.Forms.Label();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelRetryCount = new System.Windows.Forms.Label();
            this.textBoxPin = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonEnable = new System.Windows.Forms.Button();
            this.checkBoxAlways = new System.Windows.Forms.CheckBox();
            this.connectButton = new Gardetix.TeldaLor.Pcsw.View.ConnectButton();
            this.labelTime = new System.Windows.Forms.Label();
            this.pictureBoxDownload = new System.Windows.Forms.PictureBox();
            this.labelRxRate = new System.Windows.Forms.Label();
            this.labelRxTotal = new System.Windows.Forms.Label();
            this.pictureBoxUpload = new System.Windows.Forms.PictureBox();
            this.labelTxRate = new System.Windows.Forms.Label();
            this.labelTxTotal = new System.Windows.Forms.Label();
            this.labelNewMessage = new System.Windows.Forms.Label();
            this.labelVoiceMail = new System.Windows.Forms.Label();
            this.buttonMessages = new System.Windows.Forms.Button();
            this.buttonPhonebook = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonLaunch1 = new System.Windows.Forms.Button();
            this.buttonLaunch2 = new System.Windows.Forms.Button();
            this.buttonLaunch3 = new System.Windows.Forms.Button();
            this.panelStk = new System.Windows.Forms.Panel();
            this.labelStk = new System.Windows.Forms.Label();
            this.buttonStkOk = new System.Windows.Forms.Button();
            this.buttonStkCancel = new System.Windows.Forms.Button();
            this.panelTitle.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.panelStk.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.SteelBlue;
            this.panelTitle.Controls.Add(this.buttonClose);
            this.panelTitle.Controls.Add(this.buttonSwitchView);
            this.panelTitle.Controls.Add(this.buttonMinimize);
            this.panelTitle.Controls.Add(this.labelTitle);
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(380, 24);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(6, 5);
            this.labelTitle.Name = "labelTitle";
            // 
            // buttonMinimize
            // 
            this.buttonMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMinimize.Location = new System.Drawing.Point(302, 1);
            this.buttonMinimize.Name = "buttonMinimize";
            this.buttonMinimize.Size = new System.Drawing.Size(24, 22);
            this.buttonMinimize.Text = "_";
            // 
            // buttonSwitchView
            // 
            this.buttonSwitchView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSwitchView.Location = new System.Drawing.Point(328, 1);
            this.buttonSwitchView.Name = "buttonSwitchView";
            this.buttonSwitchView.Size = new System.Drawing.Size(24, 22);
            this.buttonSwitchView.Text = "-";
            this.buttonSwitchView.Click += new System.EventHandler(this.buttonSwitchView_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Location = new System.Drawing.Point(354, 1);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(24, 22);
            this.buttonClose.Text = "X";
            // 
            // menuStrip
            // 
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemView,
            this.menuItemRadio,
            this.menuItemDebug,
            this.menuItemHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 24);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(380, 24);
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemExit});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemExit.Name = "menuItemExit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemView
            // 
            this.menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemMessages,
            this.menuItemPhonebook,
            this.menuItemSettings,
            this.menuItemPerformance,
            this.menuItemInformation,
            this.menuItemUsageSummary,
            this.menuItemIncomingCallList,
            this.menuItemGPS});
            this.menuItemView.Name = "menuItemView";
            this.menuItemView.DropDownOpening += new System.EventHandler(this.menuItemView_DropDownOpening);
            this.menuItemMessages.Name = "menuItemMessages";
            this.menuItemMessages.Click += new System.EventHandler(this.menuItemMessages_Click);
            this.menuItemPhonebook.Name = "menuItemPhonebook";
            this.menuItemPhonebook.Click += new System.EventHandler(this.menuItemPhonebook_Click);
            this.menuItemSettings.Name = "menuItemSettings";
            this.menuItemSettings.Click += new System.EventHandler(this.menuItemSettings_Click);
            this.menuItemPerformance.Name = "menuItemPerformance";
            this.menuItemPerformance.Click += new System.EventHandler(this.menuItemPerformance_Click);
            this.menuItemInformation.Name = "menuItemInformation";
            this.menuItemInformation.Click += new System.EventHandler(this.menuItemInformation_Click);
            this.menuItemUsageSummary.Name = "menuItemUsageSummary";
            this.menuItemUsageSummary.Click += new System.EventHandler(this.menuItemUsageSummary_Click);
            this.menuItemIncomingCallList.Name = "menuItemIncomingCallList";
            this.menuItemIncomingCallList.Click += new System.EventHandler(this.menuItemIncomingCallList_Click);
            this.menuItemGPS.Name = "menuItemGPS";
            this.menuItemGPS.Click += new System.EventHandler(this.menuItemGPS_Click);
            // 
            // menuItemRadio
            // 
            this.menuItemRadio.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEnableRadio,
            this.menuItemDisableRadio});
            this.menuItemRadio.Name = "menuItemRadio";
            this.menuItemRadio.DropDownOpening += new System.EventHandler(this.menuItemRadio_DropDownOpening);
            this.menuItemEnableRadio.Name = "menuItemEnableRadio";
            this.menuItemEnableRadio.Click += new System.EventHandler(this.menuItemRadio_Click);
            this.menuItemDisableRadio.Name = "menuItemDisableRadio";
            this.menuItemDisableRadio.Click += new System.EventHandler(this.menuItemRadio_Click);
            // 
            // menuItemDebug
            // 
            this.menuItemDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemTerminal,
            this.menuItemLogs,
            this.menuItemDeviceIo,
            this.menuItemSaveLogFile,
            this.menuItemHideDebugMenu});
            this.menuItemDebug.Name = "menuItemDebug";
            this.menuItemTerminal.Name = "menuItemTerminal";
            this.menuItemTerminal.Click += new System.EventHandler(this.menuItemTerminal_Click);
            this.menuItemLogs.Name = "menuItemLogs";
            this.menuItemLogs.Click += new System.EventHandler(this.menuItemLogs_Click);
            this.menuItemDeviceIo.Name = "menuItemDeviceIo";
            this.menuItemDeviceIo.Click += new System.EventHandler(this.menuItemDeviceIo_Click);
            this.menuItemSaveLogFile.Name = "menuItemSaveLogFile";
            this.menuItemSaveLogFile.Click += new System.EventHandler(this.menuItemSaveLogFile_Click);
            this.menuItemHideDebugMenu.Name = "menuItemHideDebugMenu";
            this.menuItemHideDebugMenu.Click += new System.EventHandler(this.menuItemHideDebugMenu_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemWirelessManagerHelp,
            this.menuItemHelpForThisWindow,
            this.menuItemSystemInformation,
            this.menuItemProvideFeedback,
            this.menuItemCheckForUpdates,
            this.menuItemUpdatePcCard,
            this.menuItemDiagnostics,
            this.menuItemAbout});
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemWirelessManagerHelp.Name = "menuItemWirelessManagerHelp";
            this.menuItemWirelessManagerHelp.Click += new System.EventHandler(this.menuItemHelp_Click);
            this.menuItemHelpForThisWindow.Name = "menuItemHelpForThisWindow";
            this.menuItemHelpForThisWindow.Click += new System.EventHandler(this.menuItemHelpForThisWindow_Click);
            this.menuItemSystemInformation.Name = "menuItemSystemInformation";
            this.menuItemSystemInformation.Click += new System.EventHandler(this.menuItemSystemInformation_Click);
            this.menuItemProvideFeedback.Name = "menuItemProvideFeedback";
            this.menuItemProvideFeedback.Click += new System.EventHandler(this.menuItemProvideFeedback_Click);
            this.menuItemCheckForUpdates.Name = "menuItemCheckForUpdates";
            this.menuItemCheckForUpdates.Click += new System.EventHandler(this.menuItemCheckForUpdates_Click);
            this.menuItemUpdatePcCard.Name = "menuItemUpdatePcCard";
            this.menuItemUpdatePcCard.Click += new System.EventHandler(this.menuItemUpdatePcCard_Click);
            this.menuItemDiagnostics.Name = "menuItemDiagnostics";
            this.menuItemDiagnostics.Click += new System.EventHandler(this.menuItemDiagnostics_Click);
            this.menuItemAbout.Name = "menuItemAbout";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // pictureBoxSignal
            // 
            this.pictureBoxSignal.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSignal.Location = new System.Drawing.Point(10, 54);
            this.pictureBoxSignal.Name = "pictureBoxSignal";
            this.pictureBoxSignal.Size = new System.Drawing.Size(60, 40);
            this.pictureBoxSignal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // labelServiceType
            // 
            this.labelServiceType.AutoSize = true;
            this.labelServiceType.BackColor = System.Drawing.Color.Transparent;
            this.labelServiceType.Location = new System.Drawing.Point(76, 54);
            this.labelServiceType.Name = "labelServiceType";
            // 
            // labelOperator
            // 
            this.labelOperator.BackColor = System.Drawing.Color.Transparent;
            this.labelOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.labelOperator.Location = new System.Drawing.Point(76, 70);
            this.labelOperator.Name = "labelOperator";
            this.labelOperator.Size = new System.Drawing.Size(170, 30);
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLogo.Location = new System.Drawing.Point(250, 54);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(120, 40);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pictureBoxStatus
            // 
            this.pictureBoxStatus.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxStatus.Location = new System.Drawing.Point(10, 102);
            this.pictureBoxStatus.Name = "pictureBoxStatus";
            this.pictureBoxStatus.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // labelStatus
            // 
            this.labelStatus.BackColor = System.Drawing.Color.Transparent;
            this.labelStatus.Location = new System.Drawing.Point(38, 98);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(332, 42);
            // 
            // labelRetryCount
            // 
            this.labelRetryCount.AutoSize = true;
            this.labelRetryCount.BackColor = System.Drawing.Color.Transparent;
            this.labelRetryCount.Location = new System.Drawing.Point(10, 145);
            this.labelRetryCount.Name = "labelRetryCount";
            // 
            // textBoxPin
            // 
            this.textBoxPin.Location = new System.Drawing.Point(160, 142);
            this.textBoxPin.MaxLength = 8;
            this.textBoxPin.Name = "textBoxPin";
            this.textBoxPin.PasswordChar = '*';
            this.textBoxPin.Size = new System.Drawing.Size(54, 20);
            this.textBoxPin.TabIndex = 0;
            this.textBoxPin.TextChanged += new System.EventHandler(this.textBoxPin_TextChanged);
            this.textBoxPin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPin_KeyPress);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(276, 140);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(60, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonEnable
            // 
            this.buttonEnable.Location = new System.Drawing.Point(10, 140);
            this.buttonEnable.Name = "buttonEnable";
            this.buttonEnable.Size = new System.Drawing.Size(80, 23);
            this.buttonEnable.TabIndex = 2;
            this.buttonEnable.Click += new System.EventHandler(this.buttonEnable_Click);
            // 
            // checkBoxAlways
            // 
            this.checkBoxAlways.AutoSize = true;
            this.checkBoxAlways.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAlways.Location = new System.Drawing.Point(100, 144);
            this.checkBoxAlways.Name = "checkBoxAlways";
            this.checkBoxAlways.TabIndex = 3;
            this.checkBoxAlways.Click += new System.EventHandler(this.checkBoxAlways_Click);
            // 
            // connectButton
            // 
            this.connectButton.BackColor = System.Drawing.Color.Transparent;
            this.connectButton.Location = new System.Drawing.Point(95, 170);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(190, 48);
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            this.connectButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.connectButton_MouseDown);
            this.connectButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.connectButton_MouseUp);
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.BackColor = System.Drawing.Color.Transparent;
            this.labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.labelTime.Location = new System.Drawing.Point(10, 228);
            this.labelTime.Name = "labelTime";
            // 
            // pictureBoxDownload
            // 
            this.pictureBoxDownload.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxDownload.Location = new System.Drawing.Point(110, 226);
            this.pictureBoxDownload.Name = "pictureBoxDownload";
            this.pictureBoxDownload.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxDownload.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // labelRxRate
            // 
            this.labelRxRate.AutoSize = true;
            this.labelRxRate.BackColor = System.Drawing.Color.Transparent;
            this.labelRxRate.Location = new System.Drawing.Point(130, 226);
            this.labelRxRate.Name = "labelRxRate";
            // 
            // labelRxTotal
            // 
            this.labelRxTotal.AutoSize = true;
            this.labelRxTotal.BackColor = System.Drawing.Color.Transparent;
            this.labelRxTotal.Location = new System.Drawing.Point(130, 242);
            this.labelRxTotal.Name = "labelRxTotal";
            // 
            // pictureBoxUpload
            // 
            this.pictureBoxUpload.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxUpload.Location = new System.Drawing.Point(240, 226);
            this.pictureBoxUpload.Name = "pictureBoxUpload";
            this.pictureBoxUpload.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxUpload.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // labelTxRate
            // 
            this.labelTxRate.AutoSize = true;
            this.labelTxRate.BackColor = System.Drawing.Color.Transparent;
            this.labelTxRate.Location = new System.Drawing.Point(260, 226);
            this.labelTxRate.Name = "labelTxRate";
            // 
            // labelTxTotal
            // 
            this.labelTxTotal.AutoSize = true;
            this.labelTxTotal.BackColor = System.Drawing.Color.Transparent;
            this.labelTxTotal.Location = new System.Drawing.Point(260, 242);
            this.labelTxTotal.Name = "labelTxTotal";
            // 
            // labelNewMessage
            // 
            this.labelNewMessage.BackColor = System.Drawing.Color.Transparent;
            this.labelNewMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelNewMessage.Location = new System.Drawing.Point(10, 262);
            this.labelNewMessage.Name = "labelNewMessage";
            this.labelNewMessage.Size = new System.Drawing.Size(48, 18);
            this.labelNewMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelVoiceMail
            // 
            this.labelVoiceMail.BackColor = System.Drawing.Color.Transparent;
            this.labelVoiceMail.Location = new System.Drawing.Point(64, 262);
            this.labelVoiceMail.Name = "labelVoiceMail";
            this.labelVoiceMail.Size = new System.Drawing.Size(120, 18);
            // 
            // buttonMessages
            // 
            this.buttonMessages.Location = new System.Drawing.Point(10, 284);
            this.buttonMessages.Name = "buttonMessages";
            this.buttonMessages.Size = new System.Drawing.Size(72, 38);
            this.buttonMessages.TabIndex = 5;
            // 
            // buttonPhonebook
            // 
            this.buttonPhonebook.Location = new System.Drawing.Point(86, 284);
            this.buttonPhonebook.Name = "buttonPhonebook";
            this.buttonPhonebook.Size = new System.Drawing.Size(72, 38);
            this.buttonPhonebook.TabIndex = 6;
            // 
            // buttonSettings
            // 
            this.buttonSettings.Location = new System.Drawing.Point(162, 284);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(72, 38);
            this.buttonSettings.TabIndex = 7;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonLaunch1
            // 
            this.buttonLaunch1.Location = new System.Drawing.Point(250, 284);
            this.buttonLaunch1.Name = "buttonLaunch1";
            this.buttonLaunch1.Size = new System.Drawing.Size(38, 38);
            this.buttonLaunch1.TabIndex = 8;
            this.buttonLaunch1.Text = "1";
            this.buttonLaunch1.Click += new System.EventHandler(this.buttonLaunch1_Click);
            // 
            // buttonLaunch2
            // 
            this.buttonLaunch2.Location = new System.Drawing.Point(291, 284);
            this.buttonLaunch2.Name = "buttonLaunch2";
            this.buttonLaunch2.Size = new System.Drawing.Size(38, 38);
            this.buttonLaunch2.TabIndex = 9;
            this.buttonLaunch2.Text = "2";
            this.buttonLaunch2.Click += new System.EventHandler(this.buttonLaunch2_Click);
            // 
            // buttonLaunch3
            // 
            this.buttonLaunch3.Location = new System.Drawing.Point(332, 284);
            this.buttonLaunch3.Name = "buttonLaunch3";
            this.buttonLaunch3.Size = new System.Drawing.Size(38, 38);
            this.buttonLaunch3.TabIndex = 10;
            this.buttonLaunch3.Text = "3";
            this.buttonLaunch3.Click += new System.EventHandler(this.buttonLaunch3_Click);
            // 
            // panelStk
            // 
            this.panelStk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStk.Controls.Add(this.labelStk);
            this.panelStk.Controls.Add(this.buttonStkOk);
            this.panelStk.Controls.Add(this.buttonStkCancel);
            this.panelStk.Location = new System.Drawing.Point(10, 140);
            this.panelStk.Name = "panelStk";
            this.panelStk.Size = new System.Drawing.Size(360, 80);
            this.panelStk.Visible = false;
            this.labelStk.Location = new System.Drawing.Point(4, 4);
            this.labelStk.Name = "labelStk";
            this.labelStk.Size = new System.Drawing.Size(350, 42);
            this.buttonStkOk.Location = new System.Drawing.Point(200, 50);
            this.buttonStkOk.Name = "buttonStkOk";
            this.buttonStkOk.Size = new System.Drawing.Size(72, 23);
            this.buttonStkOk.Click += new System.EventHandler(this.buttonStkOk_Click);
            this.buttonStkCancel.Location = new System.Drawing.Point(278, 50);
            this.buttonStkCancel.Name = "buttonStkCancel";
            this.buttonStkCancel.Size = new System.Drawing.Size(72, 23);
            this.buttonStkCancel.Click += new System.EventHandler(this.buttonStkCancel_Click);
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 330);
            this.Controls.Add(this.panelStk);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.pictureBoxSignal);
            this.Controls.Add(this.labelServiceType);
            this.Controls.Add(this.labelOperator);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.pictureBoxStatus);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelRetryCount);
            this.Controls.Add(this.textBoxPin);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonEnable);
            this.Controls.Add(this.checkBoxAlways);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.pictureBoxDownload);
            this.Controls.Add(this.labelRxRate);
            this.Controls.Add(this.labelRxTotal);
            this.Controls.Add(this.pictureBoxUpload);
            this.Controls.Add(this.labelTxRate);
            this.Controls.Add(this.labelTxTotal);
            this.Controls.Add(this.labelNewMessage);
            this.Controls.Add(this.labelVoiceMail);
            this.Controls.Add(this.buttonMessages);
            this.Controls.Add(this.buttonPhonebook);
            this.Controls.Add(this.buttonSettings);
            this.Controls.Add(this.buttonLaunch1);
            this.Controls.Add(this.buttonLaunch2);
            this.Controls.Add(this.buttonLaunch3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "MainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.panelStk.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem menuItemExit;
        private System.Windows.Forms.ToolStripMenuItem menuItemView;
        private System.Windows.Forms.ToolStripMenuItem menuItemMessages;
        private System.Windows.Forms.ToolStripMenuItem menuItemPhonebook;
        private System.Windows.Forms.ToolStripMenuItem menuItemSettings;
        private System.Windows.Forms.ToolStripMenuItem menuItemPerformance;
        private System.Windows.Forms.ToolStripMenuItem menuItemInformation;
        private System.Windows.Forms.ToolStripMenuItem menuItemUsageSummary;
        private System.Windows.Forms.ToolStripMenuItem menuItemIncomingCallList;
        private System.Windows.Forms.ToolStripMenuItem menuItemGPS;
        private System.Windows.Forms.ToolStripMenuItem menuItemRadio;
        private System.Windows.Forms.ToolStripMenuItem menuItemEnableRadio;
        private System.Windows.Forms.ToolStripMenuItem menuItemDisableRadio;
        private System.Windows.Forms.ToolStripMenuItem menuItemDebug;
        private System.Windows.Forms.ToolStripMenuItem menuItemTerminal;
        private System.Windows.Forms.ToolStripMenuItem menuItemLogs;
        private System.Windows.Forms.ToolStripMenuItem menuItemDeviceIo;
        private System.Windows.Forms.ToolStripMenuItem menuItemSaveLogFile;
        private System.Windows.Forms.ToolStripMenuItem menuItemHideDebugMenu;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem menuItemWirelessManagerHelp;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpForThisWindow;
        private System.Windows.Forms.ToolStripMenuItem menuItemSystemInformation;
        private System.Windows.Forms.ToolStripMenuItem menuItemProvideFeedback;
        private System.Windows.Forms.ToolStripMenuItem menuItemCheckForUpdates;
        private System.Windows.Forms.ToolStripMenuItem menuItemUpdatePcCard;
        private System.Windows.Forms.ToolStripMenuItem menuItemDiagnostics;
        private System.Windows.Forms.ToolStripMenuItem menuItemAbout;
        private System.Windows.Forms.Label labelServiceType;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelRetryCount;
        private System.Windows.Forms.TextBox textBoxPin;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonEnable;
        private System.Windows.Forms.CheckBox checkBoxAlways;
        private ConnectButton connectButton;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.PictureBox pictureBoxDownload;
        private System.Windows.Forms.Label labelRxRate;
        private System.Windows.Forms.Label labelRxTotal;
        private System.Windows.Forms.PictureBox pictureBoxUpload;
        private System.Windows.Forms.Label labelTxRate;
        private System.Windows.Forms.Label labelTxTotal;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Button buttonLaunch1;
        private System.Windows.Forms.Button buttonLaunch2;
        private System.Windows.Forms.Button buttonLaunch3;
        private System.Windows.Forms.Panel panelStk;
        private System.Windows.Forms.Label labelStk;
        private System.Windows.Forms.Button buttonStkOk;
        private System.Windows.Forms.Button buttonStkCancel;
    }
}
