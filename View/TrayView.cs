/*
 * A notification area icon with its context menu, with no form of its own. A hidden Control is
 * created on the constructing thread, and RunOnUiThread uses it to move calls from other threads
 * onto that thread. On each refresh the icon picture and menu texts are rebuilt from the
 * presenter's radio state, signal index, connect state and window flags. Start shows the icon
 * after a first refresh, Synchronize refreshes it, and Stop hides and disposes it. Stop also sets
 * notifyIcon to null, which DataUpdate and ShowBalloon check before they use it. Clicks and a
 * double click go directly to the presenter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// The notification area icon: it shows the signal or the radio state and carries the menu
    /// for connecting, the radio, messages, showing or hiding the main window, help and exit.
    /// </summary>
    public class TrayView : ITrayView
    {
        #region Variables
        /// <summary>
        /// Balloon display time in milliseconds, as ShowBalloonTip expects.
        /// </summary>
        private const int BalloonTimeout = 5000;

        private readonly ITrayPresenter myPresenter;
        private readonly System.ComponentModel.IContainer components;
        /// <summary>
        /// A hidden control made on the UI thread, through which card threads reach the icon.
        /// </summary>
        private readonly Control myInvoker;
        private NotifyIcon notifyIcon;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem menuItemConnect;
        private ToolStripMenuItem menuItemEnableRadio;
        private ToolStripMenuItem menuItemDisableRadio;
        private ToolStripMenuItem menuItemSms;
        private ToolStripMenuItem menuItemShowHide;
        private ToolStripMenuItem menuItemHelp;
        private ToolStripMenuItem menuItemAbout;
        private ToolStripMenuItem menuItemExit;
        /// <summary>
        /// Frames cut from the theme's signal strips, one array for each connection state.
        /// </summary>
        private Image[] mySignalConnected;
        private Image[] mySignalDisconnected;
        /// <summary>
        /// One frame per TrayStatusImage value, indexed by that enum's numbers.
        /// </summary>
        private Image[] myStatusIcons;
        private Icon myApplicationIcon;
        /// <summary>
        /// The icon currently on the tray; it is disposed when replaced, unless it is the
        /// application icon.
        /// </summary>
        private Icon myShownIcon;
        /// <summary>
        /// The picture last shown, compared by reference so the same picture is not converted
        /// again.
        /// </summary>
        private Image myShownImage;
        #endregion

        #region Methods
        /// <summary>
        /// Builds the icon and its menu for the presenter.
        /// </summary>
        public TrayView(ITrayPresenter presenter)
        {
            myPresenter = presenter;
            components = new System.ComponentModel.Container();
            myInvoker = new Control();
            // Reading Handle forces the window handle to exist now, on this thread. Without it
            // InvokeRequired returns false on every thread, and calls would run on card threads.
            // The constructor must therefore run on the UI thread.
            IntPtr handle = myInvoker.Handle;

            InitializeComponent();
            SetLocalizableResources();
            LoadTheme(myPresenter.PresenterCore.Theme);
        }

        /// <summary>
        /// Both radio menu items are wired to one handler. Visibility decides which of the two the
        /// user sees.
        /// </summary>
        private void InitializeComponent()
        {
            this.notifyIcon = new NotifyIcon(this.components);
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.menuItemConnect = new ToolStripMenuItem();
            this.menuItemEnableRadio = new ToolStripMenuItem();
            this.menuItemDisableRadio = new ToolStripMenuItem();
            this.menuItemSms = new ToolStripMenuItem();
            this.menuItemShowHide = new ToolStripMenuItem();
            this.menuItemHelp = new ToolStripMenuItem();
            this.menuItemAbout = new ToolStripMenuItem();
            this.menuItemExit = new ToolStripMenuItem();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.menuItemConnect,
            this.menuItemEnableRadio,
            this.menuItemDisableRadio,
            this.menuItemSms,
            new ToolStripSeparator(),
            this.menuItemShowHide,
            this.menuItemHelp,
            this.menuItemAbout,
            new ToolStripSeparator(),
            this.menuItemExit});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            this.menuItemConnect.Name = "menuItemConnect";
            this.menuItemConnect.Click += new EventHandler(this.menuItemConnect_Click);
            this.menuItemEnableRadio.Name = "menuItemEnableRadio";
            this.menuItemEnableRadio.Click += new EventHandler(this.menuItemRadio_Click);
            this.menuItemDisableRadio.Name = "menuItemDisableRadio";
            this.menuItemDisableRadio.Click += new EventHandler(this.menuItemRadio_Click);
            this.menuItemSms.Name = "menuItemSms";
            this.menuItemSms.Click += new EventHandler(this.menuItemSms_Click);
            this.menuItemShowHide.Name = "menuItemShowHide";
            this.menuItemShowHide.Click += new EventHandler(this.menuItemShowHide_Click);
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Click += new EventHandler(this.menuItemHelp_Click);
            this.menuItemAbout.Name = "menuItemAbout";
            this.menuItemAbout.Click += new EventHandler(this.menuItemAbout_Click);
            this.menuItemExit.Name = "menuItemExit";
            this.menuItemExit.Click += new EventHandler(this.menuItemExit_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
            this.notifyIcon.DoubleClick += new EventHandler(this.notifyIcon_DoubleClick);
        }

        private void SetLocalizableResources()
        {
            notifyIcon.Text = MiscStrings.ApplicationName;
            menuItemEnableRadio.Text = MainViews.TrayView_MenuItem_EnableRadio;
            menuItemDisableRadio.Text = MainViews.TrayView_MenuItem_DisableRadio;
            menuItemSms.Text = MainViews.TrayView_MenuItem_Sms;
            menuItemHelp.Text = MainViews.TrayView_MenuItem_Help;
            menuItemAbout.Text = MainViews.TrayView_MenuItem_AboutWirelessManager;
            menuItemExit.Text = MainViews.TrayView_MenuItem_Exit;
        }

        private void LoadTheme(ITheme theme)
        {
            // The system application icon is the fallback, so the tray always has an icon to show.
            myApplicationIcon = theme.ApplicationIconIcon ?? SystemIcons.Application;
            mySignalConnected = MainViewBase.CutStrip(theme.SignalStrengthConnectedTrayStrip, MainViewBase.SignalFramesPerStrip);
            mySignalDisconnected = MainViewBase.CutStrip(theme.SignalStrengthDisconnectedTrayStrip, MainViewBase.SignalFramesPerStrip);
            // The strip is cut into as many frames as TrayStatusImage has values, so each enum
            // number indexes its own frame.
            myStatusIcons = MainViewBase.CutStrip(theme.StatusIconsTrayStrip, Enum.GetValues(typeof(TrayStatusImage)).Length);
            notifyIcon.Icon = myApplicationIcon;
        }

        /// <summary>
        /// Runs the function on the UI thread.
        /// </summary>
        private void RunOnUiThread(SetFunction function)
        {
            // Invoke waits for the function to finish; on the UI thread the function runs
            // directly.
            if (myInvoker.InvokeRequired)
            {
                myInvoker.Invoke(function);
            }
            else
            {
                function();
            }
        }

        /// <summary>
        /// The tray picture for the radio state; while the radio works, the signal picture.
        /// </summary>
        private Image StateImage()
        {
            string name = null;
            StatusImage image;
            // Communicating and Initializing are checked first and have their own tray frames.
            // Other radio states go through TryGetStatusImage, and a state with no status image
            // falls through to the signal picture.
            if (myPresenter.GsmRadioState == RadioState.Communicating)
            {
                name = TrayStatusImage.Communicating.ToString();
            }
            else if (myPresenter.GsmRadioState == RadioState.Initializing)
            {
                name = TrayStatusImage.Initializing.ToString();
            }
            else if (MainViewBase.TryGetStatusImage(myPresenter.GsmRadioState, out image))
            {
                name = image.ToString();
            }

            if (name != null)
            {
                // StatusImage and TrayStatusImage differ in numbers, so they meet by name.
                int index = (int)Enum.Parse(typeof(TrayStatusImage), name);
                // Without cut frames the result is null, and ShowImage then uses the application
                // icon.
                return myStatusIcons != null ? myStatusIcons[index] : null;
            }

            return MainViewBase.SignalFrame(myPresenter.SignalImageIndex, mySignalConnected, mySignalDisconnected);
        }

        /// <summary>
        /// Shows the picture as the icon, or the application icon when the theme has none.
        /// </summary>
        private void ShowImage(Image image)
        {
            // The same picture is shown again only if the tray has lost its icon.
            if (image == myShownImage && notifyIcon.Icon != null)
            {
                return;
            }

            myShownImage = image;
            Icon icon = myApplicationIcon;
            if (image != null)
            {
                try
                {
                    // The picture is copied into a Bitmap so an HICON can be made from it. The
                    // Bitmap is disposed afterwards. On any failure the error is logged and the
                    // application icon is used.
                    using (Bitmap bitmap = new Bitmap(image))
                    {
                        icon = Icon.FromHandle(bitmap.GetHicon());
                    }
                }
                catch (Exception e)
                {
                    Log.Error("TrayView: no icon from the theme picture: " + e.Message);
                }
            }

            // The new icon is set before the old one is disposed, so the tray never holds a
            // disposed icon. The shared application icon is never disposed here.
            notifyIcon.Icon = icon;
            if (myShownIcon != null && myShownIcon != myApplicationIcon)
            {
                myShownIcon.Dispose();
            }
            myShownIcon = icon;
        }

        private void DataUpdate()
        {
            // After Stop the icon is gone, so a refresh queued later does nothing.
            if (notifyIcon == null)
            {
                return;
            }

            ShowImage(StateImage());
            UpdateMenu();
        }

        private void UpdateMenu()
        {
            ConnectButtonState state = myPresenter.GsmConnectButtonState;
            // The item reads Disconnect while the state is Connected or Connecting, and Connect
            // otherwise. It is disabled only in the Disabled state.
            menuItemConnect.Text = state == ConnectButtonState.Connected || state == ConnectButtonState.Connecting
                ? MainViews.TrayView_MenuItem_Disconnect : MainViews.TrayView_MenuItem_Connect;
            menuItemConnect.Enabled = state != ConnectButtonState.Disabled;
            menuItemEnableRadio.Visible = myPresenter.ShowMenuRadioEnable;
            menuItemDisableRadio.Visible = myPresenter.ShowMenuRadioDisable;
            menuItemShowHide.Text = myPresenter.MainViewHidden
                ? MainViews.TrayView_MenuItem_BringToFront : MainViews.TrayView_MenuItem_HideToTray;
        }
        #endregion

        #region ITrayView Members
        public void Start()
        {
            RunOnUiThread(new SetFunction(delegate
            {
                // The first refresh runs before the icon is made visible, so the icon appears with
                // the state picture.
                DataUpdate();
                notifyIcon.Visible = true;
            }));
        }

        public void Stop()
        {
            RunOnUiThread(new SetFunction(delegate
            {
                // The icon is hidden before the container disposes it together with the menu.
                // notifyIcon is then set to null, which DataUpdate and ShowBalloon check.
                notifyIcon.Visible = false;
                components.Dispose();
                notifyIcon = null;
                myInvoker.Dispose();
            }));
        }

        public void Synchronize()
        {
            RunOnUiThread(new SetFunction(DataUpdate));
        }

        public void ShowBalloon(string text)
        {
            RunOnUiThread(new SetFunction(delegate
            {
                if (notifyIcon != null)
                {
                    // The balloon always carries the incoming call title; only the body text
                    // varies.
                    notifyIcon.ShowBalloonTip(BalloonTimeout, MainViews.TrayView_BalloonTitle_IncomingCall, text, ToolTipIcon.Info);
                }
            }));
        }
        #endregion

        #region Events
        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu is refreshed each time it opens, so it matches the current state even if no
            // Synchronize has arrived.
            UpdateMenu();
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            myPresenter.DoubleClick();
        }

        private void menuItemConnect_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuConnect();
        }

        private void menuItemRadio_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuEnableRadio();
        }

        private void menuItemSms_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuSms();
        }

        private void menuItemShowHide_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuHide();
        }

        private void menuItemHelp_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuHelp();
        }

        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuHelpAbout();
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuExit();
        }
        #endregion
    }
}
