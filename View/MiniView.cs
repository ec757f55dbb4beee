/*
 * Builds the compact main window and keeps it in step with the presenter. The constructor creates
 * the controls first, then fills in texts, tooltips and theme. Each DataUpdate runs the shared
 * refresh and then maps the presenter's connect-button state onto the button's enabled flag,
 * caption and tooltip. When the presenter raises ForceMainView, the update clears it and queues a
 * switch back to the main window. The title strip's "+" button triggers the same switch, and the
 * context menu toggles TopMost.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// The compact main window: signal, operator, status, the connect button, message indicators
    /// and the Messages and Phonebook buttons, with a context menu to keep it on top. Its title
    /// strip switches back to the main window.
    /// </summary>
    public class MiniView : MainViewBase
    {
        #region Variables
        private System.ComponentModel.IContainer components;
        private Button buttonConnect;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem menuItemAlwaysOnTop;
        #endregion

        #region Methods
        /// <summary>
        /// Builds the mini window for the presenter.
        /// </summary>
        public MiniView(IMainPresenter presenter)
            : base(presenter)
        {
            // This must run first, because every later step sets properties on controls created
            // here.
            InitializeComponent();
            WireCommonControls();
            SetLocalizableResources();
            SetToolTips();
            LoadTheme();
        }

        private void SetLocalizableResources()
        {
            menuItemAlwaysOnTop.Text = MainViews.MiniView_MenuItem_AlwaysOnTop;
            buttonMessages.Text = MainViews.MainView_MenuItem_Messages;
            buttonPhonebook.Text = MainViews.MainView_MenuItem_Phonebook;
            // The voice-mail label takes the voice-mail tooltip string as its own caption.
            labelVoiceMail.Text = MainViews.MiniView_ToolTip_PictureBox_VoiceMail;
        }

        private void SetToolTips()
        {
            ViewUtilities.SetToolTip(toolTip, buttonMessages, MainViews.MiniView_ToolTip_PictureBox_Messages);
            ViewUtilities.SetToolTip(toolTip, buttonPhonebook, MainViews.MiniView_ToolTip_PictureBox_Phonebook);
            ViewUtilities.SetToolTip(toolTip, labelNewMessage, MainViews.MiniView_ToolTip_PictureBox_NewMessage);
            ViewUtilities.SetToolTip(toolTip, labelVoiceMail, MainViews.MiniView_ToolTip_PictureBox_VoiceMail);
            ViewUtilities.SetToolTip(toolTip, pictureBoxSignal, MainViews.MiniView_ToolTip_PictureBox_Signal);
        }

        private void LoadTheme()
        {
            ITheme theme = myPresenter.PresenterCore.Theme;
            // Hands the mini-specific signal strips and background to the shared theme loader.
            LoadTheme(theme, theme.SignalStrengthConnectedMiniStrip, theme.SignalStrengthDisconnectedMiniStrip, theme.BackgroundMini);

            SetButtonStrip(buttonMessages, theme.LaunchButtonLeftMiniStrip);
            SetButtonStrip(buttonPhonebook, theme.LaunchButtonRightMiniStrip);
            theme.AddColorToButton(buttonConnect);
        }

        protected override string OperatorText()
        {
            return myPresenter.GsmOperatorName;
        }

        /// <summary>
        /// Brings the mini window's own controls in line with the presenter.
        /// </summary>
        protected override void DataUpdate()
        {
            base.DataUpdate();

            ConnectButtonState state = myPresenter.GsmConnectButtonState;
            // Only Disabled greys out the button. For example, Connecting stays clickable and
            // shows Cancel.
            buttonConnect.Enabled = state != ConnectButtonState.Disabled;
            switch (state)
            {
                case ConnectButtonState.Connecting:
                    buttonConnect.Text = MainViews.MiniView_Button_Cancel;
                    break;
                case ConnectButtonState.Connected:
                    buttonConnect.Text = MainViews.MiniView_Button_Disconnect;
                    break;
                // Disconnected, Disabled and any other state all fall here and show Connect.
                default:
                    buttonConnect.Text = MainViews.MiniView_Button_Connect;
                    break;
            }
            // Only Disconnected gets the connect tooltip. Connecting, Connected and Disabled all
            // get the disconnect tooltip.
            ViewUtilities.SetToolTip(toolTip, buttonConnect, state == ConnectButtonState.Disconnected
                ? MainViews.MiniView_ToolTip_Label_Connect : MainViews.MiniView_ToolTip_Label_Disconnect);

            // A newly inserted card needs the main window (PIN entry and the rest), so the
            // presenter asks the mini view to switch back.
            if (myPresenter.ForceMainView)
            {
                // The flag is cleared before the switch is queued, so a second update arriving
                // before the switch runs does not queue another one.
                myPresenter.ForceMainView = false;
                // BeginInvoke posts the switch to the form's message loop instead of running it
                // inside this update, and returns at once.
                BeginInvoke(new SetFunction(SwitchToMainView));
            }
        }

        private void SwitchToMainView()
        {
            // Passes the window's current screen coordinates with the request.
            myPresenter.ClickButtonMainView(Left, Top);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonMinimize = new System.Windows.Forms.Button();
            this.buttonSwitchView = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.pictureBoxSignal = new System.Windows.Forms.PictureBox();
            this.labelOperator = new System.Windows.Forms.Label();
            this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.labelNewMessage = new System.Windows.Forms.Label();
            this.labelVoiceMail = new System.Windows.Forms.Label();
            this.buttonMessages = new System.Windows.Forms.Button();
            this.buttonPhonebook = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemAlwaysOnTop = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTitle.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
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
            this.panelTitle.Size = new System.Drawing.Size(300, 20);
            this.labelTitle.AutoSize = true;
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(4, 3);
            this.labelTitle.Name = "labelTitle";
            this.buttonMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMinimize.Location = new System.Drawing.Point(226, 1);
            this.buttonMinimize.Name = "buttonMinimize";
            this.buttonMinimize.Size = new System.Drawing.Size(22, 18);
            this.buttonMinimize.Text = "_";
            this.buttonSwitchView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSwitchView.Location = new System.Drawing.Point(250, 1);
            this.buttonSwitchView.Name = "buttonSwitchView";
            this.buttonSwitchView.Size = new System.Drawing.Size(22, 18);
            this.buttonSwitchView.Text = "+";
            this.buttonSwitchView.Click += new System.EventHandler(this.buttonSwitchView_Click);
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Location = new System.Drawing.Point(274, 1);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(22, 18);
            this.buttonClose.Text = "X";
            // 
            // pictureBoxSignal
            // 
            this.pictureBoxSignal.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSignal.Location = new System.Drawing.Point(4, 24);
            this.pictureBoxSignal.Name = "pictureBoxSignal";
            this.pictureBoxSignal.Size = new System.Drawing.Size(40, 28);
            this.pictureBoxSignal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // labelOperator
            // 
            this.labelOperator.BackColor = System.Drawing.Color.Transparent;
            this.labelOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelOperator.Location = new System.Drawing.Point(48, 23);
            this.labelOperator.Name = "labelOperator";
            this.labelOperator.Size = new System.Drawing.Size(158, 16);
            // 
            // pictureBoxStatus
            // 
            this.pictureBoxStatus.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxStatus.Location = new System.Drawing.Point(48, 41);
            this.pictureBoxStatus.Name = "pictureBoxStatus";
            this.pictureBoxStatus.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // labelStatus
            // 
            this.labelStatus.BackColor = System.Drawing.Color.Transparent;
            this.labelStatus.Location = new System.Drawing.Point(66, 41);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(140, 30);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(210, 24);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(86, 26);
            this.buttonConnect.TabIndex = 0;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // labelNewMessage
            // 
            this.labelNewMessage.BackColor = System.Drawing.Color.Transparent;
            this.labelNewMessage.Location = new System.Drawing.Point(4, 74);
            this.labelNewMessage.Name = "labelNewMessage";
            this.labelNewMessage.Size = new System.Drawing.Size(40, 18);
            // 
            // labelVoiceMail
            // 
            this.labelVoiceMail.BackColor = System.Drawing.Color.Transparent;
            this.labelVoiceMail.Location = new System.Drawing.Point(48, 74);
            this.labelVoiceMail.Name = "labelVoiceMail";
            this.labelVoiceMail.Size = new System.Drawing.Size(120, 18);
            // 
            // buttonMessages
            // 
            this.buttonMessages.Location = new System.Drawing.Point(210, 54);
            this.buttonMessages.Name = "buttonMessages";
            this.buttonMessages.Size = new System.Drawing.Size(42, 38);
            this.buttonMessages.TabIndex = 1;
            // 
            // buttonPhonebook
            // 
            this.buttonPhonebook.Location = new System.Drawing.Point(254, 54);
            this.buttonPhonebook.Name = "buttonPhonebook";
            this.buttonPhonebook.Size = new System.Drawing.Size(42, 38);
            this.buttonPhonebook.TabIndex = 2;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAlwaysOnTop});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.menuItemAlwaysOnTop.CheckOnClick = true;
            this.menuItemAlwaysOnTop.Name = "menuItemAlwaysOnTop";
            this.menuItemAlwaysOnTop.Click += new System.EventHandler(this.menuItemAlwaysOnTop_Click);
            // 
            // MiniView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 96);
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.pictureBoxSignal);
            this.Controls.Add(this.labelOperator);
            this.Controls.Add(this.pictureBoxStatus);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.labelNewMessage);
            this.Controls.Add(this.labelVoiceMail);
            this.Controls.Add(this.buttonMessages);
            this.Controls.Add(this.buttonPhonebook);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "MiniView";
            this.ShowInTaskbar = true;
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns the context menu, so disposing it releases the menu as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Events
        private void buttonSwitchView_Click(object sender, EventArgs e)
        {
            SwitchToMainView();
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonConnect();
        }

        private void menuItemAlwaysOnTop_Click(object sender, EventArgs e)
        {
            // With CheckOnClick set, the item flips Checked before Click is raised, so TopMost
            // takes the new state. For example, the first click gives Checked true and the window
            // stays on top.
            TopMost = menuItemAlwaysOnTop.Checked;
        }
        #endregion
    }
}
