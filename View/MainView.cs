/*
 * Shows and drives the main window, passing user actions to the presenter and copying the
 * presenter's state back into the controls. The constructor builds the controls, sets captions and
 * tooltips, applies the theme and loads the launch buttons. DataUpdate runs on each refresh: it
 * shows the connect state, the PIN entry, traffic figures and arrows, the SIM toolkit prompt and
 * the Debug and Radio menus. The arrow frames from LoadTheme are read by DataUpdate. The Hide
 * Debug Menu flag, once set, overrides the presenter's permission for the rest of the window's
 * life. The PIN text passes both ways, and each direction checks for equal text so a change is not
 * echoed back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// The main window: menus, connect and radio buttons, PIN entry, status, signal, traffic,
    /// message indicators, the Messages/Phonebook/Settings and launch buttons, and the SIM
    /// toolkit prompt. ViewCore keeps it as the parent other windows are centred on.
    /// </summary>
    public partial class MainView : MainViewBase
    {
        #region Variables
        /// <summary>
        /// Arrow frames cut from the theme strips, one per ButtonBiState value, and indexed by the
        /// state's integer value in ArrowFrame. They are null until LoadTheme runs, and ArrowFrame
        /// accepts that.
        /// </summary>
        private Image[] myDownloadArrow;
        private Image[] myUploadArrow;
        /// <summary>
        /// Set only by the Hide Debug Menu item and never cleared here, so the Debug menu stays
        /// hidden even while the presenter allows it.
        /// </summary>
        private bool myDebugMenuHidden;
        #endregion

        #region Methods
        /// <summary>
        /// Builds the main window for the presenter.
        /// </summary>
        public MainView(IMainPresenter presenter)
            : base(presenter)
        {
            // The controls must exist before any later step touches them, so InitializeComponent
            // has to come first.
            InitializeComponent();
            WireCommonControls();
            SetLocalizableResources();
            SetToolTips();
            // LoadTheme runs after the captions are set, because SetButtonImage blanks the caption
            // of any button given a theme picture. In the reverse order, the localized text would
            // come back and be drawn beside the picture.
            LoadTheme();
            LoadLaunchButtons();
        }

        private void SetLocalizableResources()
        {
            menuItemFile.Text = MainViews.MainView_MenuItem_File;
            menuItemExit.Text = MainViews.MainView_MenuItem_Exit;
            menuItemView.Text = MainViews.MainView_MenuItem_View;
            menuItemMessages.Text = MainViews.MainView_MenuItem_Messages;
            menuItemPhonebook.Text = MainViews.MainView_MenuItem_Phonebook;
            menuItemSettings.Text = MainViews.MainView_MenuItem_Settings;
            menuItemPerformance.Text = MainViews.MainView_MenuItem_Performance;
            menuItemInformation.Text = MainViews.MainView_MenuItem_Information;
            menuItemUsageSummary.Text = MainViews.MainView_MenuItem_UsageSummary;
            menuItemIncomingCallList.Text = MainViews.MainView_MenuItem_IncomingCallList;
            menuItemGPS.Text = MainViews.MainView_MenuItem_GPS;
            menuItemRadio.Text = MainViews.MainView_MenuItem_Radio;
            menuItemEnableRadio.Text = MainViews.MainView_MenuItem_EnableRadio;
            menuItemDisableRadio.Text = MainViews.MainView_MenuItem_DisableRadio;
            menuItemDebug.Text = MainViews.MainView_MenuItem_Debug;
            menuItemTerminal.Text = MainViews.MainView_MenuItem_Terminal;
            menuItemLogs.Text = MainViews.MainView_MenuItem_Logs;
            menuItemDeviceIo.Text = MainViews.MainView_MenuItem_DeviceIo;
            menuItemSaveLogFile.Text = MainViews.MainView_MenuItem_SaveLogFile;
            menuItemHideDebugMenu.Text = MainViews.MainView_MenuItem_HideDebugMenu;
            menuItemHelp.Text = MainViews.MainView_MenuItem_Help;
            menuItemWirelessManagerHelp.Text = MainViews.MainView_MenuItem_WirelessManagerHelp;
            menuItemHelpForThisWindow.Text = MainViews.MainView_MenuItem_HelpForThisWindow;
            menuItemSystemInformation.Text = MainViews.MainView_MenuItem_SystemInformation;
            menuItemProvideFeedback.Text = MainViews.MainView_MenuItem_ProvideFeedback;
            menuItemCheckForUpdates.Text = MainViews.MainView_MenuItem_CheckForUpdates;
            menuItemUpdatePcCard.Text = MainViews.MainView_MenuItem_UpdatePcCard;
            menuItemDiagnostics.Text = MainViews.MainView_MenuItem_Diagnostics;
            menuItemAbout.Text = MainViews.MainView_MenuItem_AboutWirelessManager;

            // Both OK buttons share one string, and the voice mail label uses the same text as its
            // own tooltip.
            buttonOk.Text = MainViews.MainView_Button_OK;
            buttonEnable.Text = MainViews.MainView_Button_Enable;
            checkBoxAlways.Text = MainViews.MainView_CheckBox_Always;
            buttonStkOk.Text = MainViews.MainView_Button_OK;
            buttonStkCancel.Text = MainViews.MainView_Button_Cancel;
            // These buttons reuse the menu item strings, so the caption matches the View menu
            // unless LoadTheme replaces it with a picture.
            buttonMessages.Text = MainViews.MainView_MenuItem_Messages;
            buttonPhonebook.Text = MainViews.MainView_MenuItem_Phonebook;
            buttonSettings.Text = MainViews.MainView_MenuItem_Settings;
            labelVoiceMail.Text = MainViews.MainView_ToolTip_PictureBox_VoiceMail;
        }

        private void SetToolTips()
        {
            // The connect button gets no tooltip here, because its text depends on the connection
            // state and DataUpdate sets it on every refresh.
            ViewUtilities.SetToolTip(toolTip, buttonOk, MainViews.MainView_ToolTip_Label_Ok);
            ViewUtilities.SetToolTip(toolTip, buttonEnable, MainViews.MainView_ToolTip_Label_Enable);
            ViewUtilities.SetToolTip(toolTip, labelRetryCount, MainViews.MainView_ToolTip_Label_Retry);
            ViewUtilities.SetToolTip(toolTip, labelTime, MainViews.MainView_ToolTip_Label_Time);
            ViewUtilities.SetToolTip(toolTip, labelRxRate, MainViews.MainView_ToolTip_Label_RxRate);
            ViewUtilities.SetToolTip(toolTip, labelRxTotal, MainViews.MainView_ToolTip_Label_RxTotal);
            ViewUtilities.SetToolTip(toolTip, labelTxRate, MainViews.MainView_ToolTip_Label_TxRate);
            ViewUtilities.SetToolTip(toolTip, labelTxTotal, MainViews.MainView_ToolTip_Label_TxTotal);
            ViewUtilities.SetToolTip(toolTip, labelNewMessage, MainViews.MainView_ToolTip_PictureBox_NewMessage);
            ViewUtilities.SetToolTip(toolTip, labelVoiceMail, MainViews.MainView_ToolTip_PictureBox_VoiceMail);
            ViewUtilities.SetToolTip(toolTip, pictureBoxSignal, MainViews.MainView_ToolTip_PictureBox_Signal);
            ViewUtilities.SetToolTip(toolTip, buttonMessages, MainViews.MainView_ToolTip_PictureBox_Messages);
            ViewUtilities.SetToolTip(toolTip, buttonPhonebook, MainViews.MainView_ToolTip_PictureBox_Phonebook);
            ViewUtilities.SetToolTip(toolTip, buttonSettings, MainViews.MainView_ToolTip_PictureBox_Settings);
            // All three launch buttons share one tooltip.
            ViewUtilities.SetToolTip(toolTip, buttonLaunch1, MainViews.MainView_ToolTip_PictureBox_LaunchButton);
            ViewUtilities.SetToolTip(toolTip, buttonLaunch2, MainViews.MainView_ToolTip_PictureBox_LaunchButton);
            ViewUtilities.SetToolTip(toolTip, buttonLaunch3, MainViews.MainView_ToolTip_PictureBox_LaunchButton);
            ViewUtilities.SetToolTip(toolTip, textBoxPin, MainViews.MainView_ToolTip_TextBox_Pin);
        }

        private void LoadTheme()
        {
            ITheme theme = myPresenter.PresenterCore.Theme;
            // The base overload receives the theme, its connected and disconnected signal strips,
            // and the main background.
            LoadTheme(theme, theme.SignalStrengthConnectedMainStrip, theme.SignalStrengthDisconnectedMainStrip, theme.BackgroundMain);

            pictureBoxLogo.Image = theme.LogoCompanyMain;
            // Each arrow strip is cut into as many frames as ButtonBiState has values. If Up and
            // Down are its only values, each strip gives two frames, and ArrowFrame picks frame
            // (int)Up or (int)Down.
            myDownloadArrow = CutStrip(theme.ArrowDownloadStrip, Enum.GetValues(typeof(ButtonBiState)).Length);
            myUploadArrow = CutStrip(theme.ArrowUploadStrip, Enum.GetValues(typeof(ButtonBiState)).Length);
            SetButtonImage(buttonMessages, theme.LaunchButtonMainMessages);
            SetButtonImage(buttonPhonebook, theme.LaunchButtonMainPhonebook);
            SetButtonImage(buttonSettings, theme.LaunchButtonMainSettings);
            // The envelope strip comes from the application's resources, not the theme, and only
            // its first frame is used. A null result leaves the label's image as it was.
            Image[] envelopes = CutStrip(Properties.Resources.sms_small_envelopes, 0);
            if (envelopes != null)
            {
                labelNewMessage.Image = envelopes[0];
            }

            // Only the listed controls get theme colours; the Messages and Phonebook buttons are
            // left as they are.
            theme.AddColorToMenuStrip(menuStrip);
            theme.AddColorToTextBox(textBoxPin);
            theme.AddColorToButton(buttonOk);
            theme.AddColorToButton(buttonEnable);
            theme.AddColorToButton(buttonSettings);
            theme.AddColorToButton(buttonStkOk);
            theme.AddColorToButton(buttonStkCancel);
        }

        /// <summary>
        /// A theme picture replaces the caption of a button.
        /// </summary>
        private static void SetButtonImage(Button button, Image image)
        {
            // A null picture leaves the localized caption in place, so a theme without a picture
            // still shows a labelled button.
            if (image != null)
            {
                button.Image = image;
                button.Text = string.Empty;
            }
        }

        /// <summary>
        /// Shows a launch button for each configured program, with the program's icon.
        /// </summary>
        private void LoadLaunchButtons()
        {
            // Called from the constructor and again from DataUpdate when the presenter sets
            // blnRedraw, so changed settings refresh the buttons.
            UserSettings settings = myPresenter.GetUserSettings;
            LoadLaunchButton(buttonLaunch1, settings.ExecutableBtn1, settings.IconBtn1);
            LoadLaunchButton(buttonLaunch2, settings.ExecutableBtn2, settings.IconBtn2);
            LoadLaunchButton(buttonLaunch3, settings.ExecutableBtn3, settings.IconBtn3);
        }

        private static void LoadLaunchButton(Button button, string executable, string icon)
        {
            // The button is hidden when the executable is null, empty or only whitespace.
            button.Visible = !string.IsNullOrEmpty(executable) && executable.Trim().Length > 0;
            // The old image is cleared first, so a reload after the program was removed, or after
            // a failed extraction, does not keep a stale icon.
            button.Image = null;
            // A blank icon path falls back to the executable. For example, icon "" with executable
            // "app.exe" takes the icon from app.exe.
            string iconFile = string.IsNullOrEmpty(icon) || icon.Trim().Length == 0 ? executable : icon;
            try
            {
                // Hidden buttons and missing files skip extraction and stay without an image.
                if (button.Visible && File.Exists(iconFile))
                {
                    button.Image = Icon.ExtractAssociatedIcon(iconFile).ToBitmap();
                }
            }
            catch (Exception e)
            {
                // A failed extraction is only logged, and the button stays visible with no image.
                Log.Error("MainView: no icon in " + iconFile + ": " + e.Message);
            }
        }

        /// <summary>
        /// The main window shows the names on their own lines, each split to the label's width.
        /// </summary>
        protected override string OperatorText()
        {
            // StringSplitOptions.None keeps empty lines. For example, "A\r\n\r\nB" gives three
            // lines, each fitted to the width on its own, then joined again with CRLF, so blank
            // lines survive.
            string[] lines = myPresenter.GsmOperatorName.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = myPresenter.GsmOperatorNameSplit(lines[i]);
            }

            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// Brings the main window's own controls in line with the presenter.
        /// </summary>
        protected override void DataUpdate()
        {
            // The base class updates its shared controls first, then the controls only this window
            // has.
            base.DataUpdate();

            if (myPresenter.blnRedraw)
            {
                // The flag is reset before the reload, so each request reloads the buttons only
                // once.
                myPresenter.blnRedraw = false;
                LoadLaunchButtons();
            }

            // With no service, the label is blank rather than showing a stale type.
            labelServiceType.Text = myPresenter.GsmHasService ? myPresenter.GsmServiceType.ToString() : string.Empty;

            ConnectButtonState buttonState = myPresenter.GsmConnectButtonState;
            // The state's integer value selects the frame Draw shows. Disabled also disables the
            // button. The Connect tooltip appears only when Disconnected; every other state,
            // Disabled included, gets Disconnect.
            connectButton.Draw((int)buttonState);
            connectButton.Enabled = buttonState != ConnectButtonState.Disabled;
            ViewUtilities.SetToolTip(toolTip, connectButton, buttonState == ConnectButtonState.Disconnected
                ? MainViews.MainView_ToolTip_Label_Connect : MainViews.MainView_ToolTip_Label_Disconnect);
            // Invalidate queues a repaint so the new frame is drawn.
            connectButton.Invalidate();

            buttonEnable.Visible = myPresenter.ShowEnableRadioButton;
            checkBoxAlways.Visible = myPresenter.ShowCheckBoxAlways;
            // The tick is read back from the settings on every refresh, so a click the presenter
            // did not save into EnableRadio reverts at the next update.
            checkBoxAlways.Checked = myPresenter.GetUserSettings.EnableRadio;

            // PIN entry is shown only while the SIM is PIN-locked and not PUK-locked. A PUK lock
            // hides it even though the PIN lock is still set.
            bool pinEntry = myPresenter.IsSimPinLocked && !myPresenter.IsSimPukLocked;
            labelRetryCount.Visible = pinEntry;
            textBoxPin.Visible = pinEntry;
            buttonOk.Visible = pinEntry;
            // The retry text is refreshed even while hidden, so it is current when the controls
            // reappear.
            labelRetryCount.Text = MainViews.MainView_Label_RetryCount + " " + myPresenter.Main.SimPin1Retries;
            textBoxPin.Enabled = !myPresenter.IsSimUnlocking;
            // The width is applied only when positive; zero or less keeps the designer width.
            if (myPresenter.Main.PinBoxWidth > 0)
            {
                textBoxPin.Width = myPresenter.Main.PinBoxWidth;
            }
            // Assigning Text raises TextChanged even for equal text. The comparison avoids
            // resetting the box while the user types, and the handler's own check stops the value
            // going back to the presenter.
            if (textBoxPin.Text != myPresenter.Pin)
            {
                textBoxPin.Text = myPresenter.Pin;
            }
            buttonOk.Enabled = myPresenter.EnableButtonOk;

            // TotalSeconds is read as seconds. For example, 3725 shows as "01:02:05", and 90000
            // shows as "1.01:00:00".
            labelTime.Text = TimeSpan.FromSeconds(myPresenter.TotalSeconds).ToString();
            labelRxRate.Text = myPresenter.RxFormattedRate;
            labelRxTotal.Text = myPresenter.RxFormattedBytes;
            labelTxRate.Text = myPresenter.TxFormattedRate;
            labelTxTotal.Text = myPresenter.TxFormattedBytes;
            // The Down frame marks a positive rate, and the Up frame marks zero or less.
            pictureBoxDownload.Image = ArrowFrame(myDownloadArrow, myPresenter.RxRate > 0);
            pictureBoxUpload.Image = ArrowFrame(myUploadArrow, myPresenter.TxRate > 0);

            // AnswerStk clears this flag, so the panel hides on the first refresh after an answer.
            panelStk.Visible = myPresenter.STKDisplayFlag;
            labelStk.Text = myPresenter.STKDisplayMessage;

            // The Debug menu needs both the presenter's permission and no local hide.
            menuItemDebug.Visible = myPresenter.AllowDebugMenu && !myDebugMenuHidden;
            UpdateRadioMenu();
        }

        private static Image ArrowFrame(Image[] frames, bool active)
        {
            // With no frames, for example if CutStrip returned null, the picture box shows no
            // image.
            if (frames == null)
            {
                return null;
            }

            return frames[(int)(active ? ButtonBiState.Down : ButtonBiState.Up)];
        }

        private void UpdateRadioMenu()
        {
            menuItemEnableRadio.Enabled = myPresenter.ShowMenuRadioEnable;
            menuItemDisableRadio.Enabled = myPresenter.ShowMenuRadioDisable;
        }

        /// <summary>
        /// Answers the SIM toolkit prompt and hides it.
        /// </summary>
        private void AnswerStk(bool ok)
        {
            // The result and the cleared flag are stored before the OK or Cancel send, so they are
            // already set while the presenter handles the answer.
            myPresenter.STKDisplayResult = ok;
            myPresenter.STKDisplayFlag = false;
            if (ok)
            {
                myPresenter.SendSTKDisplayOK();
            }
            else
            {
                myPresenter.SendSTKDisplayCancel();
            }
            Synchronize();
        }
        #endregion

        #region Events
        private void buttonSwitchView_Click(object sender, EventArgs e)
        {
            // This window's current Left and Top go to the presenter along with the request.
            myPresenter.ClickButtonMiniView(Left, Top);
        }

        private void connectButton_MouseDown(object sender, MouseEventArgs e)
        {
            // MouseDown and MouseUp only change the pressed look; the action runs in the Click
            // handler.
            connectButton.PressDown();
        }

        private void connectButton_MouseUp(object sender, MouseEventArgs e)
        {
            connectButton.PressUp();
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            // The state is checked again here because it may have changed since the last refresh
            // enabled the button.
            if (myPresenter.GsmConnectButtonState != ConnectButtonState.Disabled)
            {
                myPresenter.ClickButtonConnect();
            }
        }

        private void buttonEnable_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonEnableRadio();
        }

        private void checkBoxAlways_Click(object sender, EventArgs e)
        {
            // On Click, Checked already holds the new state after the toggle.
            myPresenter.ClickCheckBoxAlwaysEnableRadio(checkBoxAlways.Checked);
        }

        private void textBoxPin_TextChanged(object sender, EventArgs e)
        {
            // Changes that already match the presenter's Pin, such as those made by DataUpdate,
            // are not sent back.
            if (textBoxPin.Text != myPresenter.Pin)
            {
                myPresenter.PinChanged(textBoxPin.Text);
            }
        }

        private void textBoxPin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // When the presenter returns true, Handled is set and the key is not entered into the
            // box.
            e.Handled = myPresenter.PressKey(e.KeyChar);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonOk();
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonSettings();
        }

        private void buttonLaunch1_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonLaunchBtn1();
        }

        private void buttonLaunch2_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonLaunchBtn2();
        }

        private void buttonLaunch3_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonLaunchBtn3();
        }

        private void buttonStkOk_Click(object sender, EventArgs e)
        {
            AnswerStk(true);
        }

        private void buttonStkCancel_Click(object sender, EventArgs e)
        {
            AnswerStk(false);
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonClose();
        }

        /// <summary>
        /// These items are re-evaluated each time the View menu opens, not in DataUpdate.
        /// </summary>
        private void menuItemView_DropDownOpening(object sender, EventArgs e)
        {
            menuItemPerformance.Visible = myPresenter.ShowPerformanceMeter;
            menuItemIncomingCallList.Visible = myPresenter.ShowIncomingCallList;
            menuItemGPS.Visible = myPresenter.IsGPSDisplay;
        }

        private void menuItemMessages_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuViewMessages();
        }

        private void menuItemPhonebook_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuViewPhonebook();
        }

        private void menuItemSettings_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuViewSettings();
        }

        private void menuItemPerformance_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuViewPerformance();
        }

        private void menuItemInformation_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuViewInformation();
        }

        private void menuItemUsageSummary_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuViewUsageSummary();
        }

        private void menuItemIncomingCallList_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuViewIncomingCallLog();
        }

        private void menuItemGPS_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuGPS();
        }

        /// <summary>
        /// Refreshing on open makes the enable and disable items current even between updates.
        /// </summary>
        private void menuItemRadio_DropDownOpening(object sender, EventArgs e)
        {
            UpdateRadioMenu();
        }

        /// <summary>
        /// A click on the Radio item itself enables the radio, the same as the Enable button.
        /// </summary>
        private void menuItemRadio_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonEnableRadio();
        }

        private void menuItemTerminal_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuDebugTerminal();
        }

        private void menuItemLogs_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuDebugLog();
        }

        private void menuItemDeviceIo_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuDebugIoctl();
        }

        private void menuItemSaveLogFile_Click(object sender, EventArgs e)
        {
            // The dialog is disposed after use, and a cancelled dialog saves nothing.
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = MainViews.MainView_MenuItem_SaveLogFile;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    myPresenter.ClickMenuDebugSaveLog(dialog.FileName);
                }
            }
        }

        private void menuItemHideDebugMenu_Click(object sender, EventArgs e)
        {
            // The item is hidden at once instead of waiting for the next DataUpdate, and the flag
            // keeps later updates from showing it again.
            myDebugMenuHidden = true;
            menuItemDebug.Visible = false;
        }

        private void menuItemHelpForThisWindow_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuHelpForThisWindow();
        }

        private void menuItemSystemInformation_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuHelpSystemInformation();
        }

        private void menuItemProvideFeedback_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuHelpFeedback();
        }

        private void menuItemCheckForUpdates_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuHelpManagerUpdates();
        }

        private void menuItemUpdatePcCard_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuHelpFirmwareUpdates();
        }

        private void menuItemDiagnostics_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuHelpDiagnostics();
        }

        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuHelpAbout();
        }
        #endregion
    }
}
