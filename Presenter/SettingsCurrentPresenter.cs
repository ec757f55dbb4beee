/*
 * Presents the network operator page of the settings dialog. It keeps the chosen operator code,
 * the my2G3GIdentifier value and an automatic-selection flag, and turns them into AT+COPS commands
 * sent through CardCore.Network.SetOperator. The constructor subscribes handlers for
 * operator-list, card-insertion, radio and service events, and each of them resynchronizes the
 * view while it is open. OnOperatorList also finishes a pending set, either by reconnecting or,
 * with the view closed, by showing the outcome as a status message. The operator list and the set
 * and retrieve flags are static, so all instances share them.
 */
using System;
using System.Collections;

using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{

    public class SettingsCurrentPresenter : SettingsSubPresenter, ISettingsCurrentPresenter
    {

        private SettingsPresenter myPresenter;
        private ISettingsCurrentView myView;
        /// <summary>
        /// Entries are themselves ArrayLists. The field is set to null whenever no card is
        /// inserted, so readers of OperatorList get null in that case.
        /// </summary>
        private static ArrayList myOperatorList = new ArrayList();
        private static bool mysetOperatorFinished = false;
        /// <summary>
        /// Set when a manual operator set is sent. OnOperatorList consumes it to report the result
        /// when the view is closed.
        /// </summary>
        private static bool myClickedSetButton = false;
        private static bool myClickedRetriveButton = false;
        private string myOperatorNumber;
        private string my2G3GIdentifier;
        private bool myAutochecked;
        /// <summary>
        /// True when ClickbuttonSetOperator dropped an active connection, so OnOperatorList calls
        /// ConnectDisconnect again once the list arrives.
        /// </summary>
        private bool reconnect;
        private string myCurrentNetwork;
        /// <summary>
        /// True only while Start runs, so a ClickbuttonSetOperator call during the first
        /// Synchronize does not mark the page dirty.
        /// </summary>
        private bool startingUp;
        /// <summary>
        /// The automatic-selection flag as loaded in Start; Ok and Cancel compare against it.
        /// </summary>
        private bool InitialAutoCheckStatus;

        public bool ConfirmSetOperator
        {
            get
            {
                return myPresenter.PresenterCore.CardCore.Network.blnManualOperator;
            }
        }

        public bool ClickedRetriveButton
        {
            get
            {
                return myClickedRetriveButton;
            }
            set
            {
                myClickedRetriveButton = value;
            }
        }

        public bool ClickedSetButton
        {
            get
            {
                return myClickedSetButton;
            }
            set
            {
                myClickedSetButton = value;
            }
        }

        public bool AutocheckedOperator
        {
            get
            {
                return myAutochecked;
            }
            set
            {
                myAutochecked = value;
            }
        }

        public bool setOperatorFinished
        {
            get
            {
                mysetOperatorFinished = myPresenter.PresenterCore.CardCore.Network.setOperatorFinished;
                return mysetOperatorFinished;

            }
            set
            {
                mysetOperatorFinished = value;
                myPresenter.PresenterCore.CardCore.Network.setOperatorFinished = mysetOperatorFinished;
            }
        }

        /// <summary>
        /// true if radio is on, false if radio is off
        /// </summary>
        public bool RadioOn
        {
            get
            {
                return myPresenter.PresenterCore.CardCore.Hardware.Radio.IsOn;
            }
        }

        public string OperatorNumber
        {
            get
            {
                return myOperatorNumber;
            }
            set
            {
                myOperatorNumber = value;
            }
        }

        public string CurrentNetwork
        {
            get
            {
                return myPresenter.PresenterCore.MainPresenter.GsmOperatorNameSplit(myPresenter.PresenterCore.MainPresenter.GsmOperatorName);
            }
            set
            {
                myCurrentNetwork = value;
            }
        }

        /// <summary>
        /// Stores the operator code and identifier used by the manual branch of
        /// ClickbuttonSetOperator. Neither is validated here; SanitizeAtParameter cleans them when
        /// the command is built.
        /// </summary>
        public void SetOperatorNumber(string OperatorNumber, string gSpecifier)
        {
            try
            {
                myOperatorNumber = OperatorNumber;
                my2G3GIdentifier = gSpecifier;
            }
            catch
            {
                myOperatorNumber = null; ;
            }

        }

        public ArrayList OperatorList
        {
            get
            {
                return myOperatorList;
            }
        }

        public override ISettingsSubView View
        {
            get
            {
                return myView;
            }
        }

        public bool PageIsDirty
        {
            get
            {
                return myPresenter.PageIsDirty;
            }
        }

        public bool ReEnableRequired
        {
            get
            {
                return myPresenter.PresenterCore.CardCore.Network.ReEnableRequired;

            }
            set
            {
                myPresenter.PresenterCore.CardCore.Network.ReEnableRequired = value;
            }
        }

        public override PresenterCore PresenterCore
        {
            get
            {
                return myPresenter.PresenterCore;
            }
        }

        #region Constructor, Start, Stop, AfterViewLoad


        /// <summary>
        /// constructor
        /// </summary>
        public SettingsCurrentPresenter(SettingsPresenter presenter)
        {
            myPresenter = presenter;
            // Handlers are attached at construction, before any view exists, so each one checks
            // myView before using it.
            myPresenter.PresenterCore.CardCore.Network.Service.subOperatorList.Subscribe(OnOperatorList);
            myPresenter.PresenterCore.CardCore.Startup.Inserted.Subscribe(OnCardInserted);
            myPresenter.PresenterCore.CardCore.Hardware.Radio.Subscribe(OnRadioChange);
            myPresenter.PresenterCore.CardCore.Network.Service.Subscribe(OnServiceChange);
        }

        public override void Start()
        {
            startingUp = true;
            myCurrentNetwork = myPresenter.PresenterCore.MainPresenter.GsmOperatorNameSplit(myPresenter.PresenterCore.MainPresenter.GsmOperatorName);
            if (myView == null)
            {
                myView = myPresenter.PresenterCore.ViewCore.SettingsCurrentView(this);
            }

            myAutochecked = myPresenter.PresenterCore.UserSettings.AutoCheckedOperator;
            InitialAutoCheckStatus = myAutochecked;

            myView.Start();
            myView.Synchronize();
            startingUp = false;
        }


        public override void AfterViewLoad()
        {
            myView.DisplayStatusMessage();
            // A PLMNModeBit of 0 disables the page with the manual-selection-not-supported
            // message; any other value leaves it enabled.
            if (myPresenter.PresenterCore.CardCore.Subscriber.Sim.PLMNModeBit == 0)
            {
                myView.DisableView(Messages.SettingsCurrentView_Message_ManualNetworkSelectionNotSupported);
            }
        }

        /// <summary>
        /// shuts down the view
        /// </summary>
        public override void Stop()
        {
            myView.Stop();
            // Clearing myView makes the event handlers skip the view and lets the next Start
            // create a new one.
            myView = null;

        }

        /// <summary>
        /// saves settings
        /// </summary>
        private void SaveSettings()
        {
            // Only the automatic-selection flag is persisted; the operator code is not saved.
            myPresenter.PresenterCore.UserSettings.AutoCheckedOperator = myAutochecked;
        }

        #endregion

        #region Property Event Handlers


        /// <summary>
        /// sync with card and view
        /// </summary>
        public void OnServiceChange(object sender, EventArgs e)
        {
            if (myView != null)
            {
                myView.Synchronize();
            }
 
        }

        public void OnOperatorList(object sender, EventArgs e)
        {

            Card.Utilities.CultureOverride();
            try
            {
                if (myClickedRetriveButton == true)
                {
                    myClickedRetriveButton = false;
                }

                if (myView != null)
                {
                    // With no card the list becomes null, so OperatorList returns null until a
                    // card is back and a list is fetched.
                    if (!myPresenter.PresenterCore.CardCore.Startup.Inserted.IsInserted)
                        myOperatorList = null;
                    else
                    {
                        myOperatorList = myPresenter.PresenterCore.CardCore.Network.OperatorList;
                        // A reply whose first cell reads timeout, in any letter case, is not
                        // treated as a list. For example, a first entry of ["TIMEOUT"] nulls the
                        // list and shows the timeout popup.
                        if (myOperatorList.Count > 0 && ((ArrayList)myOperatorList[0]).Count > 0)
                        {
                            String s = (((ArrayList)myOperatorList[0])[0]).ToString();
                            if (s.ToLower() == "timeout")
                            {
                                myOperatorList = null;
                                myView.PopupTimeoutMessage();
                            }
                        }
                    }
                    // Restores the connection that ClickbuttonSetOperator dropped, then clears the
                    // flag so the restore happens once.
                    if (reconnect == true)
                    {
                        myPresenter.PresenterCore.MainRoot.ConnectDisconnect();
                        reconnect = false;
                    }
                    myPresenter.PresenterCore.MainPresenter.SetOperatorInProcess = false;
                    myView.Synchronize();
                }

                else if (ClickedSetButton == true)
                {
                    // With the view closed, a pending manual set finishes here. The flag is
                    // cleared, completion is written back to the card core, and the result is
                    // shown as a status message. An unsuccessful set also sets ReEnableRequired,
                    // which is passed to the next command or retrieve.
                    ClickedSetButton = false;
                    setOperatorFinished = true;
                    myPresenter.PresenterCore.MainPresenter.SetOperatorInProcess = false;
                    if (ConfirmSetOperator == true)
                    {
                        MessageDisplay.ShowStatusMessage(Messages.SettingsCurrentView_Message_SimUpdatedSuccessfully, MessageDisplay.Severity.Info);
                        ReEnableRequired = false;
                    }
                    else
                    {
                        MessageDisplay.ShowStatusMessage(Messages.SettingsCurrentView_Error_UnableToUpdateSim, MessageDisplay.Severity.Error);
                        ReEnableRequired = true;
                    }

                }
            }
            catch { }

        }

        /// <summary>
        /// Card was inserted or removed, just sync with card and view
        /// </summary>
        public void OnCardInserted(object sender, EventArgs e)
        {
            // The static list is emptied on every insert or remove event, even with no view open.
            // If an earlier event left it null, it is created first.
            if (myOperatorList == null)
            {
                myOperatorList = new ArrayList();
            }

            myOperatorList.Clear();

            if (myView != null)
            {
                if (!myPresenter.PresenterCore.CardCore.Startup.Inserted.IsInserted)
                {
                    myOperatorList = null;
                }
                else
                {
                    // Refills the list using ReEnableRequired, the RAT that UserSettings gives for
                    // the SIM's technology, and the current radio data, which are the same
                    // arguments ClickButtonRetrieve uses.
                    myOperatorList.InsertRange(0, (ArrayList)myPresenter.PresenterCore.CardCore.Network.retrieveOperatorlist
                        (ReEnableRequired, myPresenter.PresenterCore.UserSettings.GetRAT(myPresenter.PresenterCore.CardCore.Subscriber.Sim.SimTechnology), myPresenter.PresenterCore.CardCore.Hardware.GetRadioData()));
                }
                myView.Synchronize();
            }
		
        }

        /// <summary>
        /// Radio change was detected, sync with view
        /// </summary>
        public void OnRadioChange(object sender, EventArgs e)
        {
            // Nothing is synchronized while W_DisableIsBlocking is true or ReEnableRequired is
            // set.
            if (!myPresenter.PresenterCore.CardCore.Hardware.Radio.W_DisableIsBlocking)
            {
                if (myView != null)
                {
                    if (ReEnableRequired == false)
                        myView.Synchronize();

                }
            }
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Returns the freshly retrieved list, or null when no card is inserted. The list instance
        /// is reused, so a caller holding an earlier reference sees it cleared and refilled.
        /// </summary>
        public ArrayList ClickButtonRetrieve()
        {
            myClickedRetriveButton = true;
            if (!myPresenter.PresenterCore.CardCore.Startup.Inserted.IsInserted)
            {
                myOperatorList = null;
                
            }
            else
            {
                if (myOperatorList == null)
                {
                    myOperatorList = new ArrayList();
                }
                myOperatorList.Clear();
                myOperatorList.InsertRange(0, (ArrayList)myPresenter.PresenterCore.CardCore.Network.retrieveOperatorlist(ReEnableRequired, myPresenter.PresenterCore.UserSettings.GetRAT(myPresenter.PresenterCore.CardCore.Subscriber.Sim.SimTechnology), myPresenter.PresenterCore.CardCore.Hardware.GetRadioData()));
                return myOperatorList;
            }

            return myOperatorList;
        }

        public void ClickButtonHelp(object sender, string HelpPage)
        {
            myPresenter.PresenterCore.DisplyHelp(sender, HelpPage);

        }

        public void ClickButtonCancel()
        {
            //if we started with auto check on and it was off when we cancelled then set the operator
            if (InitialAutoCheckStatus == true)
            {
                if (myAutochecked == false)
                {
                    // Setting the flag first makes ClickbuttonSetOperator take its automatic
                    // branch. The changed flag is not saved, since Cancel skips SaveSettings.
                    myAutochecked = true;
                    ClickbuttonSetOperator();
                }
            }
            // PageIsDirty is cleared after the set because ClickbuttonSetOperator marks it dirty.
            myPresenter.PageIsDirty = false;
            myPresenter.Stop();

        }

        public void ClickbuttonSetOperator()
        {
            reconnect = false;
            if (startingUp == false)
                myPresenter.PageIsDirty = true;

            string opNumber;
            // The connection is dropped only when one of the branches below will send a command:
            // automatic selection, or a manual code that is non-blank or allowed to be blank by
            // ReEnableRequired.
            if (myPresenter.PresenterCore.CardCore.Connection.Status.IsConnected == true
                && (myAutochecked == true || (myOperatorNumber != null && (myOperatorNumber.Trim() != "" || ReEnableRequired == true))))
            {
                myPresenter.PresenterCore.MainRoot.ConnectDisconnect();
                reconnect = true;
            }
            if (myAutochecked == true)
            {
                // AT+COPS=0 requests automatic operator selection. This path does not set
                // myClickedSetButton, so OnOperatorList shows no status message for it.
                opNumber = "AT+COPS=0,0";
                myPresenter.PresenterCore.CardCore.Network.SetOperator(opNumber, ReEnableRequired,
                    myPresenter.PresenterCore.UserSettings.GetRAT(myPresenter.PresenterCore.CardCore.Subscriber.Sim.SimTechnology),
                    myPresenter.PresenterCore.CardCore.Hardware.GetRadioData());
            }
            else if (myOperatorNumber != null && (myOperatorNumber.Trim() != "" || ReEnableRequired == true))
            {
                myClickedSetButton = true;
                setOperatorFinished = false;
                myPresenter.PresenterCore.MainPresenter.SetOperatorInProcess = true;
                if (myOperatorNumber.Trim() != "" || ReEnableRequired == true)
                {

                    // Builds a manual selection in numeric operator format, with the quoted code
                    // followed by the identifier. For code " 12345 " and identifier 2, the command
                    // is AT+COPS=1,2,"12345",2. A blank code reaches this point only when
                    // ReEnableRequired is true.
                    opNumber = "AT+COPS=1,2,\"";
                    opNumber = opNumber + SanitizeAtParameter(myOperatorNumber.Trim()) + "\"," + SanitizeAtParameter(my2G3GIdentifier);
                    myPresenter.PresenterCore.CardCore.Network.SetOperator(opNumber, ReEnableRequired,
                        myPresenter.PresenterCore.UserSettings.GetRAT(myPresenter.PresenterCore.CardCore.Subscriber.Sim.SimTechnology),
                        myPresenter.PresenterCore.CardCore.Hardware.GetRadioData());
                }

            }
        }

        /// <summary>
        /// removes characters that would end or break an AT command parameter
        /// </summary>
        private static string SanitizeAtParameter(string value)
        {
            // Null passes through as null; for example, a"b followed by CR and LF becomes ab.
            if (value == null)
                return null;
            return value.Replace("\"", "").Replace("\r", "").Replace("\n", "");
        }

      
        /// <summary>
        /// Click Button Ok
        /// </summary>
        public void ClickButtonOk()
        {
            myPresenter.PageIsDirty = false;
            // Automatic selection is sent only when Ok turns it on; turning it off or leaving it
            // unchanged sends nothing here.
            if (myAutochecked == true && InitialAutoCheckStatus == false)
            {
                ClickbuttonSetOperator();
            }
            SaveSettings();
            myPresenter.Stop();

        }

        public void ClickButtonApply()
        {
            myPresenter.PageIsDirty = false;
            SaveSettings();
        }

        #endregion



    }
}
