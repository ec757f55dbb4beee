using System;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// The presenter of the diagnostics 
    /// </summary>
    public class DiagnosticsPresenter : IDiagnosticsPresenter
    {
        private PresenterCore myCore;
        private IDiagnosticsView myView;

        /// <summary>
        /// Gets the card inserted value according to GSMA-spec
        /// </summary>
        public bool IsCardInserted
        {
            get
            {
                return myCore.CardCore.Startup.Inserted.IsInserted;
            }
        }

       /// <summary>
        /// Gets the card communicating value according to GSMA-spec
        /// </summary>
        public bool IsCardCommunicating
        {
            get
            {
                return myCore.CardCore.Startup.Communicating.IsCommunicating;
            }
        }

       /// <summary>
        /// Gets theSIM inserted-value according to GSMA-spec
        /// </summary>
        public bool IsSimInserted
        {
            get
            {
                return myCore.CardCore.Hardware.Lock.IsSimInserted;
            }
        }

        /// <summary>
        /// Gets the SIM unlocked value according to GSMA-spec
        /// </summary>
        public bool IsSimUnlocked
        {
            get
            {
                return myCore.CardCore.Hardware.Lock.IsSimUnlocked;
            }
        }

        /// <summary>
        /// Gets the radio on-value according to GSMA-spec
        /// </summary>
        public bool IsRadioOn
        {
            get
            {
                return myCore.CardCore.Hardware.Radio.IsOn;
            }
        }

       /// <summary>
        /// Gets the registered-value according to GSMA-spec
        /// </summary>
        public bool IsRegistered
        {
            get
            {
                return myCore.CardCore.Network.Service.IsRegistered;
            }
        }

      
        /// <summary>
        /// Gets the GPRS attached value according to GSMA-spec
        /// </summary>
        public bool IsAttached
        {
            get
            {
                return myCore.CardCore.Network.PacketAttach.IsAttached;
            }
        }

        /// <summary>
        /// Gets a value indicating whether there is an active connection profile
        /// </summary>
        public bool HasConnectionProfile
        {
            get
            {
                return myCore.ConnectionProfileManager.HasActiveProfile;
            }
        }

        /// <summary>
        /// Gets the connection-value according to GSMA-spec
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return myCore.CardCore.Connection.Status.IsConnected;
            }
        }

        /// <summary>
        /// Gets the root PresenterCore
        /// </summary>
        public PresenterCore PresenterCore
        {
            get
            {
                return myCore;
            }
        }


        /// <summary>
        /// Construktor
        /// </summary>
        /// <param name="core"></param>
        public DiagnosticsPresenter(PresenterCore core)
        {
            Log.Presenter("DiagnosticsPresenter");
            myCore = core;

            
        }

       /// <summary>
        /// Start method for starting the view
        /// </summary>
        public void Start()
        {
            // Subscribes only on the first Start after creation or Close, so the handler is never
            // added twice.
            if (myView == null)
            {
                myView = myCore.ViewCore.DiagnosticsView(this);
                myCore.CardCore.Startup.Inserted.Subscribe(OnEvent);
                myCore.CardCore.Startup.Communicating.Subscribe(OnEvent);
                myCore.CardCore.Hardware.Lock.Subscribe(OnEvent);
                myCore.CardCore.Hardware.Radio.Subscribe(OnEvent);
                myCore.CardCore.Network.Service.Subscribe(OnEvent);
                myCore.CardCore.Network.PacketAttach.Subscribe(OnEvent);
                myCore.CardCore.Connection.Status.Subscribe(OnEvent);
                myCore.ConnectionProfileManager.ProfileEventHandler += OnEvent;
            }
            myView.Start();
            myView.Synchronize();
        }

        /// <summary>
        /// Handler of all events
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">event arguments</param>
        private void OnEvent(object sender, EventArgs e)
        {
            // Updates are not shown while W_Disable is blocking the radio.
            if (!myCore.CardCore.Hardware.Radio.W_DisableIsBlocking)
            {
                // update the UI
                if (myView != null)
                {
                    myView.Synchronize();
                }
            }
        }

        /// <summary>
        /// Click Close button method.
        /// </summary>
        public void ClickButtonClose()
        {
            Log.Presenter("Diagnostics ClickButtonClose");
            // Just to be sure
            myView = null;

            // Must match the set subscribed in Start, or a closed dialog keeps getting events.
            myCore.CardCore.Startup.Inserted.Unsubscribe(OnEvent);
            myCore.CardCore.Startup.Communicating.Unsubscribe(OnEvent);
            myCore.CardCore.Hardware.Lock.Unsubscribe(OnEvent);
            myCore.CardCore.Hardware.Radio.Unsubscribe(OnEvent);
            myCore.CardCore.Network.Service.Unsubscribe(OnEvent);
            myCore.CardCore.Network.PacketAttach.Unsubscribe(OnEvent);
            myCore.CardCore.Connection.Status.Unsubscribe(OnEvent);
            myCore.ConnectionProfileManager.ProfileEventHandler -= OnEvent;
        }

        /// <summary>
        /// Click ok button method
        /// </summary>
        public void ClickButtonOk()
        {
            Log.Presenter("Diagnostics ClickButtonOk");
            // Throws if called after Close has cleared the view.
            myView.Stop();
        }

        /// <summary>
        /// Click Save Log button method.
        /// </summary>
        /// <param name="fileName">file name to save the log under</param>
        public void ClickButtonSaveLog(string fileName)
        {
            Log.Presenter("Diagnostics View ClickButtonSaveLog");
            myCore.CardCore.SaveLogFile(fileName);
        }

        /// <summary>
        /// Click on the help menu item method
        /// </summary>
        /// <param name="sender">Item that was clicked</param>
        /// <param name="HelpPage">name of the subpage to be shown</param>
        /// <returns></returns>
        public object ClickMenuHelp(object sender, string HelpPage)
        {
            myCore.DisplyHelp(sender, HelpPage);

            return null;
        }

       /// <summary>
        /// Gets the view
        /// </summary>
        internal IDiagnosticsView View
        {
            get
            {
                return myView;
            }
        }
    }
}
