/*
 * Collects the user name and password for one connection profile and hands them to the presenter,
 * which also holds the dialog result. Start marks the result as cancelled, fills the profile and
 * user name from the presenter and blocks in ShowDialog. The buttons record their result on the
 * presenter and then pass the click on. Stop and Synchronize use Invoke, so Close and the refresh
 * run on the thread that owns the dialog whatever thread calls them.
 */
using System;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// Modal dialog asking for the user name and password of the active connection profile when
    /// the profile keeps no password. The connect goes ahead only when the user confirms with OK.
    /// </summary>
    public class ConnectionPasswordView : BlankForm, IConnectionPasswordView
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelMessage;
        private Label labelProfile;
        private Label labelUserName;
        private TextBox textBoxUserName;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button buttonOk;
        private Button buttonCancel;

        /// <summary>
        /// Reference to the presenter of the dialog.
        /// </summary>
        private IConnectionPasswordPresenter myPresenter;

        /// <summary>
        /// Constructs the view of the given presenter.
        /// </summary>
        public ConnectionPasswordView(IConnectionPasswordPresenter presenter)
        {
            // The presenter is stored before LoadTheme, which reads the theme through it.
            // InitializeComponent must run before the next two calls because they set up the
            // controls it creates.
            myPresenter = presenter;
            InitializeComponent();
            SetLocalizableResources();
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
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelProfile = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.PanelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.labelMessage);
            this.PanelBody.Controls.Add(this.labelProfile);
            this.PanelBody.Controls.Add(this.labelUserName);
            this.PanelBody.Controls.Add(this.textBoxUserName);
            this.PanelBody.Controls.Add(this.labelPassword);
            this.PanelBody.Controls.Add(this.textBoxPassword);
            this.PanelBody.Controls.Add(this.buttonOk);
            this.PanelBody.Controls.Add(this.buttonCancel);
            this.PanelBody.Size = new System.Drawing.Size(320, 152);
            // 
            // labelMessage
            // 
            this.labelMessage.BackColor = System.Drawing.Color.Transparent;
            this.labelMessage.Location = new System.Drawing.Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(296, 16);
            this.labelMessage.Text = "Enter the user name and password for";
            // 
            // labelProfile
            // 
            this.labelProfile.BackColor = System.Drawing.Color.Transparent;
            this.labelProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProfile.Location = new System.Drawing.Point(12, 27);
            this.labelProfile.Name = "labelProfile";
            this.labelProfile.Size = new System.Drawing.Size(296, 16);
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.BackColor = System.Drawing.Color.Transparent;
            this.labelUserName.Location = new System.Drawing.Point(12, 57);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(61, 13);
            this.labelUserName.Text = "User name:";
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Location = new System.Drawing.Point(108, 54);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(200, 20);
            this.textBoxUserName.TabIndex = 0;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.BackColor = System.Drawing.Color.Transparent;
            this.labelPassword.Location = new System.Drawing.Point(12, 85);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(56, 13);
            this.labelPassword.Text = "Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(108, 82);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(200, 20);
            this.textBoxPassword.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(152, 117);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(233, 117);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ConnectionPasswordView
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(320, 180);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionPasswordView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Connect";
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.ResumeLayout(false);
        }

        private void SetLocalizableResources()
        {
            Text = MainViews.ConnectionPasswordView_Title;
            labelMessage.Text = MainViews.ConnectionPasswordView_Message;
            labelUserName.Text = MainViews.ConnectionPasswordView_UsernameTitle;
            labelPassword.Text = MainViews.ConnectionPasswordView_PasswordTitle;
            buttonOk.Text = MainViews.MainView_Button_OK;
            buttonCancel.Text = MainViews.MainView_Button_Cancel;
        }

        private void LoadTheme()
        {
            ITheme theme = myPresenter.PresenterCore.Theme;
            if (theme.ApplicationIconIcon != null)
            {
                Icon = theme.ApplicationIconIcon;
            }
            // The base overload swaps in the theme's banner images; the colours are applied after
            // it.
            LoadTheme(theme);
            // ColorNull marks a theme without a view background colour. In that case the stretched
            // default image stays; otherwise it is dropped so that the colour shows.
            if (theme.ColorAllViewBackground != theme.ColorNull)
            {
                PanelBody.BackgroundImage = null;
            }
            theme.AddColorToForm(this);
            theme.AddColorToTextBox(textBoxUserName);
            theme.AddColorToTextBox(textBoxPassword);
            theme.AddColorToButton(buttonOk);
            theme.AddColorToButton(buttonCancel);
        }

        /// <summary>
        /// Shows the dialog modally and returns when it closes. Until OK is pressed the result
        /// counts as cancelled, so closing the window any other way does not connect.
        /// </summary>
        public void Start()
        {
            myPresenter.ViewDialogResult = DialogResult.Cancel;
            // Called directly rather than through Synchronize, because Invoke needs a window
            // handle and the dialog may not have one before ShowDialog.
            DataUpdate();
            ShowDialog();
        }

        public void Stop()
        {
            // Closing the window ends ShowDialog in Start. Invoke blocks the caller until Close
            // has run.
            Invoke(new SetFunction(Close));
        }

        /// <summary>
        /// Shows the profile and the user name kept by the presenter.
        /// </summary>
        public void Synchronize()
        {
            Invoke(new SetFunction(DataUpdate));
        }

        private void DataUpdate()
        {
            labelProfile.Text = myPresenter.ConnectionProfileName;
            textBoxUserName.Text = myPresenter.UserName;
        }

        /// <summary>
        /// Tells the user the password was refused and offers to clear the typed one.
        /// </summary>
        public void PopupInvalidPasswordMessage()
        {
            // Owned by the dialog, so the box stays modal above it.
            DialogResult answer = MessageBox.Show(this, Card.Resources.Messages.ConnectionPassword_Error_InvalidPassword,
                MiscStrings.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Only the password is cleared; the user name stays and the dialog stays open for
            // another try.
            if (answer == DialogResult.Yes)
            {
                textBoxPassword.Clear();
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The result is set before the presenter gets the credentials, so it already reads OK
            // when the presenter acts on them.
            myPresenter.ViewDialogResult = DialogResult.OK;
            myPresenter.ClickButtonOk(textBoxUserName.Text, textBoxPassword.Text);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Set explicitly even though Start began with Cancel, because an earlier OK may have
            // changed it.
            myPresenter.ViewDialogResult = DialogResult.Cancel;
            myPresenter.ClickButtonCancel();
        }
    }
}
