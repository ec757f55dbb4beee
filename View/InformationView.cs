/*
 * A Windows Forms dialog that shows application, card, subscriber and network details from an
 * information presenter, and passes user actions back to it. The constructor builds the controls,
 * swaps their designer captions for resource texts and applies the presenter's theme. Start copies
 * the presenter's values into the value labels, then shows the window or brings it forward.
 * Synchronize repeats that copy on the UI thread for callers on other threads. OK, closing and F1
 * go to the presenter, and the read-only properties return whatever the value labels show at that
 * moment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Presenter;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// Class representing Information view.
    /// </summary>
	public class InformationView : BlankForm, IInformationView
	{
        /// <summary>
        /// Set once in the constructor and never reassigned. Every data read, theme lookup and user
        /// action goes through it, so a null presenter makes the constructor throw a
        /// NullReferenceException in LoadThemeImages.
        /// </summary>
        IInformationPresenter myPresenter;

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Forms Component

        /// <summary>
        /// Fields ending in "Label" hold the fixed captions, whose text comes from resources. The
        /// fields without that suffix hold the values that DataUpdate overwrites.
        /// </summary>
        private System.Windows.Forms.Label labelCardModelLabel;
        private System.Windows.Forms.Label labelApnLabel;
        private System.Windows.Forms.Label labelServiceCenterLabel;
        private System.Windows.Forms.Label labelVoiceNumberLabel;
        private System.Windows.Forms.Label labelIccidLabel;
        private System.Windows.Forms.Label labelSubscriberNumberLabel;
        private System.Windows.Forms.Label labelCardVersionLabel;
        private System.Windows.Forms.Label labelSerialNumberLabel;
        private System.Windows.Forms.Label labelApplicationVersionLabel;
        private System.Windows.Forms.Label labelPackageVersionLabel;
        /// <summary>
        /// Besides closing the dialog through the presenter, this button is the control whose
        /// handle Synchronize marshals through, and it gets the theme's button colours.
        /// </summary>
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelConnectionStatusLabel;
        private System.Windows.Forms.Label labelDnsAddressLabel;
        private System.Windows.Forms.Label labelIpAddressLabel;
        /// <summary>
        /// Each group box is transparent, so the panel's background image or colour shows through.
        /// Captions sit at x 9 or 10 and values at x 204 inside each box.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxApplication;
        private System.Windows.Forms.GroupBox groupBoxPcCard;
        private System.Windows.Forms.GroupBox groupBoxNetwork;
        /// <summary>
        /// Value labels use AutoSize and start at x 204 in boxes 384 pixels wide. A value wider
        /// than about 180 pixels (384 - 204) runs past the box edge and is clipped there.
        /// </summary>
        private System.Windows.Forms.Label labelDriverVersion;
        private System.Windows.Forms.Label labelApplicationVersion;
        private System.Windows.Forms.Label labelPackageVersion;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Label labelCardVersion;
        private System.Windows.Forms.Label labelCardModel;
        private System.Windows.Forms.Label labelIccid;
        private System.Windows.Forms.Label labelServiceCenter;
        private System.Windows.Forms.Label labelVoiceNumber;
        private System.Windows.Forms.Label labelSubscriberNumber;
        private System.Windows.Forms.Label labelDnsAddress;
        private System.Windows.Forms.Label labelIpAddress;
        private System.Windows.Forms.Label labelApn;
        private System.Windows.Forms.Label labelConnectionStatus;
        private System.Windows.Forms.Label labelDriverVersionLabel;
        private System.Windows.Forms.GroupBox groupBoxSubscriber;
        #endregion


        /// <summary>
        /// Constructs a view of class InformationView
        /// </summary>
        /// <param name="presenter">object presenter assigned to the view</param>
        public InformationView(IInformationPresenter presenter)
        {
            // The presenter is stored first because LoadTheme reads its theme. InitializeComponent
            // must run before the other two because both write to the controls it creates.
            myPresenter = presenter;
            InitializeComponent();
            SetLocalizableResources();
            LoadTheme();
        }


        /// <summary>
        /// This method handles setting the localizable text programatically.
        /// </summary>
        void SetLocalizableResources()
        {
            // These assignments replace the English texts set in InitializeComponent, so text
            // changes made in the designer alone never reach the screen.
            this.Text                           = Resources.InformationViews.InformationView_Title;
            groupBoxApplication.Text            = Resources.InformationViews.InformationView_GroupBox_Application;
            groupBoxPcCard.Text                 = Resources.InformationViews.InformationView_GroupBox_PcCard;
            groupBoxSubscriber.Text             = Resources.InformationViews.InformationView_GroupBox_Subscriber;
            groupBoxNetwork.Text                = Resources.InformationViews.InformationView_GroupBox_Network;
            labelPackageVersionLabel.Text       = Resources.InformationViews.InformationView_Label_PackageVersion;
            labelApplicationVersionLabel.Text   = Resources.InformationViews.InformationView_Label_ApplicationVersion;
            labelDriverVersionLabel.Text        = Resources.InformationViews.InformationView_Label_DriverVersion;
            // The card model caption gets the generic Information string, matching its designer
            // text "Information:", and the card version caption below gets the generic Version
            // string.
            labelCardModelLabel.Text            = Resources.InformationViews.InformationView_Label_Information;
            labelCardVersionLabel.Text          = Resources.InformationViews.InformationView_Label_Version;
            labelSerialNumberLabel.Text         = Resources.InformationViews.InformationView_Label_SerialNumber;
            labelSubscriberNumberLabel.Text     = Resources.InformationViews.InformationView_Label_SubscriberNumber;
            labelVoiceNumberLabel.Text          = Resources.InformationViews.InformationView_Label_VoiceNumber;
            labelServiceCenterLabel.Text        = Resources.InformationViews.InformationView_Label_SmsServiceCenter;
            labelIccidLabel.Text                = Resources.InformationViews.InformationView_Label_Iccid;
            labelConnectionStatusLabel.Text     = Resources.InformationViews.InformationView_Label_ConnectionStatus;
            labelApnLabel.Text                  = Resources.InformationViews.InformationView_Label_Apn;
            labelIpAddressLabel.Text            = Resources.InformationViews.InformationView_Label_IpAddress;
            labelDnsAddressLabel.Text           = Resources.InformationViews.InformationView_Label_DnsAddress;
            buttonOK.Text                       = Resources.InformationViews.InformationView_Button_OK;
        }


        /// <summary>
        /// This method handles making the application visible on the screen.
        /// </summary>
        public void Start()
        {
            // The labels are filled before the form is shown, so a fresh window never shows the
            // designer's "unknown" placeholders.
            DataUpdate();
            // Only a hidden form is centered on the main view. A form that is already open keeps
            // its position. StartPosition is Manual, so the presenter's placement is not
            // overridden on Show.
            if (!this.Visible)
            {
                // The form is placed while it is still hidden, so it is never seen at its earlier
                // location before moving.
                myPresenter.CenterOnMainView();
                // Show is modeless: Start returns at once and the main view stays usable while the
                // dialog is open.
                this.Show();
            }

            // Show and Activate do not restore a minimized window, so a second Start on a
            // minimized form would otherwise leave it on the taskbar.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            // Brings an already open dialog to the front when Start is called again.
            this.Activate();
        }


        /// <summary>
        /// This method handles closing the form.
        /// </summary>
        public void Stop()
        {
            // Raises FormClosing, so the presenter's ClickButtonClose is also notified when the
            // presenter itself stops the view.
            this.Close();
        }


        /// <summary>
        /// This method handles synchronizing the view component.
        /// </summary>
        public void Synchronize()
        {
            // Control.Invoke runs DataUpdate on the thread that owns buttonOK's handle and blocks
            // the caller until it finishes. It throws if that handle has not been created yet, so
            // this only works once the form has been built and shown.
            buttonOK.Invoke(new SetFunction(this.DataUpdate));
        }


        #region Theme Loading

        /// <summary>
        /// This method checks if a customized theme was given. If so, this
        /// loads the customized theme.
        /// </summary>
        void LoadTheme()
        {
            // Images are loaded before colours because LoadThemeColors clears
            // PanelBody.BackgroundImage when the theme defines a background colour. Any image set
            // in the image step is then dropped in favour of that colour.
            LoadThemeImages();
            LoadThemeColors();
        }


        /// <summary>
        /// This method handles setting the images based on the 
        /// loaded theme
        /// </summary>
        void LoadThemeImages()
        {           
            // Load the icon of the application
            if (myPresenter.PresenterCore.Theme.ApplicationIconIcon != null)
			    this.Icon = myPresenter.PresenterCore.Theme.ApplicationIconIcon;

            // If the theme gives no icon, the icon loaded from resources in InitializeComponent
            // stays in place.
            base.LoadTheme(myPresenter.PresenterCore.Theme);
        }


        /// <summary>
        /// This method handles the setting of the forecolors and backcolors of the
        /// components in the application based on the loaded theme.
        /// </summary>
        void LoadThemeColors()
        {
            // Background image will override ColorAllViewBackground
            if (myPresenter.PresenterCore.Theme.ColorAllViewBackground!=myPresenter.PresenterCore.Theme.ColorNull)
                PanelBody.BackgroundImage = null;

            // The whole form is passed here, after any background image has been cleared in the
            // step above.
            myPresenter.PresenterCore.Theme.AddColorToForm(this);
            // The OK button is styled by its own call, separate from the form-level call.
            myPresenter.PresenterCore.Theme.AddColorToButton(buttonOK);
        }

        #endregion


        /// <summary>
        /// This touches controls, so call it on the UI thread. Synchronize does that for other
        /// callers.
        /// </summary>
        void DataUpdate()
        {
            // All fourteen value labels are overwritten on each call. Nothing is cached, so every
            // call reads every presenter property again, in the same top-to-bottom order as the
            // screen.
            this.labelPackageVersion      .Text = myPresenter.PackageVersion;
            this.labelApplicationVersion  .Text = myPresenter.ApplicationVersion;
            this.labelDriverVersion       .Text = myPresenter.DriverVersion;
            this.labelCardModel           .Text = myPresenter.CardModel;
            this.labelCardVersion         .Text = myPresenter.CardVersion;
            this.labelSerialNumber        .Text = myPresenter.SerialNumber;
            this.labelSubscriberNumber    .Text = myPresenter.SubscriberNumber;
            this.labelVoiceNumber         .Text = myPresenter.VoiceNumber;
            this.labelServiceCenter       .Text = myPresenter.ServiceCenter;
            this.labelIccid               .Text = myPresenter.Iccid;
            // Connection state is the only value passed through DataTranslation. The other fields
            // are shown exactly as the presenter returns them.
            this.labelConnectionStatus    .Text = string.Format(DataTranslation.ConnectionStateText(myPresenter.ConnectionState),
                myPresenter.PresenterCore.MainPresenter.ActiveProfile);
            // The connection label above is built with string.Format: the translated state text is
            // the format and the active profile fills {0}. For example, "Connected: {0}" with
            // profile "Home" shows "Connected: Home". A text without a placeholder ignores the
            // profile, and a stray brace makes string.Format throw a FormatException.
            this.labelApn                 .Text = myPresenter.Apn;
            this.labelIpAddress           .Text = myPresenter.IpAddress;
            this.labelDnsAddress          .Text = myPresenter.DnsAddress;
        }


        /// <summary>
        /// This method handles the Ok-button click event.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event parameters</param>
		public void ClickButtonOk(object sender, System.EventArgs e)
        { 
            // The log entry is written before the presenter is called, so it is recorded even if
            // the presenter throws.
            Log.View("Information ClickButtonOk");
            // The view does not close itself here. Whether OK closes the dialog is up to the
            // presenter, for example by calling Stop.
            myPresenter.ClickButtonOk();
        }


        /// <summary>
        /// This method handles the close-button click event.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event parameters</param>
        public void ClickButtonClose(object sender, System.Windows.Forms.FormClosingEventArgs e)
        { 
            // Wired to FormClosing, so this runs on every close, including the title-bar button
            // and Stop. The close is not cancelled here.
            Log.View("Information ClickButtonClose");
            // e.Cancel is left false, so the form closes once this returns. A form shown with Show
            // is disposed after closing, so Start cannot be called on this instance again.
            myPresenter.ClickButtonClose();
        }


        /// <summary>
        /// Handler for key edown  events. 
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        void OnKeyDownEvent( object sender, KeyEventArgs e )
        {
            // Wired to both the form and buttonOK. The form's own KeyDown is not raised while a
            // child control has focus, and KeyPreview is not set here.
            if ( e.KeyCode == Keys.F1 )
            {
                // The help topic is a fixed file name. Other keys are ignored and not marked
                // handled, so they keep their normal behaviour, such as Space clicking the focused
                // OK button.
                myPresenter.ClickMenuHelp(this, "status_monitor_view.htm");
            }
        }
        

        #region Properties

        /// <summary>
        /// These properties read back what the labels display. Before the first DataUpdate they
        /// return the designer text "unknown". ConnectionState returns the translated text, not the
        /// raw state.
        /// </summary>
        public string PackageVersion
        {
            get
            {
                // Reads the control's text directly, so like DataUpdate it belongs on the UI
                // thread.
                return this.labelPackageVersion.Text;
            }
        }


         public string ApplicationVersion
        {
            get
            {
                return this.labelApplicationVersion.Text;
            }
        }

         
        public string DriverVersion
        {
            get
            {
                return this.labelDriverVersion.Text;
            }
        }


         public string CardModel
        {
            get
            {
                return this.labelCardModel.Text;
            }
        }


         public string CardVersion
        {
            get
            {
                return this.labelCardVersion.Text;
            }
        }


         public string SerialNumber
        {
            get
            {
                return this.labelSerialNumber.Text;
            }
        }


         public string SubscriberNumber
        {
            get
            {
                return this.labelSubscriberNumber.Text;
            }
        }


         public string VoiceNumber
        {
            get
            {
                return this.labelVoiceNumber.Text;
            }
        }

         
        public string ServiceCenter
        {
            get
            {
                return this.labelServiceCenter.Text;
            }
        }


        public string Iccid
        {
            get
            {
                return this.labelIccid.Text;
            }
        }


        public string ConnectionState
        {
            get
            {
                return this.labelConnectionStatus.Text;
            }
        }


        public string Apn
        {
            get
            {
                return this.labelApn.Text;
            }
        }


        public string IpAddress
        {
            get
            {
                return this.labelIpAddress.Text;
            }
        }


        public string DnsAddress
        {
            get
            {
                return this.labelDnsAddress.Text;
            }
        }
        #endregion


        #region InitializeComponent
        /// <summary>
        /// All placement runs between SuspendLayout and ResumeLayout, so layout is done once at the
        /// end rather than after every property set. The four boxes stack down the panel at y 6,
        /// 84, 162 and 268, with heights 72, 72, 97 and 93. The last box ends at 361, and OK sits
        /// below it at y 372. OK's right edge, 321 + 75 = 396, lines up with the boxes' right edge,
        /// 12 + 384. The fixed single border and the absent maximize and minimize boxes keep the
        /// user from resizing or minimizing the dialog from its title bar.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationView));
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelPackageVersionLabel = new System.Windows.Forms.Label();
            this.labelApplicationVersionLabel = new System.Windows.Forms.Label();
            this.labelSerialNumberLabel = new System.Windows.Forms.Label();
            this.labelCardVersionLabel = new System.Windows.Forms.Label();
            this.labelSubscriberNumberLabel = new System.Windows.Forms.Label();
            this.labelIccidLabel = new System.Windows.Forms.Label();
            this.labelVoiceNumberLabel = new System.Windows.Forms.Label();
            this.labelServiceCenterLabel = new System.Windows.Forms.Label();
            this.labelApnLabel = new System.Windows.Forms.Label();
            this.labelCardModelLabel = new System.Windows.Forms.Label();
            this.labelIpAddressLabel = new System.Windows.Forms.Label();
            this.labelDnsAddressLabel = new System.Windows.Forms.Label();
            this.labelConnectionStatusLabel = new System.Windows.Forms.Label();
            this.labelDriverVersionLabel = new System.Windows.Forms.Label();
            this.groupBoxApplication = new System.Windows.Forms.GroupBox();
            this.labelDriverVersion = new System.Windows.Forms.Label();
            this.labelApplicationVersion = new System.Windows.Forms.Label();
            this.labelPackageVersion = new System.Windows.Forms.Label();
            this.groupBoxPcCard = new System.Windows.Forms.GroupBox();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.labelCardVersion = new System.Windows.Forms.Label();
            this.labelCardModel = new System.Windows.Forms.Label();
            this.groupBoxSubscriber = new System.Windows.Forms.GroupBox();
            this.labelIccid = new System.Windows.Forms.Label();
            this.labelServiceCenter = new System.Windows.Forms.Label();
            this.labelVoiceNumber = new System.Windows.Forms.Label();
            this.labelSubscriberNumber = new System.Windows.Forms.Label();
            this.groupBoxNetwork = new System.Windows.Forms.GroupBox();
            this.labelDnsAddress = new System.Windows.Forms.Label();
            this.labelIpAddress = new System.Windows.Forms.Label();
            this.labelApn = new System.Windows.Forms.Label();
            this.labelConnectionStatus = new System.Windows.Forms.Label();
            this.PanelBody.SuspendLayout();
            this.groupBoxApplication.SuspendLayout();
            this.groupBoxPcCard.SuspendLayout();
            this.groupBoxSubscriber.SuspendLayout();
            this.groupBoxNetwork.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.buttonOK);
            this.PanelBody.Controls.Add(this.groupBoxApplication);
            this.PanelBody.Controls.Add(this.groupBoxPcCard);
            this.PanelBody.Controls.Add(this.groupBoxSubscriber);
            this.PanelBody.Controls.Add(this.groupBoxNetwork);
            this.PanelBody.Size = new System.Drawing.Size(408, 404);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(321, 372);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ClickButtonOk);
            this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // labelPackageVersionLabel
            // 
            this.labelPackageVersionLabel.AutoSize = true;
            this.labelPackageVersionLabel.Location = new System.Drawing.Point(9, 16);
            this.labelPackageVersionLabel.Name = "labelPackageVersionLabel";
            this.labelPackageVersionLabel.Size = new System.Drawing.Size(91, 13);
            this.labelPackageVersionLabel.TabIndex = 1;
            this.labelPackageVersionLabel.Text = "Package Version:";
            // 
            // labelApplicationVersionLabel
            // 
            this.labelApplicationVersionLabel.AutoSize = true;
            this.labelApplicationVersionLabel.Location = new System.Drawing.Point(9, 33);
            this.labelApplicationVersionLabel.Name = "labelApplicationVersionLabel";
            this.labelApplicationVersionLabel.Size = new System.Drawing.Size(100, 13);
            this.labelApplicationVersionLabel.TabIndex = 2;
            this.labelApplicationVersionLabel.Text = "Application Version:";
            // 
            // labelSerialNumberLabel
            // 
            this.labelSerialNumberLabel.AutoSize = true;
            this.labelSerialNumberLabel.Location = new System.Drawing.Point(9, 51);
            this.labelSerialNumberLabel.Name = "labelSerialNumberLabel";
            this.labelSerialNumberLabel.Size = new System.Drawing.Size(73, 13);
            this.labelSerialNumberLabel.TabIndex = 3;
            this.labelSerialNumberLabel.Text = "Serial Number";
            // 
            // labelCardVersionLabel
            // 
            this.labelCardVersionLabel.AutoSize = true;
            this.labelCardVersionLabel.Location = new System.Drawing.Point(9, 33);
            this.labelCardVersionLabel.Name = "labelCardVersionLabel";
            this.labelCardVersionLabel.Size = new System.Drawing.Size(42, 13);
            this.labelCardVersionLabel.TabIndex = 4;
            this.labelCardVersionLabel.Text = "Version";
            // 
            // labelSubscriberNumberLabel
            // 
            this.labelSubscriberNumberLabel.AutoSize = true;
            this.labelSubscriberNumberLabel.Location = new System.Drawing.Point(9, 16);
            this.labelSubscriberNumberLabel.Name = "labelSubscriberNumberLabel";
            this.labelSubscriberNumberLabel.Size = new System.Drawing.Size(100, 13);
            this.labelSubscriberNumberLabel.TabIndex = 5;
            this.labelSubscriberNumberLabel.Text = "Subscriber Number:";
            // 
            // labelIccidLabel
            // 
            this.labelIccidLabel.AutoSize = true;
            this.labelIccidLabel.Location = new System.Drawing.Point(9, 73);
            this.labelIccidLabel.Name = "labelIccidLabel";
            this.labelIccidLabel.Size = new System.Drawing.Size(38, 13);
            this.labelIccidLabel.TabIndex = 6;
            this.labelIccidLabel.Text = "ICCID:";
            // 
            // labelVoiceNumberLabel
            // 
            this.labelVoiceNumberLabel.AutoSize = true;
            this.labelVoiceNumberLabel.Location = new System.Drawing.Point(9, 35);
            this.labelVoiceNumberLabel.Name = "labelVoiceNumberLabel";
            this.labelVoiceNumberLabel.Size = new System.Drawing.Size(77, 13);
            this.labelVoiceNumberLabel.TabIndex = 7;
            this.labelVoiceNumberLabel.Text = "Voice Number:";
            // 
            // labelServiceCenterLabel
            // 
            this.labelServiceCenterLabel.AutoSize = true;
            this.labelServiceCenterLabel.Location = new System.Drawing.Point(9, 54);
            this.labelServiceCenterLabel.Name = "labelServiceCenterLabel";
            this.labelServiceCenterLabel.Size = new System.Drawing.Size(106, 13);
            this.labelServiceCenterLabel.TabIndex = 8;
            this.labelServiceCenterLabel.Text = "SMS Service Center:";
            // 
            // labelApnLabel
            // 
            this.labelApnLabel.AutoSize = true;
            this.labelApnLabel.Location = new System.Drawing.Point(10, 34);
            this.labelApnLabel.Name = "labelApnLabel";
            this.labelApnLabel.Size = new System.Drawing.Size(32, 13);
            this.labelApnLabel.TabIndex = 10;
            this.labelApnLabel.Text = "APN:";
            // 
            // labelCardModelLabel
            // 
            this.labelCardModelLabel.AutoSize = true;
            this.labelCardModelLabel.Location = new System.Drawing.Point(9, 16);
            this.labelCardModelLabel.Name = "labelCardModelLabel";
            this.labelCardModelLabel.Size = new System.Drawing.Size(62, 13);
            this.labelCardModelLabel.TabIndex = 11;
            this.labelCardModelLabel.Text = "Information:";
            // 
            // labelIpAddressLabel
            // 
            this.labelIpAddressLabel.AutoSize = true;
            this.labelIpAddressLabel.Location = new System.Drawing.Point(10, 52);
            this.labelIpAddressLabel.Name = "labelIpAddressLabel";
            this.labelIpAddressLabel.Size = new System.Drawing.Size(61, 13);
            this.labelIpAddressLabel.TabIndex = 12;
            this.labelIpAddressLabel.Text = "IP Address:";
            // 
            // labelDnsAddressLabel
            // 
            this.labelDnsAddressLabel.AutoSize = true;
            this.labelDnsAddressLabel.Location = new System.Drawing.Point(10, 70);
            this.labelDnsAddressLabel.Name = "labelDnsAddressLabel";
            this.labelDnsAddressLabel.Size = new System.Drawing.Size(74, 13);
            this.labelDnsAddressLabel.TabIndex = 13;
            this.labelDnsAddressLabel.Text = "DNS Address:";
            // 
            // labelConnectionStatusLabel
            // 
            this.labelConnectionStatusLabel.AutoSize = true;
            this.labelConnectionStatusLabel.Location = new System.Drawing.Point(10, 16);
            this.labelConnectionStatusLabel.Name = "labelConnectionStatusLabel";
            this.labelConnectionStatusLabel.Size = new System.Drawing.Size(97, 13);
            this.labelConnectionStatusLabel.TabIndex = 14;
            this.labelConnectionStatusLabel.Text = "Connection Status:";
            // 
            // labelDriverVersionLabel
            // 
            this.labelDriverVersionLabel.AutoSize = true;
            this.labelDriverVersionLabel.Location = new System.Drawing.Point(9, 51);
            this.labelDriverVersionLabel.Name = "labelDriverVersionLabel";
            this.labelDriverVersionLabel.Size = new System.Drawing.Size(76, 13);
            this.labelDriverVersionLabel.TabIndex = 15;
            this.labelDriverVersionLabel.Text = "Driver Version:";
            // 
            // groupBoxApplication
            // 
            this.groupBoxApplication.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxApplication.Controls.Add(this.labelDriverVersion);
            this.groupBoxApplication.Controls.Add(this.labelApplicationVersion);
            this.groupBoxApplication.Controls.Add(this.labelPackageVersion);
            this.groupBoxApplication.Controls.Add(this.labelPackageVersionLabel);
            this.groupBoxApplication.Controls.Add(this.labelApplicationVersionLabel);
            this.groupBoxApplication.Controls.Add(this.labelDriverVersionLabel);
            this.groupBoxApplication.Location = new System.Drawing.Point(12, 6);
            this.groupBoxApplication.Name = "groupBoxApplication";
            this.groupBoxApplication.Size = new System.Drawing.Size(384, 72);
            this.groupBoxApplication.TabIndex = 16;
            this.groupBoxApplication.TabStop = false;
            this.groupBoxApplication.Text = "Application";
            // 
            // labelDriverVersion
            // 
            this.labelDriverVersion.AutoSize = true;
            this.labelDriverVersion.Location = new System.Drawing.Point(204, 51);
            this.labelDriverVersion.Name = "labelDriverVersion";
            this.labelDriverVersion.Size = new System.Drawing.Size(51, 13);
            this.labelDriverVersion.TabIndex = 18;
            this.labelDriverVersion.Text = "unknown";
            // 
            // labelApplicationVersion
            // 
            this.labelApplicationVersion.AutoSize = true;
            this.labelApplicationVersion.Location = new System.Drawing.Point(204, 33);
            this.labelApplicationVersion.Name = "labelApplicationVersion";
            this.labelApplicationVersion.Size = new System.Drawing.Size(51, 13);
            this.labelApplicationVersion.TabIndex = 17;
            this.labelApplicationVersion.Text = "unknown";
            // 
            // labelPackageVersion
            // 
            this.labelPackageVersion.AutoSize = true;
            this.labelPackageVersion.Location = new System.Drawing.Point(204, 16);
            this.labelPackageVersion.Name = "labelPackageVersion";
            this.labelPackageVersion.Size = new System.Drawing.Size(51, 13);
            this.labelPackageVersion.TabIndex = 16;
            this.labelPackageVersion.Text = "unknown";
            // 
            // groupBoxPcCard
            // 
            this.groupBoxPcCard.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxPcCard.Controls.Add(this.labelSerialNumber);
            this.groupBoxPcCard.Controls.Add(this.labelCardVersion);
            this.groupBoxPcCard.Controls.Add(this.labelCardModel);
            this.groupBoxPcCard.Controls.Add(this.labelCardModelLabel);
            this.groupBoxPcCard.Controls.Add(this.labelCardVersionLabel);
            this.groupBoxPcCard.Controls.Add(this.labelSerialNumberLabel);
            this.groupBoxPcCard.Location = new System.Drawing.Point(12, 84);
            this.groupBoxPcCard.Name = "groupBoxPcCard";
            this.groupBoxPcCard.Size = new System.Drawing.Size(384, 72);
            this.groupBoxPcCard.TabIndex = 17;
            this.groupBoxPcCard.TabStop = false;
            this.groupBoxPcCard.Text = "PC Card";
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Location = new System.Drawing.Point(204, 51);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(51, 13);
            this.labelSerialNumber.TabIndex = 21;
            this.labelSerialNumber.Text = "unknown";
            // 
            // labelCardVersion
            // 
            this.labelCardVersion.AutoSize = true;
            this.labelCardVersion.Location = new System.Drawing.Point(204, 33);
            this.labelCardVersion.Name = "labelCardVersion";
            this.labelCardVersion.Size = new System.Drawing.Size(51, 13);
            this.labelCardVersion.TabIndex = 20;
            this.labelCardVersion.Text = "unknown";
            // 
            // labelCardModel
            // 
            this.labelCardModel.AutoSize = true;
            this.labelCardModel.Location = new System.Drawing.Point(204, 16);
            this.labelCardModel.Name = "labelCardModel";
            this.labelCardModel.Size = new System.Drawing.Size(51, 13);
            this.labelCardModel.TabIndex = 19;
            this.labelCardModel.Text = "unknown";
            // 
            // groupBoxSubscriber
            // 
            this.groupBoxSubscriber.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxSubscriber.Controls.Add(this.labelIccid);
            this.groupBoxSubscriber.Controls.Add(this.labelServiceCenter);
            this.groupBoxSubscriber.Controls.Add(this.labelVoiceNumber);
            this.groupBoxSubscriber.Controls.Add(this.labelSubscriberNumber);
            this.groupBoxSubscriber.Controls.Add(this.labelIccidLabel);
            this.groupBoxSubscriber.Controls.Add(this.labelSubscriberNumberLabel);
            this.groupBoxSubscriber.Controls.Add(this.labelVoiceNumberLabel);
            this.groupBoxSubscriber.Controls.Add(this.labelServiceCenterLabel);
            this.groupBoxSubscriber.Location = new System.Drawing.Point(12, 162);
            this.groupBoxSubscriber.Name = "groupBoxSubscriber";
            this.groupBoxSubscriber.Size = new System.Drawing.Size(384, 97);
            this.groupBoxSubscriber.TabIndex = 18;
            this.groupBoxSubscriber.TabStop = false;
            this.groupBoxSubscriber.Text = "Subscriber";
            // 
            // labelIccid
            // 
            this.labelIccid.AutoSize = true;
            this.labelIccid.Location = new System.Drawing.Point(204, 73);
            this.labelIccid.Name = "labelIccid";
            this.labelIccid.Size = new System.Drawing.Size(51, 13);
            this.labelIccid.TabIndex = 26;
            this.labelIccid.Text = "unknown";
            // 
            // labelServiceCenter
            // 
            this.labelServiceCenter.AutoSize = true;
            this.labelServiceCenter.Location = new System.Drawing.Point(204, 54);
            this.labelServiceCenter.Name = "labelServiceCenter";
            this.labelServiceCenter.Size = new System.Drawing.Size(51, 13);
            this.labelServiceCenter.TabIndex = 24;
            this.labelServiceCenter.Text = "unknown";
            // 
            // labelVoiceNumber
            // 
            this.labelVoiceNumber.AutoSize = true;
            this.labelVoiceNumber.Location = new System.Drawing.Point(204, 35);
            this.labelVoiceNumber.Name = "labelVoiceNumber";
            this.labelVoiceNumber.Size = new System.Drawing.Size(51, 13);
            this.labelVoiceNumber.TabIndex = 23;
            this.labelVoiceNumber.Text = "unknown";
            // 
            // labelSubscriberNumber
            // 
            this.labelSubscriberNumber.AutoSize = true;
            this.labelSubscriberNumber.Location = new System.Drawing.Point(204, 16);
            this.labelSubscriberNumber.Name = "labelSubscriberNumber";
            this.labelSubscriberNumber.Size = new System.Drawing.Size(51, 13);
            this.labelSubscriberNumber.TabIndex = 22;
            this.labelSubscriberNumber.Text = "unknown";
            // 
            // groupBoxNetwork
            // 
            this.groupBoxNetwork.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxNetwork.Controls.Add(this.labelDnsAddress);
            this.groupBoxNetwork.Controls.Add(this.labelIpAddress);
            this.groupBoxNetwork.Controls.Add(this.labelApn);
            this.groupBoxNetwork.Controls.Add(this.labelConnectionStatus);
            this.groupBoxNetwork.Controls.Add(this.labelApnLabel);
            this.groupBoxNetwork.Controls.Add(this.labelIpAddressLabel);
            this.groupBoxNetwork.Controls.Add(this.labelDnsAddressLabel);
            this.groupBoxNetwork.Controls.Add(this.labelConnectionStatusLabel);
            this.groupBoxNetwork.Location = new System.Drawing.Point(12, 268);
            this.groupBoxNetwork.Name = "groupBoxNetwork";
            this.groupBoxNetwork.Size = new System.Drawing.Size(384, 93);
            this.groupBoxNetwork.TabIndex = 19;
            this.groupBoxNetwork.TabStop = false;
            this.groupBoxNetwork.Text = "Network";
            // 
            // labelDnsAddress
            // 
            this.labelDnsAddress.AutoSize = true;
            this.labelDnsAddress.Location = new System.Drawing.Point(204, 70);
            this.labelDnsAddress.Name = "labelDnsAddress";
            this.labelDnsAddress.Size = new System.Drawing.Size(51, 13);
            this.labelDnsAddress.TabIndex = 30;
            this.labelDnsAddress.Text = "unknown";
            // 
            // labelIpAddress
            // 
            this.labelIpAddress.AutoSize = true;
            this.labelIpAddress.Location = new System.Drawing.Point(204, 52);
            this.labelIpAddress.Name = "labelIpAddress";
            this.labelIpAddress.Size = new System.Drawing.Size(51, 13);
            this.labelIpAddress.TabIndex = 29;
            this.labelIpAddress.Text = "unknown";
            // 
            // labelApn
            // 
            this.labelApn.AutoSize = true;
            this.labelApn.Location = new System.Drawing.Point(204, 34);
            this.labelApn.Name = "labelApn";
            this.labelApn.Size = new System.Drawing.Size(51, 13);
            this.labelApn.TabIndex = 28;
            this.labelApn.Text = "unknown";
            // 
            // labelConnectionStatus
            // 
            this.labelConnectionStatus.AutoSize = true;
            this.labelConnectionStatus.Location = new System.Drawing.Point(204, 16);
            this.labelConnectionStatus.Name = "labelConnectionStatus";
            this.labelConnectionStatus.Size = new System.Drawing.Size(51, 13);
            this.labelConnectionStatus.TabIndex = 27;
            this.labelConnectionStatus.Text = "unknown";
            // 
            // InformationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(408, 432);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InformationView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Information";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClickButtonClose);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.PanelBody.ResumeLayout(false);
            this.groupBoxApplication.ResumeLayout(false);
            this.groupBoxApplication.PerformLayout();
            this.groupBoxPcCard.ResumeLayout(false);
            this.groupBoxPcCard.PerformLayout();
            this.groupBoxSubscriber.ResumeLayout(false);
            this.groupBoxSubscriber.PerformLayout();
            this.groupBoxNetwork.ResumeLayout(false);
            this.groupBoxNetwork.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
		{
            // Managed components are released only on an explicit Dispose, not from the finalizer
            // path.
            if( disposing )
			{
				// A null check is used here because components is never assigned in
				// InitializeComponent.
				if (components != null) 
				{
					components.Dispose();
                }
            }
            // Called on both the explicit and the finalizer path, and last, so the base form
            // releases its own resources after this class's components.
            base.Dispose( disposing );
		}
    }
}
