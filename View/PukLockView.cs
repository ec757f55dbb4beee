/*
 * Shows a dialog that collects the SIM PUK and a new PIN typed twice. The Enter button passes all
 * three strings to the presenter, and refusals come back through ShowEntryError. Start, Stop and
 * Synchronize may be called from a card thread, so each one moves its work onto the form's UI
 * thread. Start uses BeginInvoke when needed, while Stop and Synchronize always use Invoke. Every
 * close, including one caused by Stop, reports to the presenter through FormClosing.
 */
using System;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// Dialog that unblocks a PUK-locked SIM: the PUK and a new PIN entered twice.
    /// </summary>
    public class PukLockView : BlankForm, IPukLockView
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelEnterSimPuk;
        private TextBox textBoxPuk;
        private Label labelEnterSimPin;
        private TextBox textBoxPin1;
        private Label labelConfirmSimPin;
        private TextBox textBoxPin2;
        private Label labelRetryCount;
        private Label labelRetries;
        private Button buttonEnter;
        private ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Reference to the presenter of the dialog.
        /// </summary>
        private IPukLockPresenter myPresenter;

        /// <summary>
        /// Constructs the view of the given presenter.
        /// </summary>
        public PukLockView(IPukLockPresenter presenter)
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
        /// Each box holds at most 8 characters and masks them with '*'. AcceptButton makes the
        /// Enter key click buttonEnter. The design-time captions are overwritten by
        /// SetLocalizableResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelEnterSimPuk = new System.Windows.Forms.Label();
            this.textBoxPuk = new System.Windows.Forms.TextBox();
            this.labelEnterSimPin = new System.Windows.Forms.Label();
            this.textBoxPin1 = new System.Windows.Forms.TextBox();
            this.labelConfirmSimPin = new System.Windows.Forms.Label();
            this.textBoxPin2 = new System.Windows.Forms.TextBox();
            this.labelRetryCount = new System.Windows.Forms.Label();
            this.labelRetries = new System.Windows.Forms.Label();
            this.buttonEnter = new System.Windows.Forms.Button();
            this.PanelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.labelEnterSimPuk);
            this.PanelBody.Controls.Add(this.textBoxPuk);
            this.PanelBody.Controls.Add(this.labelEnterSimPin);
            this.PanelBody.Controls.Add(this.textBoxPin1);
            this.PanelBody.Controls.Add(this.labelConfirmSimPin);
            this.PanelBody.Controls.Add(this.textBoxPin2);
            this.PanelBody.Controls.Add(this.labelRetryCount);
            this.PanelBody.Controls.Add(this.labelRetries);
            this.PanelBody.Controls.Add(this.buttonEnter);
            this.PanelBody.Size = new System.Drawing.Size(300, 152);
            // 
            // labelEnterSimPuk
            // 
            this.labelEnterSimPuk.AutoSize = true;
            this.labelEnterSimPuk.BackColor = System.Drawing.Color.Transparent;
            this.labelEnterSimPuk.Location = new System.Drawing.Point(12, 15);
            this.labelEnterSimPuk.Name = "labelEnterSimPuk";
            this.labelEnterSimPuk.Size = new System.Drawing.Size(80, 13);
            this.labelEnterSimPuk.Text = "Enter SIM PUK:";
            // 
            // textBoxPuk
            // 
            this.textBoxPuk.Location = new System.Drawing.Point(168, 12);
            this.textBoxPuk.MaxLength = 8;
            this.textBoxPuk.Name = "textBoxPuk";
            this.textBoxPuk.PasswordChar = '*';
            this.textBoxPuk.Size = new System.Drawing.Size(120, 20);
            this.textBoxPuk.TabIndex = 0;
            // 
            // labelEnterSimPin
            // 
            this.labelEnterSimPin.AutoSize = true;
            this.labelEnterSimPin.BackColor = System.Drawing.Color.Transparent;
            this.labelEnterSimPin.Location = new System.Drawing.Point(12, 41);
            this.labelEnterSimPin.Name = "labelEnterSimPin";
            this.labelEnterSimPin.Size = new System.Drawing.Size(100, 13);
            this.labelEnterSimPin.Text = "Enter new SIM PIN:";
            // 
            // textBoxPin1
            // 
            this.textBoxPin1.Location = new System.Drawing.Point(168, 38);
            this.textBoxPin1.MaxLength = 8;
            this.textBoxPin1.Name = "textBoxPin1";
            this.textBoxPin1.PasswordChar = '*';
            this.textBoxPin1.Size = new System.Drawing.Size(120, 20);
            this.textBoxPin1.TabIndex = 1;
            // 
            // labelConfirmSimPin
            // 
            this.labelConfirmSimPin.AutoSize = true;
            this.labelConfirmSimPin.BackColor = System.Drawing.Color.Transparent;
            this.labelConfirmSimPin.Location = new System.Drawing.Point(12, 67);
            this.labelConfirmSimPin.Name = "labelConfirmSimPin";
            this.labelConfirmSimPin.Size = new System.Drawing.Size(116, 13);
            this.labelConfirmSimPin.Text = "Confirm new SIM PIN:";
            // 
            // textBoxPin2
            // 
            this.textBoxPin2.Location = new System.Drawing.Point(168, 64);
            this.textBoxPin2.MaxLength = 8;
            this.textBoxPin2.Name = "textBoxPin2";
            this.textBoxPin2.PasswordChar = '*';
            this.textBoxPin2.Size = new System.Drawing.Size(120, 20);
            this.textBoxPin2.TabIndex = 2;
            // 
            // labelRetryCount
            // 
            this.labelRetryCount.AutoSize = true;
            this.labelRetryCount.BackColor = System.Drawing.Color.Transparent;
            this.labelRetryCount.Location = new System.Drawing.Point(12, 93);
            this.labelRetryCount.Name = "labelRetryCount";
            this.labelRetryCount.Size = new System.Drawing.Size(76, 13);
            this.labelRetryCount.Text = "Retries left:";
            // 
            // labelRetries
            // 
            this.labelRetries.AutoSize = true;
            this.labelRetries.BackColor = System.Drawing.Color.Transparent;
            this.labelRetries.Location = new System.Drawing.Point(168, 93);
            this.labelRetries.Name = "labelRetries";
            this.labelRetries.Size = new System.Drawing.Size(0, 13);
            // 
            // buttonEnter
            // 
            this.buttonEnter.Location = new System.Drawing.Point(213, 117);
            this.buttonEnter.Name = "buttonEnter";
            this.buttonEnter.Size = new System.Drawing.Size(75, 23);
            this.buttonEnter.TabIndex = 3;
            this.buttonEnter.Text = "Enter";
            this.buttonEnter.UseVisualStyleBackColor = false;
            this.buttonEnter.Click += new System.EventHandler(this.buttonEnter_Click);
            // 
            // PukLockView
            // 
            this.AcceptButton = this.buttonEnter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 180);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PukLockView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SIM PUK";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PukLockView_FormClosing);
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.ResumeLayout(false);
        }

        private void SetLocalizableResources()
        {
            Text = MainViews.PukLockView_Title;
            labelEnterSimPuk.Text = MainViews.PukLockView_Label_EnterSimPuk;
            labelEnterSimPin.Text = MainViews.PukLockView_Label_EnterSimPin;
            labelConfirmSimPin.Text = MainViews.PukLockView_Label_ConfirmSimPin;
            labelRetryCount.Text = MainViews.MainView_Label_RetryCount;
            buttonEnter.Text = MainViews.PukLockView_Button_Enter;
        }

        private void SetToolTips()
        {
            ViewUtilities.SetToolTip(toolTip, textBoxPuk, MainViews.PukLockView_ToolTip_TextBox_EnterSimPuk);
            ViewUtilities.SetToolTip(toolTip, textBoxPin1, MainViews.PukLockView_ToolTip_TextBox_EnterSimPin);
            ViewUtilities.SetToolTip(toolTip, textBoxPin2, MainViews.PukLockView_ToolTip_TextBox_ConfirmSimPin);
        }

        private void LoadTheme()
        {
            ITheme theme = myPresenter.PresenterCore.Theme;
            // Without a themed icon, the form keeps its default icon.
            if (theme.ApplicationIconIcon != null)
            {
                Icon = theme.ApplicationIconIcon;
            }
            LoadTheme(theme);
            // A theme with its own view background colour removes the body panel's background
            // image.
            if (theme.ColorAllViewBackground != theme.ColorNull)
            {
                PanelBody.BackgroundImage = null;
            }
            theme.AddColorToForm(this);
            theme.AddColorToTextBox(textBoxPuk);
            theme.AddColorToTextBox(textBoxPin1);
            theme.AddColorToTextBox(textBoxPin2);
            theme.AddColorToButton(buttonEnter);
        }

        /// <summary>
        /// Shows the dialog with the number of PUK tries left; a card event calls this from a card
        /// thread.
        /// </summary>
        public void Start()
        {
            // From a card thread, the call re-posts itself to the UI thread and returns without
            // waiting. The posted call then passes this check and shows the form.
            if (InvokeRequired)
            {
                BeginInvoke(new SetFunction(Start));
                return;
            }
            Show();
            // Restores a minimized dialog so that BringToFront actually makes it visible.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            BringToFront();
            // Fills in the retry count right after showing, on the UI thread.
            DataUpdate();
        }

        /// <summary>
        /// Closes the dialog; a card change calls this from a card thread.
        /// </summary>
        public void Stop()
        {
            // Invoke blocks the card thread until Close has run on the UI thread. Called from the
            // UI thread, it runs Close directly.
            Invoke(new SetFunction(Close));
        }

        /// <summary>
        /// Shows the tries left after the card reported a new count.
        /// </summary>
        public void Synchronize()
        {
            // Invoking through the label runs DataUpdate on the thread that owns the controls.
            labelRetries.Invoke(new SetFunction(DataUpdate));
        }

        private void DataUpdate()
        {
            labelRetries.Text = myPresenter.NumRetries.ToString();
        }

        /// <summary>
        /// Tells the user why the entry was refused.
        /// </summary>
        public void ShowEntryError(PukLockEntryErrors whichError)
        {
            MessageBox.Show(this, DataTranslation.PukEntryErrorDescription(whichError),
                MiscStrings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void buttonEnter_Click(object sender, EventArgs e)
        {
            // The view checks nothing itself. It sends the three texts as typed, and empty boxes
            // give empty strings.
            myPresenter.ClickEnterButton(textBoxPuk.Text, textBoxPin1.Text, textBoxPin2.Text);
        }

        private void PukLockView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This fires for the user's close and for the Close that Stop calls.
            myPresenter.FormClosing();
        }
    }
}
