/*
 * Runs the settings page that picks the radio access technology preference. Start loads the saved
 * preference for the SIM's technology, fills the combo box and synchronizes the view. A selection
 * is mapped to a card constant held in ratPreference, and OK or Apply stores it in UserSettings
 * and re-enables the radio with it when it differs from the last value sent to the card.
 * Connection events enable or disable the selection box, and SIM lock events refresh the view.
 */
using System;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public class SettingsRatPresenter: SettingsSubPresenter, ISettingsRatPresenter
    {
        private SettingsPresenter myPresenter;
        private ISettingsRatView myView = null;
        /// <summary>
        /// Stays -1 until Start loads the saved preference.
        /// </summary>
        private int ratPreference = -1;
        private bool startingUp;

        public override ISettingsSubView View
        {
            get { return myView; }
        }

        public bool PageIsDirty
        {
            get
            {
                return myPresenter.PageIsDirty;
            }
        }

        public int RatPreference
        {
            get
            {
                return ratPreference;
            }
        }

        public bool IsRadioOn
        {
            get
            {
                return myPresenter.PresenterCore.CardCore.Hardware.Radio.IsOn;
            }
        }

        public bool IsSimAvailable
        {
            get 
            {
                return myPresenter.PresenterCore.CardCore.Hardware.Lock.IsSimUnlocked;
            }
        }
        public bool IsConnected
        {
            get
            {
                bool connected = myPresenter.PresenterCore.CardCore.Connection.Status.IsConnected ||
                         myPresenter.PresenterCore.CardCore.Connection.Status.IsConnecting ||
                         myPresenter.PresenterCore.CardCore.Connection.Status.IsDisconnecting;

                return connected;
            }
        }

        public override PresenterCore PresenterCore
        {
            get { return myPresenter.PresenterCore; }
        }

        /// <summary>
        /// The connection subscription is made once per instance, here rather than in Start, so it
        /// stays across Start/Stop; OnConnectionEvent therefore checks for a null view.
        /// </summary>
        public SettingsRatPresenter(SettingsPresenter presenter)
        {
            myPresenter = presenter;
            myPresenter.PresenterCore.CardCore.Connection.Status.Subscribe(OnConnectionEvent);
        }

        public override void Start()
        {
            startingUp = true;

            if (myView == null)
            {
                myView = myPresenter.PresenterCore.ViewCore.SettingsRatView(this);
            }

            myPresenter.PresenterCore.CardCore.Hardware.Lock.Subscribe(OnSim);
            ratPreference = myPresenter.PresenterCore.UserSettings.GetRAT(myPresenter.PresenterCore.CardCore.Subscriber.Sim.SimTechnology);

            //Start the subview
            myView.Start();
            LoadRATComboBox();
            myView.Synchronize();

            startingUp = false;
        }


        public override void AfterViewLoad()
        {
        }

        public override void Stop()
        {
            myPresenter.PresenterCore.CardCore.Hardware.Lock.Unsubscribe(OnSim);
            //Stop the SubView

            myView.Stop();

            myView = null;
        }

        /// <summary>
        /// The combo box order is fixed; selections are later matched by string, not by index.
        /// </summary>
        private void LoadRATComboBox()
        {
            myView.ClearRATComboBox();
            myView.AddStringToRATComboBox(MiscStrings.RatType_UmtsHsdpaPreferred);
            myView.AddStringToRATComboBox(MiscStrings.RatType_UtmsHsdpaOnly);
            myView.AddStringToRATComboBox(MiscStrings.RatType_GprsEdgeOnly);

            
        }

        //Utility method to select RAT. Sets the pending flag.
        public void RATSelctionChanged(String selectedRAT)
        {
            if (selectedRAT == MiscStrings.RatType_UtmsHsdpaOnly)
            {
                ratPreference = CardInterface.CFUN_UMTS_ONLY;
            }
            else if (selectedRAT == MiscStrings.RatType_GprsEdgeOnly)
            {
                ratPreference = CardInterface.CFUN_GPRS_2G_ONLY;
            }
            else
            {
                ratPreference = CardInterface.CFUN_AUTO_BAND;
            }

            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }
            myView.Synchronize();
        }

        private void SaveSettings()
        {
            myPresenter.PresenterCore.UserSettings.RatPreference = ratPreference;
        }

        /// <summary>
        /// With the radio off, the preference is only stored and nothing is sent to the card.
        /// </summary>
        private void ReEnableRadio()
        {
            if (IsRadioOn)
            {
                myPresenter.PresenterCore.CardCore.Hardware.EnableGsmRadio(ratPreference);
            }
        }

        private bool IsRatSelectionValid()
        {
            bool valid = true;

            return valid;
        }

        public void ClickButtonHelp(Object sender, string HelpPage)
        {
            myPresenter.PresenterCore.DisplyHelp(sender, HelpPage);
        }

        public void ClickButtonCancel()
        {
            myPresenter.PageIsDirty = false;

            myPresenter.Stop();
        }

        /// <summary>
        /// Saves only when the page is dirty and the choice differs from the last value sent to the
        /// card; the dialog closes either way.
        /// </summary>
        public void ClickButtonOk()
        {
            if (IsRatSelectionValid())
            {
                if (myPresenter.PageIsDirty && (myPresenter.PresenterCore.CardCore.LastCfunSent != ratPreference))
                {
                    myPresenter.PageIsDirty = false;

                    myPresenter.PresenterCore.MainPresenter.SetOperatorInProcess = true;
                    SaveSettings();
                    ReEnableRadio();
                }

                myPresenter.Stop();
            }
            else
            {
                myView.DisplayStatusMessage(Messages.SettingsRAT_Error_2GSimSwitchingTo3GRAT, MessageDisplay.Severity.Error, false);
            }
            
        }

        /// <summary>
        /// Unlike OK, this ignores the dirty flag and compares only against the last value sent to
        /// the card.
        /// </summary>
        public void ClickButtonApply()
        {
            if (IsRatSelectionValid())
            {
                //Only save and re-enable if chenged
                if (myPresenter.PresenterCore.CardCore.LastCfunSent != ratPreference)
                {
                    myPresenter.PresenterCore.MainPresenter.SetOperatorInProcess = true;
                    SaveSettings();
                    ReEnableRadio();
                }

                myPresenter.PageIsDirty = false;
                myView.Synchronize();
            }
            else
            {
                myView.DisplayStatusMessage(Messages.SettingsRAT_Error_2GSimSwitchingTo3GRAT, MessageDisplay.Severity.Error, false);
            }
        }

        public void OnSim(object sender, EventArgs e)
        {
            if (myView != null)
            {
                myView.Synchronize();
            }
        }

        /// <summary>
        /// The box is disabled while connected or disconnecting and enabled otherwise, including
        /// while connecting.
        /// </summary>
        private void OnConnectionEvent(object sender, EventArgs ea)
        {
            if (myView != null)
            {
                if (myPresenter.PresenterCore.CardCore.Connection.Status.IsConnected 
                    || myPresenter.PresenterCore.CardCore.Connection.Status.IsDisconnecting)
                {
                    myView.EnableDisableRATSelectionComboBox(false);
                }
                else
                {
                    myView.EnableDisableRATSelectionComboBox(true);
                } 
            }
        }

    }
}
