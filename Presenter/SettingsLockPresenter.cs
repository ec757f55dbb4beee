/*
 * Drives the lock tab of the settings dialog, where the user switches the SIM PIN and the phone
 * lock on or off or changes their codes. Check-box and button handlers enable one of the two
 * groups at a time and set myApplyButtonActive. OK or Apply then validates the entered codes for
 * the enabled group and sends a facility-lock command through CardCore.Hardware. The result comes
 * back as a FacilityLockData notification handled by OnFacilityLockResponse, which refreshes the
 * initial states, shows errors and decides through myCloseAfterApply whether the dialog closes.
 * The subscriptions are made in the constructor and outlive Stop, so both handlers check for a
 * view before using it.
 */
using System;

using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public class SettingsLockPresenter : SettingsSubPresenter, ISettingsLockPresenter
    {
        /// <summary>
        /// Owning settings presenter; dirty state and closing the dialog go through it.
        /// </summary>
        private SettingsPresenter myPresenter;
        private ISettingsLockView myView;
        /// <summary>
        /// Core cached from the parent in the constructor; all card and hardware access goes
        /// through it.
        /// </summary>
        private PresenterCore myCore;
        /// <summary>
        /// Set by OK before applying, and by a StateChanged response. When it ends true after a
        /// response, the page closes. A failed response, Apply and Start clear it, so the page
        /// stays open for a new attempt and a reopened page waits for its own OK.
        /// </summary>
        private bool myCloseAfterApply;

        // If true, then we are setting a new sim pin nr. 
        // Otherwise the sim on/off checkbox should be shown.
        private bool myChangingPinState;

        // If true, then we are setting a new phone lock code. 
        // Otherwise the phone lock code should be shown.
        private bool myChangingPhoneLockCodeState;

        // This state is set when the status of one of the check boxes 
        // in the view changes from initial state. Or when a new password 
        // is to be set. Forward this state in the apply command.
        private bool myApplyButtonActive;

        // The initial state of the sim pin on/off checkbox
        private bool myInitialOnOffState;

        // The initial state of the phone lock check boxes
        private PSLockState myInitialPhoneLockState; 

        // If true, the sim card currently is locked.
        private bool mySimLocked;

        // If true, do not show messages in the status bar.
        private bool mySuppressStatusBarMessages;

        /// <summary>
        /// True only while Start runs. Handlers that check it then skip marking the page dirty.
        /// </summary>
        private bool startingUp;

        /// <summary>
        /// Gates every status-bar write in this class, both error messages and the clear on
        /// success. The view's own entry-error display is not affected.
        /// </summary>
        public bool SuppressStatusBarMessages
        {
            get { return mySuppressStatusBarMessages; }
            set { mySuppressStatusBarMessages = value; }
        }

        /// <summary>
        ///  If true, then we are setting a new sim pin nr. 
        ///  Otherwise the sim on/off checkbox should be shown.
        /// </summary>
        public bool ChangingPinState
        {
            get { return myChangingPinState; }
            set { myChangingPinState = value; }
        }

        /// <summary>
        ///  If true, then we are setting a new phone lock code. 
        ///  Otherwise the phone lock codee check boxes should be shown.
        /// </summary>
        public bool ChangingPhoneLockCodeState
        {
            get { return myChangingPhoneLockCodeState; }
            set { myChangingPhoneLockCodeState = value; }
        }

        /// <summary>
        ///  The initial state of the sim pin on/off checkbox.
        /// </summary>        
        public bool InitialOnOffState
        {
            get { return myInitialOnOffState; }
        }

        /// <summary>
        ///  The initial state of the phone lock state check boxes.
        /// </summary>        
        public PSLockState InitialPhoneLockState
        {
            get { return myInitialPhoneLockState; }
        }

        /// <summary>
        /// If true, the sim card currently is locked.
        /// </summary>
        public bool SimLocked
        {
            get { return mySimLocked; }
        }

        public override ISettingsSubView View
        {
            get { return myView; }
        }
        
        /// <summary>
        /// Dirty state lives in the parent. This page reads it here and writes it through the
        /// parent.
        /// </summary>
        public bool PageIsDirty
        {
            get { return myPresenter.PageIsDirty; }
        }

        public override PresenterCore PresenterCore
        {
            get { return myPresenter.PresenterCore; }
        }
        #region Public Methods

        /// <summary>
        /// Reads the current lock state from the hardware data once, at construction: whether the
        /// card is SIM-locked, whether the SIM PIN is active, and the phone-lock state. The
        /// subscriptions are not removed anywhere in this class, so responses keep updating the
        /// initial states while the page is closed.
        /// </summary>
        public SettingsLockPresenter(SettingsPresenter presenter)
        {
            myPresenter = presenter;

            myCore = myPresenter.PresenterCore;

            ChangingPinState = false;
            SuppressStatusBarMessages = false;

            mySimLocked = myCore.CardCore.Hardware.Lock.Lock == LockType.Sim;
            myInitialOnOffState = myCore.CardCore.Hardware.FacilityLockData.IsActiveSC;
            myInitialPhoneLockState = myCore.CardCore.Hardware.FacilityLockData.PhoneLockState;

            myCore.CardCore.Hardware.FacilityLockData.Subscribe(OnFacilityLockResponse);
            myCore.CardCore.Startup.Identity.Subscribe(OnCardChange);

            Log.Presenter("SettingsLockPresenter " + mySimLocked.ToString() + " "
                + myInitialOnOffState.ToString());
        }       

        /// <summary>
        /// Apply starts disabled. Later, a checked-changed handler that finds a difference, or a
        /// change-code button, enables it.
        /// </summary>
        public override void Start()
        {
            startingUp = true;
            myCloseAfterApply = false;
            if (myView == null)
            {
                myView = myPresenter.PresenterCore.ViewCore.SettingsLockView(this);
            }
            myView.Start();

            myView.EnableApplyButton(false);
            myView.Synchronize();
            startingUp = false;
        }

        public override void AfterViewLoad()
        {
        }

        /// <summary>
        /// Tolerates a missing view. The hardware subscriptions stay in place.
        /// </summary>
        public override void Stop()
        {
            if (myView != null)
            {
                myView.Stop();
            }
            myView = null;
        }

        /// <summary>
        /// Handles the apply operation.
        /// </summary>
        private void DoApplyOperation()
        {
            // Only one of the two groups are active at a time.
            if (myView.GetSimGroupEnabled())
            {
                // Tested first, so the SIM group takes priority if both groups report enabled.
                // When neither is enabled, nothing is sent.
                ProcessSimPinApply();
            }
            else if (myView.GetPhoneLockGroupEnabled())
            {
                ProcessPhoneLockApply();
            }
        }

        /// <summary>
        /// Validates the SIM PIN entries and sends one of two hardware commands. On any validation
        /// failure it shows the entry error and returns without sending, so no response follows. In
        /// change mode all three entries need at least 4 characters and the two new ones must
        /// match. In on/off mode only the current PIN is checked, and Length &gt; 3 is the same
        /// 4-character minimum. Example: current "1234", new "5678" and verify "5679" pass the
        /// length check and stop at the mismatch.
        /// </summary>
        private void ProcessSimPinApply()
        {
            string currentPin = myView.GetCurrentPin();
            string newPin, newVerifyPin;
            string helpText;

            if (ChangingPinState)
            {
                // Check pin length
                newPin = myView.GetNewPin();
                newVerifyPin = myView.GetNewVerifyPin();
                if (currentPin.Length < 4 
                    || newPin.Length < 4 
                    || newVerifyPin.Length < 4)
                {                    
                    myView.ShowEntryError(PukLockEntryErrors.PinLengthError);
                    helpText = myView.GetPukLockEntryErrorText(PukLockEntryErrors.PinLengthError);

                    if(!SuppressStatusBarMessages)
                    {
                        MessageDisplay.ShowStatusMessage(helpText, 
                            MessageDisplay.Severity.Error, myView.SettingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);
                    }
                    return;
                }

                // Check so that new pin and verify new pin are the same
                if (newPin.ToString() != newVerifyPin.ToString())
                {
                    myView.ShowEntryError(PukLockEntryErrors.Pin12Mismatch);
                    helpText = myView.GetPukLockEntryErrorText(PukLockEntryErrors.Pin12Mismatch);

                    if (!SuppressStatusBarMessages)
                    {
                        MessageDisplay.ShowStatusMessage(helpText,
                        MessageDisplay.Severity.Error, myView.SettingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);
                    }
                    return;
                }

                myView.HideEntryError();
                // Sends the old and new PIN; the outcome arrives later through
                // OnFacilityLockResponse.
                myCore.CardCore.Hardware.FacilityLockScChangePin(currentPin, newPin);
            }
            else
            {
                if (currentPin.Length > 3)
                {
                    myView.HideEntryError();
                    // The check box gives the requested state. Checked asks to activate the SIM
                    // PIN and unchecked asks to deactivate it, and both send the current PIN.
                    if (myView.GetSimOnCheckedState())
                    {
                        myCore.CardCore.Hardware.FacilityLockScControl(currentPin, true);
                    }
                    else
                    {
                        myCore.CardCore.Hardware.FacilityLockScControl(currentPin, false);
                    }
                }
                else
                {
                    myView.ShowEntryError(PukLockEntryErrors.PinLengthError);
                    helpText = myView.GetPukLockEntryErrorText(PukLockEntryErrors.PinLengthError);

                    if (!SuppressStatusBarMessages)
                    {
                        MessageDisplay.ShowStatusMessage(helpText,
                            MessageDisplay.Severity.Error, myView.SettingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);
                    }
                }
            }
        }

        /// <summary>
        /// Follows ProcessSimPinApply for the phone lock code, with the same 4-character minimum
        /// and match check. The Auto check-box state is passed along with both the change-code
        /// command and the on command.
        /// </summary>
        private void ProcessPhoneLockApply()
        {
            string currentPhoneLockCode = myView.GetCurrentPhoneLockCode();
            string newPhoneLockCode, confirmNewPhoneLockCode;
            string helpText;

            if (ChangingPhoneLockCodeState)
            {
                // Check pin length
                newPhoneLockCode = myView.GetNewPhoneLockCode();
                confirmNewPhoneLockCode = myView.GetConfirmNewPhoneLockCode();
                if (currentPhoneLockCode.Length < 4 
                    || newPhoneLockCode.Length < 4 
                    || confirmNewPhoneLockCode.Length < 4)
                {                    
                    myView.ShowEntryError(PukLockEntryErrors.PhoneLockCodeLengthError);
                    helpText = myView.GetPukLockEntryErrorText(PukLockEntryErrors.PhoneLockCodeLengthError);

                    if (!SuppressStatusBarMessages)
                    {
                        MessageDisplay.ShowStatusMessage(helpText,
                        MessageDisplay.Severity.Error, myView.SettingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);
                    }
                    return;
                }

                // Check so that new pin and verify new pin are the same.
                if (newPhoneLockCode.ToString() != confirmNewPhoneLockCode.ToString())
                {
                    myView.ShowEntryError(PukLockEntryErrors.PhoneLockCode12Mismatch);
                    helpText = myView.GetPukLockEntryErrorText(PukLockEntryErrors.PhoneLockCode12Mismatch);

                    if (!SuppressStatusBarMessages)
                    {
                        MessageDisplay.ShowStatusMessage(helpText,
                        MessageDisplay.Severity.Error, myView.SettingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);
                    }
                    return;
                }
                myView.HideEntryError();
                myCore.CardCore.Hardware.FacilityLockPsChangeCode(currentPhoneLockCode, 
                    newPhoneLockCode, myView.GetPhoneLockAutoCheckedState());
            }
            else
            {
                if (currentPhoneLockCode.Length > 3)
                {
                    myView.HideEntryError();
                    // Any selection other than Off turns the lock on, with the Auto flag taken
                    // from its check box. Off sends false for both flags.
                    if (!myView.GetPhoneLockOffCheckedState())
                    {
                        myCore.CardCore.Hardware.FacilityLockPsControl(currentPhoneLockCode, true, myView.GetPhoneLockAutoCheckedState());
                    }
                    else
                    {
                        myCore.CardCore.Hardware.FacilityLockPsControl(currentPhoneLockCode, false, false);
                    }
                }
                else
                {
                    myView.ShowEntryError(PukLockEntryErrors.PhoneLockCodeLengthError);
                    helpText = myView.GetPukLockEntryErrorText(PukLockEntryErrors.PhoneLockCodeLengthError);

                    if (!SuppressStatusBarMessages)
                    {
                        MessageDisplay.ShowStatusMessage(helpText,
                        MessageDisplay.Severity.Error, myView.SettingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);
                    }
                }
            }
        }
        
        /// <summary>
        /// Only a change to no card matters here. The apply and change buttons are then disabled
        /// and the change controls hidden; other identity changes leave the view as it is.
        /// </summary>
        public void OnCardChange(Object sender, EventArgs e)
        {
            if (myCore.CardCore.Startup.Identity.Type == CardType.None && myView != null)
            {
                myView.EnableApplyButton(false);
                myView.EnableChangePinButton(false);
                myView.ShowChangePasswordControls(false);
                myView.ShowChangePhoneLockCodeControls(false);
                myView.EnableChangePhoneLockCodeButton(false);
            }
        }

        /// <summary>
        /// Refreshes the initial states first, even with no view, so InitialOnOffState and
        /// InitialPhoneLockState track what the card last reported. With a view, the response code
        /// then picks the message and whether the dialog closes. Trace: OK sets myCloseAfterApply,
        /// ResponseOk leaves it set, and the dialog closes. Apply clears it, ResponseOk keeps it
        /// clear, and the page stays open. StateChanged sets it in both cases and closes.
        /// </summary>
        public void OnFacilityLockResponse(Object sender, EventArgs e)
        {
            Utilities.CultureOverride();

            myInitialOnOffState = myCore.CardCore.Hardware.FacilityLockData.IsActiveSC;
            myInitialPhoneLockState = myCore.CardCore.Hardware.FacilityLockData.PhoneLockState;

            if (myView != null)
            {
                string helpText;
                switch (myCore.CardCore.Hardware.FacilityLockData.FacilityLockResponse)
                {
                    case FacilityLockResponse.ResponseOk:
                        myView.HideEntryError();
                        if (!SuppressStatusBarMessages)
                        {
                            MessageDisplay.ClearStatusBar(myView.SettingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);
                        }
                        // Re-reading the view and rerunning both checked-changed handlers rebuilds
                        // the group, button and apply states from the new card data.
                        // PhoneLockCheckedChanged runs last, so its apply decision is the one
                        // kept.
                        myView.Synchronize();
                        
                        // All settings has been read. Update view.
                        SimOnCheckedChanged();
                        PhoneLockCheckedChanged();
                        break;
                    case FacilityLockResponse.ResponseBadPin:
                    case FacilityLockResponse.ResponseBadPhoneLockCode:
                        // Both bad-code responses share this branch; the response is read again to
                        // choose the PIN message or the phone-lock-code message.
                        if (myCore.CardCore.Hardware.FacilityLockData.FacilityLockResponse == FacilityLockResponse.ResponseBadPin)
                        {
                            helpText = myView.GetPukLockEntryErrorText(PukLockEntryErrors.PinIncorrect);
                            myView.ShowEntryError(PukLockEntryErrors.PinIncorrect);
                        }
                        else
                        {
                            helpText = myView.GetPukLockEntryErrorText(PukLockEntryErrors.PhoneLockCodeIncorrect);
                            myView.ShowEntryError(PukLockEntryErrors.PhoneLockCodeIncorrect);
                        }

                        if (!SuppressStatusBarMessages)
                        {
                            MessageDisplay.ShowStatusMessage(helpText,
                            MessageDisplay.Severity.Error, myView.SettingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);
                        }
                        myCloseAfterApply = false;
                        break;
                    case FacilityLockResponse.StateChanged:
                        myCloseAfterApply = true;
                        break;
                    default:
                        myView.ShowEntryError(PukLockEntryErrors.UnknownError);
                        helpText = myView.GetPukLockEntryErrorText(PukLockEntryErrors.UnknownError);

                        if (!SuppressStatusBarMessages)
                        {
                            MessageDisplay.ShowStatusMessage(helpText,
                            MessageDisplay.Severity.Error, myView.SettingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);
                        }
                        myCloseAfterApply = false;
                        break;
                }

                if (myCloseAfterApply)
                {
                    myView.Stop();
                    myPresenter.Stop();
                }
            }
        }

        #region View command events
        public void ClickButtonHelp(Object sender, string HelpPage)
        {
            // Display context sensitive help
            myPresenter.PresenterCore.DisplyHelp(sender, HelpPage);
        }

        /// <summary>
        /// Discards the entries without sending anything and stops the parent with its dirty flag
        /// cleared.
        /// </summary>
        public void ClickButtonCancel()
        {
            myPresenter.PageIsDirty = false;
            myPresenter.Stop();
        }

        /// <summary>
        /// With no pending change, OK behaves exactly like Cancel. With a pending change, the close
        /// flag is set before the command is sent, and the dialog closes only when a response
        /// arrives. A validation failure sends nothing, so the page stays open.
        /// </summary>
        public void ClickButtonOk()
        {
            myPresenter.PageIsDirty = false;
            if (myApplyButtonActive)
            {
                myCloseAfterApply = true;
                DoApplyOperation();
            }
            else
            {
                ClickButtonCancel();
            }
        }

        /// <summary>
        /// Sends the pending change for the enabled group and clears the close flag, so a
        /// ResponseOk leaves the page open.
        /// </summary>
        public void ClickButtonApply()
        {
            myPresenter.PageIsDirty = false;
            myCloseAfterApply = false;
            DoApplyOperation();
        }

        /// <summary>
        /// Puts the SIM group into change-PIN mode. The current-password control is hidden, the
        /// change controls are shown, and the phone-lock group is disabled so only one group can be
        /// applied. Apply is active before anything is typed; checks happen in ProcessSimPinApply.
        /// </summary>
        public void ClickButtonChangePin()
        {
            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }
            myView.ShowCurrentPasswordControl(false);
            myView.ShowChangePasswordControls(true);
            ChangingPinState = true;
            myApplyButtonActive = true;

            myView.EnableApplyButton(true);
            myView.EnableSimLockGroup(true);
            myView.EnablePhoneLockGroup(false);
        }

        /// <summary>
        /// Does the same as ClickButtonChangePin for the phone lock code, but disables the SIM
        /// group instead.
        /// </summary>
        public void ClickButtonChangePhoneLockCode()
        {
            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }
            myView.ShowCurrentPhoneLockCodeControl(false);
            myView.ShowChangePhoneLockCodeControls(true);
            ChangingPhoneLockCodeState = true;
            myApplyButtonActive = true;

            myView.EnableApplyButton(true);
            myView.EnablePhoneLockGroup(true);
            myView.EnableSimLockGroup(false);
        }

        /// <summary>
        /// Compares the check box with the card's IsActiveSC and always hides the change-PIN
        /// controls. Only when ClckRead is set does a difference count as a pending change: the
        /// current-PIN field appears, Apply is enabled and the phone-lock group is disabled.
        /// Example: the card reports the PIN inactive and the user checks the box. The field and
        /// Apply appear, but Change PIN stays disabled because InitialOnOffState is false.
        /// Unchecking removes the difference and re-enables the phone-lock group.
        /// </summary>
        public void SimOnCheckedChanged()
        {
            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }
            bool simOnStatusChanged = myCore.CardCore.Hardware.FacilityLockData.IsActiveSC != myView.GetSimOnCheckedState();

            myView.ShowChangePasswordControls(false);
            if (myCore.CardCore.Hardware.FacilityLockData.ClckRead)
            {
                myView.ShowCurrentPasswordControl(simOnStatusChanged);
                myApplyButtonActive = simOnStatusChanged;
                myView.EnableApplyButton(myApplyButtonActive);
                myView.EnablePhoneLockGroup(!myApplyButtonActive);

                myView.EnableSimLockGroup(true);
                // Change PIN needs the box checked now and the PIN active when last reported, so
                // it is offered only for a PIN that is already active.
                myView.EnableChangePinButton(myView.GetSimOnCheckedState() && InitialOnOffState);
                myChangingPinState = false;
            }
            else
            {
                // Without ClckRead nothing can be applied, and the phone-lock group stays enabled.
                myView.EnableApplyButton(false);
                myApplyButtonActive = false;
                myView.EnablePhoneLockGroup(true);
                myView.EnableChangePinButton(false);
            }
        }

        /// <summary>
        /// Maps the three check boxes to one state, with Auto winning over Off and On as the
        /// fallback. It then applies the same pending-change logic as SimOnCheckedChanged against
        /// the card's PhoneLockState. Example: the card reports StateOn and the user selects Off.
        /// That is a difference, so the code field and Apply appear and the SIM group is disabled,
        /// while Change code is disabled because the selection is Off.
        /// </summary>
        public void PhoneLockCheckedChanged()
        {
            PSLockState currentPhoneLockState;
            
            if (myView.GetPhoneLockAutoCheckedState())
            {
                currentPhoneLockState = PSLockState.StateAuto;
            }
            else if (myView.GetPhoneLockOffCheckedState())
            {
                currentPhoneLockState = PSLockState.StateOff;
            }
            else
            {
                currentPhoneLockState = PSLockState.StateOn;
            }

            bool phoneLockStatusChanged = myCore.CardCore.Hardware.FacilityLockData.PhoneLockState != currentPhoneLockState;

            myView.ShowChangePhoneLockCodeControls(false);
            if (myCore.CardCore.Hardware.FacilityLockData.ClckRead)
            {
                myView.ShowCurrentPhoneLockCodeControl(phoneLockStatusChanged);
                myApplyButtonActive = myCore.CardCore.Hardware.FacilityLockData.ClckRead ? phoneLockStatusChanged : false;
                myView.EnableApplyButton(myApplyButtonActive);
                myView.EnableSimLockGroup(!myApplyButtonActive);

                myView.EnablePhoneLockGroup(true);
                // Change code needs neither the current selection nor the card's reported state to
                // be Off.
                myView.EnableChangePhoneLockCodeButton(
                    currentPhoneLockState != PSLockState.StateOff && 
                     ! (myCore.CardCore.Hardware.FacilityLockData.PhoneLockState == PSLockState.StateOff));
                myChangingPhoneLockCodeState = false;
            }
            else
            {
                // Without ClckRead nothing is pending, and the SIM group stays enabled.
                myView.EnableApplyButton(false);
                myApplyButtonActive = false;
                myView.EnableSimLockGroup(true);
                myView.EnableChangePhoneLockCodeButton(false);
            }
        }
        #endregion
        #endregion
    }
}
