/*
 * The About dialog fills its value labels from the presenter, replaces the designer's title text
 * with localized strings, and applies the presenter's theme icon, logo and colors. The constructor
 * must run InitializeComponent before anything else, because every label it writes to is created
 * there. Start shows the dialog modally. Every close, whether from the OK button through Stop or
 * any other path, passes through FormClosing, which reports it to the presenter. Clicking the link
 * launches the displayed URL, and any failure is reported as an error status message.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// View class for the About dialog
    /// </summary>
    public partial class AboutView : BlankForm, IAboutView
    {
        #region IAboutView Members
        /// <summary>
        /// Method the presenter uses to close the view..
        /// </summary>
        public void Stop()
        {
            Close();
        }

        /// <summary>
        /// Method for the presenter to start this view..
        /// </summary>
        public void Start()
        {
            // The dialog is positioned relative to the main view before it is shown, because
            // StartPosition is Manual.
            myPresenter.CenterOnMainView();
            if (!this.Visible)
            {
                // ShowDialog does not return until the dialog closes, and it is skipped when the
                // form is already visible.
                this.ShowDialog();
            }

            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }

            Activate();
        }
        #endregion

        #region Variables
        readonly IAboutPresenter myPresenter;
        readonly MainView mainView;
        #endregion

        #region Methods
        /// <summary>
        /// This class represents the About dialog view.
        /// </summary>
        /// <param name="presenter">An instance that implements the IAboutPresenter interface.</param>
        /// <param name="view">An instance that implements the IMainView interface</param>
        public AboutView(IAboutPresenter presenter, IMainView view)
        {
            myPresenter = presenter;
            // The as-cast leaves mainView null when the given IMainView is not a MainView.
            mainView = view as MainView;

            InitializeComponent();

            // The presenter values are read once, at construction, so the labels are not refreshed
            // if the card data changes while the dialog is open.
            LoadAboutInfo();

            // This overwrites the designer's English text for the title, OK button and row
            // captions.
            SetLocalizableResources();
            LoadTheme();
        }

        private void LoadAboutInfo()
        {
            labelProgramVersion.Text = myPresenter.ApplicationVersion;

            labelCopyright.Text = String.Format(MiscStrings.CopyrightShort, DateTime.Today.Year.ToString());

            linkLabelCompanyUrl.Text = myPresenter.HelpAboutUrl;

            labelDriverVersion.Text = myPresenter.DriverVersion;
            labelIccid.Text = myPresenter.Iccid;
            labelModemModel.Text = myPresenter.CardModel;
            labelModemVersion.Text = myPresenter.CardVersion;
            labelSerialNumber.Text = myPresenter.SerialNumber;
            labelSubscriberId.Text = myPresenter.SubscriberNumber;
        }

        private void SetLocalizableResources()
        {
            Text = HelpViews.AboutView_Title;
            buttonOk.Text = HelpViews.AboutView_Button_OK;
            labelProgramVersionTitle.Text = HelpViews.AboutView_Label_ProgramVersion;
            labelDriverVersionTitle.Text = HelpViews.AboutView_Label_DriverVersion;
            labelSerialNumberTitle.Text = HelpViews.AboutView_Label_SerialNumber;
            labelSubscriberIdTitle.Text = HelpViews.AboutView_Label_SubscriberId;
            labelIccidTitle.Text = HelpViews.AboutView_Label_Iccid;
            labelModemModelTitle.Text = HelpViews.AboutView_Label_ModemModel;
            labelModemVersionTitle.Text = HelpViews.AboutView_Label_ModemVersion;
        }

        private void LoadTheme()
        {
            LoadThemeImages();
            LoadThemeColors();
        }

        private void LoadThemeImages()
        {
            if (myPresenter.PresenterCore.Theme.ApplicationIconIcon != null)
            {
                Icon = myPresenter.PresenterCore.Theme.ApplicationIconIcon;
            }

            if (myPresenter.PresenterCore.Theme.LogoCompanyAbout != null)
            {
                // A logo taller than 70 pixels is scaled to fit the 360x85 picture box instead of
                // being clipped.
                if (myPresenter.PresenterCore.Theme.LogoCompanyAbout.Height > 70)
                {
                    pictureBoxCompanyLogo.SizeMode = PictureBoxSizeMode.Zoom;
                }

                pictureBoxCompanyLogo.Image = myPresenter.PresenterCore.Theme.LogoCompanyAbout;
                // This centers the logo horizontally. For example, if Width is 560, Left becomes
                // (560 - 360) / 2 = 100.
                pictureBoxCompanyLogo.Left = (Width - pictureBoxCompanyLogo.Width) / 2;
            }

            // This calls the LoadTheme overload that takes the theme object, not the parameterless
            // LoadTheme of this class.
            LoadTheme(myPresenter.PresenterCore.Theme);
        }

        private void LoadThemeColors()
        {
            // When the theme defines a background color, the panel's background image is removed
            // so that the color shows through.
            if (myPresenter.PresenterCore.Theme.ColorAllViewBackground
                != myPresenter.PresenterCore.Theme.ColorNull)
            {
                PanelBody.BackgroundImage = null;
            }

            myPresenter.PresenterCore.Theme.AddColorToForm(this);
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonOk);
        }

        private void VisitLink()
        {
            try
            {
                // The link text is handed to the shell to open, and any exception it throws is
                // caught below.
                System.Diagnostics.Process.Start(linkLabelCompanyUrl.Text);
            }
            catch
            {
                MessageDisplay.ShowStatusMessage(
                    Messages.About_Error_CouldNotOpenLink,
                    MessageDisplay.Severity.Error);
            }
        }
        #endregion

        #region Events

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // Close raises FormClosing, so the presenter is notified through that handler and not
            // here.
            Stop();
        }

        private void AboutView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close, whichever way the close was started.
            myPresenter.ClickButtonClose();
        }

        private void linkLabelCompanyUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            VisitLink();
        }

        private void PanelBody_Paint(object sender, PaintEventArgs e)
        {
            Pen grayPen = new Pen(Color.Gray);
            // Draw a line in the body.
            e.Graphics.DrawLine(grayPen, 10, 240, Width - 15, 240);
        }

        #endregion

    }
}
