/*
 * Shows a diagnostics dialog with yes/no answers for the card, the SIM, the radio and the
 * connection, and reads each answer from an IDiagnosticsPresenter. The constructor stores the
 * presenter and builds the controls. It then sets the localized text, the tooltip and the theme,
 * and those last steps need both the controls and the presenter to exist. The presenter refreshes
 * the screen by calling Synchronize, which moves DataUpdate onto the thread that owns the
 * controls. Button clicks, form closing and F1 presses are logged and passed to presenter methods,
 * and Save Log File first asks the user for a target path.
 */
namespace Gardetix.TeldaLor.Pcsw.View
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Gardetix.TeldaLor.Pcsw.Presenter;

    /// <summary>
    /// This class creates the Diagnostics View.
    /// </summary>
    public class DiagnosticsView : BlankForm, IDiagnosticsView
    {
        /// <summary>
        /// Created when the field is initialized, so it already exists when the constructor calls
        /// SetTooltips.
        /// </summary>
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Initializes an instance of the <see cref="DiagnosticsView"/> class.
        /// </summary>
        /// <param name="presenter">Holds the presenter.</param>
        public DiagnosticsView(IDiagnosticsPresenter presenter)
        {
            // Must be assigned before LoadTheme, because every theme step reads the theme through
            // myPresenter.PresenterCore.
            this.myPresenter = presenter;
            // Must run before the three calls below, because they set properties on controls that
            // only exist once this method has created them.
            this.InitializeComponent();
            SetLocalizableResources();
            SetTooltips();
            LoadTheme();
        }

        /// <summary>
        /// Replaces the designer's fixed English captions with resource strings. The value labels
        /// keep the designer text "yes" until the first DataUpdate.
        /// </summary>
        private void SetLocalizableResources()
        {
            Text = Resources.HelpViews.DiagnosticsView_Title;
            labelInsertedLabel.Text = Resources.HelpViews.DiagnosticsView_Label_CardInserted;
            labelCommunicatingLabel.Text = Resources.HelpViews.DiagnosticsView_Label_CardCommunicating;
            labelSimInsertedLabel.Text = Resources.HelpViews.DiagnosticsView_Label_SimInserted;
            labelSimUnlockedLabel.Text = Resources.HelpViews.DiagnosticsView_Label_SimUnlocked;
            labelRadioOnLabel.Text = Resources.HelpViews.DiagnosticsView_Label_RadioOn;
            labelRegisteredLabel.Text = Resources.HelpViews.DiagnosticsView_Label_Registered;
            labelAttachedLabel.Text = Resources.HelpViews.DiagnosticsView_Label_Attached;
            labelConnectionProfileLabel.Text = Resources.HelpViews.DiagnosticsView_Label_ConnctionProfile;
            labelConnectedLabel.Text = Resources.HelpViews.DiagnosticsView_Label_Connected;
            buttonSaveLogFile.Text = Resources.HelpViews.DiagnosticsView_Button_SaveLogFile;
            buttonOK.Text = Resources.HelpViews.DiagnosticsView_Button_OK;
            groupBoxCard.Text = Resources.HelpViews.DiagnosticsView_GroupBox_Card;
            groupBoxSim.Text = Resources.HelpViews.DiagnosticsView_GroupBox_Sim;
            groupBoxRadio.Text = Resources.HelpViews.DiagnosticsView_GroupBox_Radio;
            groupBoxConnecton.Text = Resources.HelpViews.DiagnosticsView_GroupBox_Connection;
    }

        private void LoadTheme()
        {
            LoadThemeImages();
            LoadThemeColors();
        }

        /// <summary>
        /// The icon is replaced only when the theme supplies one; otherwise the form keeps the icon
        /// loaded from the designer resources.
        /// </summary>
        private void LoadThemeImages()
        {
            if (myPresenter.PresenterCore.Theme.ApplicationIconIcon != null)
            {
                this.Icon = myPresenter.PresenterCore.Theme.ApplicationIconIcon;
            }

            // Passes the whole theme to the LoadTheme overload that takes it, not to the
            // parameterless method of this class.
            this.LoadTheme(myPresenter.PresenterCore.Theme);
        }

        private void LoadThemeColors()
        {
            // When the theme defines a view background colour (any value other than ColorNull),
            // the panel's background image is removed; otherwise the image stays.
            if (myPresenter.PresenterCore.Theme.ColorAllViewBackground != myPresenter.PresenterCore.Theme.ColorNull)
            {
                PanelBody.BackgroundImage = null;
            }
            myPresenter.PresenterCore.Theme.AddColorToForm(this);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonSaveLogFile);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonOK);
        }

        /// <summary>
        /// Starts this view.
        /// </summary>
        /// <remarks>
        /// This is part of the IView interface.
        /// </remarks>
        public void Start()
        {
            // Show alone does not restore a minimized window. A second Start on an open but
            // minimized view therefore first restores it to Normal and then raises it.
            this.Show();
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }

            this.BringToFront();
        }

        /// <summary>
        /// Closes this view.
        /// </summary>
        /// <remarks>
        /// This is part of the IView interface.
        /// </remarks>        
        public void Stop()
        {
            // Close raises FormClosing, so stopping the view also reaches
            // DiagnosticsView_FormClosing and the presenter's ClickButtonClose.
            this.Close();
        }

        /// <summary>
        /// This method is called when Presenter calls
        /// Synchronize method. It invokes DataUpdate()
        /// to update the data.
        /// </summary>
        /// <remarks>
        /// This is part of the IDiagnosticsView interface.
        /// </remarks>
        public void Synchronize()
        {
            // Control.Invoke runs DataUpdate on the thread that owns buttonOK and waits for it to
            // finish. The form's handle must therefore exist, which means the view has been shown
            // before the presenter calls this.
            buttonOK.Invoke(new SetFunction(DataUpdate));
        }

        /// <summary>
        /// This method calls the presenter properties
        /// to know the state values and updates the
        /// view labels accordingly.
        /// </summary>
        private void DataUpdate()
        {
            // Both strings are read once per refresh. Each of the nine value labels then gets one
            // of them from a presenter flag, for example IsSimUnlocked false gives
            // labelSimUnlocked the No text.
            string yes = Card.Resources.MiscStrings.Yes;
            string no = Card.Resources.MiscStrings.No;

            labelInserted.Text = this.myPresenter.IsCardInserted ? yes : no;
            labelCommunicating.Text = this.myPresenter.IsCardCommunicating ? yes : no;
            labelSimInserted.Text = this.myPresenter.IsSimInserted ? yes : no;
            labelSimUnlocked.Text = this.myPresenter.IsSimUnlocked ? yes : no;
            labelRadioOn.Text = this.myPresenter.IsRadioOn ? yes : no;
            labelRegistered.Text = this.myPresenter.IsRegistered ? yes : no;
            labelAttached.Text = this.myPresenter.IsAttached ? yes : no;
            labelConnectionProfile.Text = this.myPresenter.HasConnectionProfile ? yes : no;
            labelConnected.Text = this.myPresenter.IsConnected ? yes : no;
        }

        /// <summary>
        /// This method sets the tool tips.
        /// </summary>
        private void SetTooltips()
        {
            // Only the Save Log File button gets a tooltip.
            ViewUtilities.SetToolTip(
                toolTip,
                buttonSaveLogFile,
                Resources.HelpViews.DiagnosticsView_ToolTip_Button_SaveLogFile);
        }

        /// <summary>
        /// Event method for OK button click.
        /// Calls presenter method.
        /// </summary>
        /// <param name="sender">Holds the object causing the event.</param>
        /// <param name="e">Holds the event arguments.</param>
        private void ButtonOkClick(object sender, EventArgs e)
        {
            // Logs the click before forwarding it, so the log shows the click even if the
            // presenter call fails.
            Log.View("Diagnostics ClickButtonOk");
            myPresenter.ClickButtonOk();
        }

        /// <summary>
        /// Event method for from closing event. 
        /// Calls presenter method.
        /// </summary>
        /// <param name="sender">Holds the object causing the event.</param>
        /// <param name="e">Holds the event arguments.</param>
        private void DiagnosticsView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every close, whether from the title bar, the OK path or Stop, so the
            // presenter hears ClickButtonClose in each case. The form does not cancel the close.
            Log.View("Diagnostics ClickButtonClose");
            myPresenter.ClickButtonClose();
        }

        /// <summary>
        /// Event method save button is clicked.
        /// Shows a save file dialog and passes the chosen file to the presenter.
        /// </summary>
        /// <param name="sender">Holds the object causing the event.</param>
        /// <param name="e">Holds the event arguments.</param>
        private void buttonSaveLogFile_Click(object sender, EventArgs e)
        {
            Log.View("Diagnostics View Click ClickMenuDebugSaveLog");

            // AddExtension together with DefaultExt appends .txt when the user types a name
            // without an extension, and CheckPathExists refuses folders that do not exist.
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.AddExtension = true;
            saveDialog.CheckPathExists = true;
            saveDialog.DefaultExt = ".txt";
            saveDialog.Filter = "Text Documents (*.txt)|*.txt";

            // The presenter is called only on OK; cancelling the dialog writes nothing.
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                this.myPresenter.ClickButtonSaveLog(saveDialog.FileName);
            }
        }

        /// <summary>
        /// Call the presenter when F1 is pressed
        /// </summary>
        /// <param name="sender">Holds the object causing the event.</param>
        /// <param name="e">Holds the event arguments.</param>
        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            // This handler is attached to the form and to both buttons' KeyDown events, so F1
            // works whichever of them has focus. It opens the help topic status_log.htm.
            if (e.KeyCode == Keys.F1)
            {
                myPresenter.ClickMenuHelp(this, "status_log.htm");
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Fields ending in Label hold the captions. Fields without that suffix hold the yes/no
        /// values, which DataUpdate rewrites.
        /// </summary>
        private Label labelAttachedLabel;
        private Label labelRegisteredLabel;
        private Label labelRadioOnLabel;
        private Label labelConnectedLabel;
        private Label labelSimUnlockedLabel;
        private Button buttonOK;
        private Label labelConnected;
        private Label labelAttached;
        private Label labelRegistered;
        private Label labelRadioOn;
        private Label labelSimUnlocked;
        private Label labelSimInserted;
        private Label labelCommunicating;
        private Label labelInserted;
        private Label labelInsertedLabel;
        private Label labelCommunicatingLabel;
        private Label labelSimInsertedLabel;
        private Button buttonSaveLogFile;
        private Label labelConnectionProfile;
        private Label labelConnectionProfileLabel;
        private GroupBox groupBoxConnecton;
        private GroupBox groupBoxRadio;
        private GroupBox groupBoxSim;
        private GroupBox groupBoxCard;
        /// <summary>
        /// Set only in the constructor and used by every theme step, refresh and event handler.
        /// </summary>
        private IDiagnosticsPresenter myPresenter;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose and only if it was ever created.
            // The base class then releases the form itself.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticsView));
            this.buttonOK = new Button();
            this.labelSimUnlockedLabel = new Label();
            this.labelConnectedLabel = new Label();
            this.labelRadioOnLabel = new Label();
            this.labelRegisteredLabel = new Label();
            this.labelAttachedLabel = new Label();
            this.labelConnected = new Label();
            this.labelAttached = new Label();
            this.labelRegistered = new Label();
            this.labelRadioOn = new Label();
            this.labelSimUnlocked = new Label();
            this.labelSimInsertedLabel = new Label();
            this.labelCommunicatingLabel = new Label();
            this.labelInsertedLabel = new Label();
            this.labelInserted = new Label();
            this.labelCommunicating = new Label();
            this.labelSimInserted = new Label();
            this.buttonSaveLogFile = new Button();
            this.labelConnectionProfileLabel = new Label();
            this.labelConnectionProfile = new Label();
            this.groupBoxCard = new GroupBox();
            this.groupBoxSim = new GroupBox();
            this.groupBoxRadio = new GroupBox();
            this.groupBoxConnecton = new GroupBox();
            this.PanelBody.SuspendLayout();
            this.groupBoxCard.SuspendLayout();
            this.groupBoxSim.SuspendLayout();
            this.groupBoxRadio.SuspendLayout();
            this.groupBoxConnecton.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.groupBoxConnecton);
            this.PanelBody.Controls.Add(this.groupBoxRadio);
            this.PanelBody.Controls.Add(this.groupBoxSim);
            this.PanelBody.Controls.Add(this.groupBoxCard);
            this.PanelBody.Controls.Add(this.buttonSaveLogFile);
            this.PanelBody.Controls.Add(this.buttonOK);
            this.PanelBody.Size = new Size(314, 337);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(198, 302);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(104, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.ButtonOkClick);
            this.buttonOK.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelSimUnlockedLabel
            // 
            this.labelSimUnlockedLabel.AutoSize = true;
            this.labelSimUnlockedLabel.Location = new Point(6, 35);
            this.labelSimUnlockedLabel.Name = "labelSimUnlockedLabel";
            this.labelSimUnlockedLabel.Size = new Size(78, 13);
            this.labelSimUnlockedLabel.TabIndex = 5;
            this.labelSimUnlockedLabel.Text = "SIM Unlocked:";
            // 
            // labelConnectedLabel
            // 
            this.labelConnectedLabel.AutoSize = true;
            this.labelConnectedLabel.Location = new Point(6, 35);
            this.labelConnectedLabel.Name = "labelConnectedLabel";
            this.labelConnectedLabel.Size = new Size(62, 13);
            this.labelConnectedLabel.TabIndex = 6;
            this.labelConnectedLabel.Text = "Connected:";
            // 
            // labelRadioOnLabel
            // 
            this.labelRadioOnLabel.AutoSize = true;
            this.labelRadioOnLabel.Location = new Point(6, 16);
            this.labelRadioOnLabel.Name = "labelRadioOnLabel";
            this.labelRadioOnLabel.Size = new Size(55, 13);
            this.labelRadioOnLabel.TabIndex = 7;
            this.labelRadioOnLabel.Text = "Radio On:";
            // 
            // labelRegisteredLabel
            // 
            this.labelRegisteredLabel.AutoSize = true;
            this.labelRegisteredLabel.Location = new Point(6, 35);
            this.labelRegisteredLabel.Name = "labelRegisteredLabel";
            this.labelRegisteredLabel.Size = new Size(61, 13);
            this.labelRegisteredLabel.TabIndex = 8;
            this.labelRegisteredLabel.Text = "Registered:";
            // 
            // labelAttachedLabel
            // 
            this.labelAttachedLabel.AutoSize = true;
            this.labelAttachedLabel.Location = new Point(6, 54);
            this.labelAttachedLabel.Name = "labelAttachedLabel";
            this.labelAttachedLabel.Size = new Size(53, 13);
            this.labelAttachedLabel.TabIndex = 9;
            this.labelAttachedLabel.Text = "Attached:";
            // 
            // labelConnected
            // 
            this.labelConnected.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelConnected.AutoSize = true;
            this.labelConnected.Location = new Point(246, 35);
            this.labelConnected.Name = "labelConnected";
            this.labelConnected.Size = new Size(23, 13);
            this.labelConnected.TabIndex = 26;
            this.labelConnected.Text = "yes";
            // 
            // labelAttached
            // 
            this.labelAttached.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelAttached.AutoSize = true;
            this.labelAttached.Location = new Point(246, 54);
            this.labelAttached.Name = "labelAttached";
            this.labelAttached.Size = new Size(23, 13);
            this.labelAttached.TabIndex = 25;
            this.labelAttached.Text = "yes";
            // 
            // labelRegistered
            // 
            this.labelRegistered.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelRegistered.AutoSize = true;
            this.labelRegistered.Location = new Point(246, 35);
            this.labelRegistered.Name = "labelRegistered";
            this.labelRegistered.Size = new Size(23, 13);
            this.labelRegistered.TabIndex = 24;
            this.labelRegistered.Text = "yes";
            // 
            // labelRadioOn
            // 
            this.labelRadioOn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelRadioOn.AutoSize = true;
            this.labelRadioOn.Location = new Point(246, 16);
            this.labelRadioOn.Name = "labelRadioOn";
            this.labelRadioOn.Size = new Size(23, 13);
            this.labelRadioOn.TabIndex = 23;
            this.labelRadioOn.Text = "yes";
            // 
            // labelSimUnlocked
            // 
            this.labelSimUnlocked.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelSimUnlocked.AutoSize = true;
            this.labelSimUnlocked.Location = new Point(246, 35);
            this.labelSimUnlocked.Name = "labelSimUnlocked";
            this.labelSimUnlocked.Size = new Size(23, 13);
            this.labelSimUnlocked.TabIndex = 22;
            this.labelSimUnlocked.Text = "yes";
            // 
            // labelSimInsertedLabel
            // 
            this.labelSimInsertedLabel.AutoSize = true;
            this.labelSimInsertedLabel.Location = new Point(6, 16);
            this.labelSimInsertedLabel.Name = "labelSimInsertedLabel";
            this.labelSimInsertedLabel.Size = new Size(70, 13);
            this.labelSimInsertedLabel.TabIndex = 15;
            this.labelSimInsertedLabel.Text = "SIM Inserted:";
            // 
            // labelCommunicatingLabel
            // 
            this.labelCommunicatingLabel.AutoSize = true;
            this.labelCommunicatingLabel.Location = new Point(6, 35);
            this.labelCommunicatingLabel.Name = "labelCommunicatingLabel";
            this.labelCommunicatingLabel.Size = new Size(107, 13);
            this.labelCommunicatingLabel.TabIndex = 2;
            this.labelCommunicatingLabel.Text = "Card Communicating:";
            // 
            // labelInsertedLabel
            // 
            this.labelInsertedLabel.AutoSize = true;
            this.labelInsertedLabel.Location = new Point(6, 16);
            this.labelInsertedLabel.Name = "labelInsertedLabel";
            this.labelInsertedLabel.Size = new Size(73, 13);
            this.labelInsertedLabel.TabIndex = 1;
            this.labelInsertedLabel.Text = "Card Inserted:";
            // 
            // labelInserted
            // 
            this.labelInserted.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelInserted.AutoSize = true;
            this.labelInserted.Location = new Point(246, 16);
            this.labelInserted.Name = "labelInserted";
            this.labelInserted.Size = new Size(23, 13);
            this.labelInserted.TabIndex = 16;
            this.labelInserted.Text = "yes";
            // 
            // labelCommunicating
            // 
            this.labelCommunicating.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelCommunicating.AutoSize = true;
            this.labelCommunicating.Location = new Point(246, 35);
            this.labelCommunicating.Name = "labelCommunicating";
            this.labelCommunicating.Size = new Size(23, 13);
            this.labelCommunicating.TabIndex = 17;
            this.labelCommunicating.Text = "yes";
            // 
            // labelSimInserted
            // 
            this.labelSimInserted.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelSimInserted.AutoSize = true;
            this.labelSimInserted.Location = new Point(246, 16);
            this.labelSimInserted.Name = "labelSimInserted";
            this.labelSimInserted.Size = new Size(23, 13);
            this.labelSimInserted.TabIndex = 18;
            this.labelSimInserted.Text = "yes";
            // 
            // buttonSaveLogFile
            // 
            this.buttonSaveLogFile.Location = new Point(12, 302);
            this.buttonSaveLogFile.Name = "buttonSaveLogFile";
            this.buttonSaveLogFile.Size = new Size(180, 23);
            this.buttonSaveLogFile.TabIndex = 29;
            this.buttonSaveLogFile.Text = "Save Log File...";
            this.buttonSaveLogFile.UseVisualStyleBackColor = true;
            this.buttonSaveLogFile.Click += new EventHandler(this.buttonSaveLogFile_Click);
            this.buttonSaveLogFile.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelConnectionProfileLabel
            // 
            this.labelConnectionProfileLabel.AutoSize = true;
            this.labelConnectionProfileLabel.Location = new Point(6, 16);
            this.labelConnectionProfileLabel.Name = "labelConnectionProfileLabel";
            this.labelConnectionProfileLabel.Size = new Size(93, 13);
            this.labelConnectionProfileLabel.TabIndex = 30;
            this.labelConnectionProfileLabel.Text = "Connection Profile";
            // 
            // labelConnectionProfile
            // 
            this.labelConnectionProfile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelConnectionProfile.AutoSize = true;
            this.labelConnectionProfile.Location = new Point(246, 16);
            this.labelConnectionProfile.Name = "labelConnectionProfile";
            this.labelConnectionProfile.Size = new Size(23, 13);
            this.labelConnectionProfile.TabIndex = 31;
            this.labelConnectionProfile.Text = "yes";
            // 
            // groupBoxCard
            // 
            this.groupBoxCard.Controls.Add(this.labelInsertedLabel);
            this.groupBoxCard.Controls.Add(this.labelCommunicatingLabel);
            this.groupBoxCard.Controls.Add(this.labelInserted);
            this.groupBoxCard.Controls.Add(this.labelCommunicating);
            this.groupBoxCard.Location = new Point(12, 6);
            this.groupBoxCard.Name = "groupBoxCard";
            this.groupBoxCard.Size = new Size(290, 59);
            this.groupBoxCard.TabIndex = 32;
            this.groupBoxCard.TabStop = false;
            this.groupBoxCard.Text = "Card";
            // 
            // groupBoxSim
            // 
            this.groupBoxSim.Controls.Add(this.labelSimInsertedLabel);
            this.groupBoxSim.Controls.Add(this.labelSimUnlockedLabel);
            this.groupBoxSim.Controls.Add(this.labelSimUnlocked);
            this.groupBoxSim.Controls.Add(this.labelSimInserted);
            this.groupBoxSim.Location = new Point(12, 71);
            this.groupBoxSim.Name = "groupBoxSim";
            this.groupBoxSim.Size = new Size(290, 58);
            this.groupBoxSim.TabIndex = 33;
            this.groupBoxSim.TabStop = false;
            this.groupBoxSim.Text = "SIM";
            // 
            // groupBoxRadio
            // 
            this.groupBoxRadio.Controls.Add(this.labelRadioOnLabel);
            this.groupBoxRadio.Controls.Add(this.labelAttachedLabel);
            this.groupBoxRadio.Controls.Add(this.labelRegisteredLabel);
            this.groupBoxRadio.Controls.Add(this.labelRadioOn);
            this.groupBoxRadio.Controls.Add(this.labelRegistered);
            this.groupBoxRadio.Controls.Add(this.labelAttached);
            this.groupBoxRadio.Location = new Point(12, 135);
            this.groupBoxRadio.Name = "groupBoxRadio";
            this.groupBoxRadio.Size = new Size(290, 75);
            this.groupBoxRadio.TabIndex = 34;
            this.groupBoxRadio.TabStop = false;
            this.groupBoxRadio.Text = "Radio";
            // 
            // groupBoxConnecton
            // 
            this.groupBoxConnecton.Controls.Add(this.labelConnectionProfileLabel);
            this.groupBoxConnecton.Controls.Add(this.labelConnectedLabel);
            this.groupBoxConnecton.Controls.Add(this.labelConnected);
            this.groupBoxConnecton.Controls.Add(this.labelConnectionProfile);
            this.groupBoxConnecton.Location = new Point(12, 216);
            this.groupBoxConnecton.Name = "groupBoxConnecton";
            this.groupBoxConnecton.Size = new Size(290, 58);
            this.groupBoxConnecton.TabIndex = 35;
            this.groupBoxConnecton.TabStop = false;
            this.groupBoxConnecton.Text = "Connection";
            // 
            // DiagnosticsView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(314, 365);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "DiagnosticsView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Diagnostics";
            this.FormClosing += new FormClosingEventHandler(this.DiagnosticsView_FormClosing);
            this.KeyDown += new KeyEventHandler(this.OnKeyDownEvent);
            this.PanelBody.ResumeLayout(false);
            this.groupBoxCard.ResumeLayout(false);
            this.groupBoxCard.PerformLayout();
            this.groupBoxSim.ResumeLayout(false);
            this.groupBoxSim.PerformLayout();
            this.groupBoxRadio.ResumeLayout(false);
            this.groupBoxRadio.PerformLayout();
            this.groupBoxConnecton.ResumeLayout(false);
            this.groupBoxConnecton.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
