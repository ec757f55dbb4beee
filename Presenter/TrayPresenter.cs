namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    using System;
    using Card;

    /// <summary>
    /// This class implements ITrayPresenter.  It does this with the
    /// help of the core, main, mainPresenter, and mainRoot classes.
    /// </summary>
    public class TrayPresenter : ITrayPresenter
    {
        private PresenterCore myCore;
        private MainPresenter myMainPresenter;
        private MainRoot myMain;
        private ITrayView myView;

        // For dynamic synchronization

        /// <summary>Returns true if the Main View is hidden, false otherwise.</summary>
        public bool MainViewHidden
        {
            get { return this.myMain.MainViewHidden; }
        }

        /// <summary>Returns whether show menu radio disable</summary>
        public bool ShowMenuRadioDisable
        {
            get { return this.myMain.ShowMenuRadioDisable; }
        }

        /// <summary>Returns whether show menu radio enable</summary>
        public bool ShowMenuRadioEnable
        {
            get { return this.myMain.ShowMenuRadioEnable; }
        }

        /// <summary>Returns the radio signal level graphical index</summary>
        public SignalStrengthImageIdentifier SignalImageIndex
        {
            get { return this.myMain.SignalImageIndex; }
        }

        /// <summary>Returns the radio state for GSM</summary>
        public RadioState GsmRadioState
        {
            get { return this.myMain.GsmRadioState; }
        }

        /// <summary>Returns the connect button state for GSM</summary>
        public ConnectButtonState GsmConnectButtonState
        {
            get { return this.myMain.GsmConnectButtonState; }
        }

        // For Core Access

        /// <summary>
        /// Returns a reference to the presenter core.
        /// </summary>
        /// <value>A reference to the <b>PresenterCore</b>.</value>
        public PresenterCore PresenterCore
        {
            get { return this.myCore; }
        }

        // For internal use

        /// <summary>
        /// Returns a reference to the view this presenter is using.
        /// </summary>
        /// <value>An <b>ITrayView</b> object.</value>
        internal ITrayView View
        {
            get { return this.myView; }
        }

        /// <summary>
        /// Basic constructor.
        /// </summary>
        /// <param name="core">Reference to the core.</param>
        /// <param name="main">Reference to the MainRoot.</param>
        internal TrayPresenter(PresenterCore core, MainRoot main)
        {
            this.myCore = core;
            this.myMain = main;
            Log.Presenter("Tray Constructor");
        }

        /// <summary>
        /// Start the Tray Presenter.
        /// </summary>
        /// <param name="pres">Reference to the Main Presenter.</param>
        public void Start(MainPresenter pres)
        {
            Utilities.CultureOverride();
            this.myMainPresenter = pres;

            // The view is created and the main event subscribed only once; a restart after Stop
            // creates a new view but does not subscribe again, so the handler is never added
            // twice.
            if (this.myView == null)
            {
                this.myView = this.myCore.ViewCore.TrayView(this);
                this.myMain.MainEventHandler += this.OnMainEvent;
            }

            this.myView.Start();
            // Synchronizes at once so a newly started view shows the current state without waiting
            // for the next main event.
            this.OnMainEvent(null, null);
        }

        /// <summary>
        /// Stop the Tray Presenter.
        /// </summary>
        public void Stop()
        {
            // The field is cleared before the view is stopped, so any main event raised while
            // stopping finds no view and skips Synchronize.
            ITrayView temp = this.myView;
            this.myView = null;

            if (temp != null)
            {
                temp.Stop();
            }
        }

        /// <summary>
        /// Respond to any event raised by the Main.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="ea">Arguments for the event.</param>
        private void OnMainEvent(object sender, EventArgs ea)
        {
            Utilities.CultureOverride();
            if (this.myView != null)
            {
                this.myView.Synchronize();
            }
        }

        /// <summary>
        /// Perform specified task when user doubleclicks the tray icon.
        /// </summary>
        public void DoubleClick()
        {
            // Refreshes the tray after showing the main view, so the hide/show menu text follows
            // MainViewHidden.
            this.myCore.MainPresenter.Start();
            this.OnMainEvent(null, null);
        }

        /// <summary>
        /// Perform specified task when user selects the 'hide' menu option.
        /// </summary>
        public void ClickMenuHide()
        {
            // The same menu item toggles: it shows the main view when hidden and hides it
            // otherwise.
            if (this.myMain.MainViewHidden)
            {
                this.myCore.MainPresenter.Start();
            }
            else
            {
                this.myCore.MainPresenter.Hide();
            }

            // Resynchronizes the tray so the menu reflects the toggled state.
            this.OnMainEvent(null, null);
        }

        /// <summary>
        /// Perform specified task when user selects the 'exit' menu option.
        /// </summary>
        public void ClickMenuExit()
        {
            // With ConfirmExit set, exit happens only if the main view exists and the user
            // confirms; with no main view the request is dropped.
            if (this.myCore.UserSettings.ConfirmExit)
            {
                if (this.myMainPresenter.View != null &&
                        this.myMainPresenter.View.ConfirmExitRequest())
                {
                    this.myMainPresenter.ClickButtonTrayClose();
                }
            }
            else
            {
                this.myMainPresenter.ClickButtonTrayClose();
            }
        }

        /// <summary>
        /// Perform specified task when user selects the 'help' menu option.
        /// </summary>
        public void ClickMenuHelp()
        {
            this.myMain.ClickMenuHelp();
        }

        /// <summary>
        /// Perform specified task when user selects the 'help - about' menu option.
        /// </summary>
        public IAboutView ClickMenuHelpAbout()
        {
            return this.myCore.StartAboutPresenter();
        }

        // Menu commands that control GSM connect and radio operation. Should be
        // direct analogues of what is enabled and disabled by the Card.CardCore in
        // conjunction with MainRoot.Start - MainRoot.CardChanged - MainRoot.Stop.
        public void ClickMenuConnect()
        {
            // The same menu command connects or disconnects; MainRoot picks which one from its
            // current state.
            this.myMain.ConnectDisconnect();
        }

        public void ClickMenuEnableRadio()
        {
            // Toggles the radio; which way depends on MainRoot's current state.
            this.myMain.EnableDisableRadio();
        }

        public void ClickMenuSms()
        {
            this.myCore.StartMessagesPresenter();
        }
    }
}
