/*
 * Derives one RadioState for the UI from the card's startup, lock, radio, network and connection
 * readings and from whether a connection profile is active. Run first applies card-level guards
 * that override any state, then dispatches on the current state to one State* method that returns
 * the next state. Each change triggers another Run, so one call settles through several states.
 * The autoConnect field carries a NoService-to-Idle transition into that settling pass, where the
 * main presenter's connect click is issued when the settings allow it.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{

    /// <summary>
    /// A state machine for presenting the state of the card
    /// </summary>
    class GsmStateMachine
    {
        /// <summary>
        /// Starts at Starting and changes only through Run or the internal setter of State.
        /// </summary>
        private RadioState myState;
        private PresenterCore myCore;
        /// <summary>
        /// Taken from core.CardCore once, when the machine is constructed, and read on every Run.
        /// </summary>
        private Card.ICardCore myCard;
        /// <summary>
        /// Set only by a transition from NoService to Idle. Any other transition clears it, and so
        /// does issuing the connect click; until then it carries over between Run calls.
        /// </summary>
        private bool autoConnect;

        public RadioState State
        {
            get { return myState; }
            internal set { myState = value; }
        }

        /// <summary>
        /// Construktor
        /// </summary>
        /// <param name="core"></param>
        internal GsmStateMachine(PresenterCore core)
        {
            myCore = core;
            myCard = core.CardCore;
            myState = RadioState.Starting;
        }

        /// <summary>
        /// State machine it self
        /// </summary>
        /// <returns>true if the new state is different from the previous value</returns>
        public bool Run()
        {
            Log.Presenter("GsmRadioState Run " + myState);
            RadioState newState = myState;
            // These checks come before the per-state dispatch, so losing the card info, the card,
            // communication or the SIM unlock pulls the machine back from any state, including
            // Connected.
            if (!myCard.Startup.Inserted.IsValid)
            {
                newState = RadioState.Starting;
            }
            else if (!myCard.Startup.Inserted.IsInserted)
            {
                newState = RadioState.NoCard;
            }
            else if (!myCard.Startup.Communicating.IsCommunicating)
            {
                newState = RadioState.Communicating;
            }
            else if (myCard.Hardware.Lock.IsSimLocked)
            {
                newState = RadioState.SimLocked;
            }
            else
            {
                // Once the guards pass, the next state depends on the current one. Starting,
                // NoCard and Communicating always go to Initializing first, so hardware readings
                // are examined only on the following pass.
                switch (myState)
                {
                    case RadioState.Starting:
                    case RadioState.NoCard:
                    case RadioState.Communicating:
                        newState = RadioState.Initializing;
                        break;
                    case RadioState.Initializing:
                    // NoSim is re-evaluated like Initializing, so a SIM that appears later is
                    // picked up without going back through Starting.
                    case RadioState.NoSim:
                        newState = StateInitializing();
                        break;
                    case RadioState.SimLocked:
                        newState = StateSimLocked();
                        break;
                    case RadioState.RadioOff:
                        newState = StateRadioOff();
                        break;
                    case RadioState.RadioTurningOff:
                        newState = StateRadioTurnOff();
                        break;
                    case RadioState.RadioTurningOn:
                        newState = StateRadioTurnOn();
                        break;
                    case RadioState.NoProfile:
                        newState = StateNoProfile();
                        break;
                    case RadioState.NoService:
                        // Cleared on every pass made while in NoService, before the next state is
                        // chosen.
                        myCore.MainPresenter.SetOperatorInProcess = false;
                        newState = StateNoService();
                        break;
                    case RadioState.RegistrationDenied:
                        newState = StateRegistrationDenied();
                        break;
                    case RadioState.Idle:
                        newState = StateIdle();
                        break;
                    case RadioState.Connecting:
                        newState = StateConnecting();
                        break;
                    case RadioState.Disconnecting:
                        newState = StateDisconnecting();
                        break;
                    case RadioState.Connected:
                        newState = StateConnected();
                        break;
                }
            }

            // Example with the card ready, radio on, a profile active and service available:
            // Starting, then Initializing, NoProfile, NoService and Idle, each step through a
            // recursive Run. The last Run finds Idle stable and, because the last transition was
            // NoService to Idle, issues the connect click if both settings allow it.
            if (newState != myState)
            {
                // Init new state
                Log.Presenter(string.Format("GsmRadioState {0} -> {1}", myState, newState));
                // Computed before myState is overwritten, because it compares the old state with
                // the new one.
                autoConnect = (myState == RadioState.NoService && newState == RadioState.Idle);
                myState = newState;
                // The evaluation repeats from the new state until a pass makes no change. The
                // nested result is ignored, and true is returned because at least one change
                // happened.
                Run();
                return true;
            }
            else if (autoConnect && myCore.UserSettings.ConnectAtStartup && myCore.ApplicationSettings.SupportAutoConnect)
            {
                // Cleared before the click, so the connect is issued once per qualifying
                // transition.
                autoConnect = false;
                myCore.MainPresenter.ClickButtonConnect();
            }

            return false;
        }

        /// <summary>
        /// Initializing state
        /// </summary>
        /// <returns>the state in question</returns>
        private RadioState StateInitializing()
        {
            // Stays in Initializing while the lock or radio readings are not valid yet. Any lock
            // type other than NoSim and Ready counts as locked.
            if (myCard.Hardware.Lock.IsValid)
            {
                if (myCard.Hardware.Lock.Lock == Card.LockType.NoSim)
                {
                    return RadioState.NoSim;
                }
                else if (myCard.Hardware.Lock.Lock != Card.LockType.Ready)
                {
                    return RadioState.SimLocked;
                }
                else if (myCard.Hardware.Radio.IsValid)
                {
                    if (myCard.Hardware.Radio.IsOn)
                    {
                        return RadioState.NoProfile;
                    }
                    else
                    {
                        return RadioState.RadioOff;
                    }
                }
            }
            return RadioState.Initializing;
        }

        /// <summary>
        /// SimLocked state
        /// </summary>
        /// <returns>the state in question</returns>
        private RadioState StateSimLocked()
        {
            // Goes to RadioOff even when the radio is already on; the next pass through
            // StateRadioOff then moves on to NoProfile.
            if (myCard.Hardware.Lock.IsSimUnlocked)
            {
                return RadioState.RadioOff;
            }
            return RadioState.SimLocked;
        }

        /// <summary>
        /// RadioOff state
        /// </summary>
        /// <returns>the state in question</returns>
        private RadioState StateRadioOff()
        {
            // IsOn is checked before IsTurningOn, so a radio reporting both goes straight to
            // NoProfile.
            if (myCard.Hardware.Radio.IsOn)
            {
                return RadioState.NoProfile;
            }
            else if (myCard.Hardware.Radio.IsTurningOn)
            {
                return RadioState.RadioTurningOn;
            }
            return RadioState.RadioOff;
        }

        /// <summary>
        /// RadioTurningOff state
        /// </summary>
        /// <returns>the state in question</returns>
        private RadioState StateRadioTurnOff()
        {
            if (!myCard.Hardware.Radio.IsOn)
            {
                return RadioState.RadioOff;
            }
            return RadioState.RadioTurningOff;
        }

        /// <summary>
        /// RadioTurningOn state
        /// </summary>
        /// <returns>the state in question</returns>
        private RadioState StateRadioTurnOn()
        {
            if (myCard.Hardware.Radio.IsOn)
            {
                return RadioState.NoProfile;
            }
            return RadioState.RadioTurningOn;
        }

        /// <summary>
        /// NoService state
        /// </summary>
        /// <returns>the state in question</returns>
        private RadioState StateNoService()
        {
            // The order matters. Radio off, turning off and denied registration win over having
            // service, and service is checked before the profile, so Idle can be reached here
            // without an active profile; StateIdle then moves to NoProfile on the next pass.
            if (!myCard.Hardware.Radio.IsOn)
            {
                return RadioState.RadioOff;
            }
            else if (myCard.Hardware.Radio.IsTurningOff)
            {
                return RadioState.RadioTurningOff;
            }
            else if (myCard.Network.Service.Registration == Card.RegistrationType.Denied)
            {
                return RadioState.RegistrationDenied;
            }
            else if (myCard.Network.Service.HasService)
            {
                return RadioState.Idle;
            }
            else if (!myCore.ConnectionProfileManager.HasActiveProfile)
            {
                return RadioState.NoProfile;
            }
            else
            {
                return RadioState.NoService;
            }
        }

        /// <summary>
        /// RegistrationDenied state
        /// </summary>
        /// <returns>the state in question</returns>
        private RadioState StateRegistrationDenied()
        {
            // Unlike StateNoService, this checks the profile before service, so a missing profile
            // leads to NoProfile rather than Idle.
            if (!myCard.Hardware.Radio.IsOn)
            {
                return RadioState.RadioOff;
            }
            else if (myCard.Hardware.Radio.IsTurningOff)
            {
                return RadioState.RadioTurningOff;
            }
            else if (!myCore.ConnectionProfileManager.HasActiveProfile)
            {
                return RadioState.NoProfile;
            }
            else if (myCard.Network.Service.HasService)
            {
                return RadioState.Idle;
            }
            else
            {
                return RadioState.RegistrationDenied;
            }
        }

        /// <summary>
        /// NoProfile state
        /// </summary>
        /// <returns>the state in question</returns>
        private RadioState StateNoProfile()
        {
            // An active profile moves on to NoService to wait for registration. Only IsTurningOff
            // is checked for the radio here, not IsOn.
            if (myCore.ConnectionProfileManager.HasActiveProfile)
            {
                return RadioState.NoService;
            }
            else if (myCard.Hardware.Radio.IsTurningOff)
            {
                return RadioState.RadioTurningOff;
            }
            return RadioState.NoProfile;
        }

        /// <summary>
        /// OnlineIdle state
        /// </summary>
        /// <returns>the state in question</returns>
        private RadioState StateIdle()
        {
            // Connection status is checked first, so a starting or existing connection leaves Idle
            // even if the profile or service readings changed at the same time.
            if (myCard.Connection.Status.IsConnecting)
            {
                return RadioState.Connecting;
            }
            else if (myCard.Connection.Status.IsConnected)
            {
                return RadioState.Connected;
            }
            else if (!myCore.ConnectionProfileManager.HasActiveProfile)
            {
                return RadioState.NoProfile;
            }
            else if (!myCard.Network.Service.HasService)
            {
                return RadioState.NoService;
            }
            else if (myCard.Hardware.Radio.IsTurningOff)
            {
                return RadioState.RadioTurningOff;
            }
            return RadioState.Idle;
        }

        /// <summary>
        /// Connecting state
        /// </summary>
        /// <returns>the state in question</returns>
        private RadioState StateConnecting()
        {
            // Disconnecting is checked before Connected and Disconnected, so a status reporting
            // disconnecting goes to Disconnecting first.
            if (myCard.Connection.Status.IsDisconnecting)
            {
                return RadioState.Disconnecting;
            }
            else if (myCard.Connection.Status.IsConnected)
            {
                return RadioState.Connected;
            }
            else if (myCard.Connection.Status.IsDisconnected)
            {
                return RadioState.Idle;
            }
            else if (myCard.Hardware.Radio.IsTurningOff)
            {
                return RadioState.RadioTurningOff;
            }
            return RadioState.Connecting;
        }

        /// <summary>
        /// Disconnecting state
        /// </summary>
        /// <returns>the state in question</returns>
        private RadioState StateDisconnecting()
        {
            // Leaves only when the connection reports disconnected. Radio and service readings are
            // ignored here, though the guards in Run still apply.
            if (myCard.Connection.Status.IsDisconnected)
            {
                return RadioState.Idle;
            }
            return RadioState.Disconnecting;
        }

        /// <summary>
        /// Connected state
        /// </summary>
        /// <returns>the state in question</returns>
        private RadioState StateConnected()
        {
            // As in StateConnecting, disconnecting is checked before disconnected, so a teardown
            // that is still in progress passes through Disconnecting.
            if (myCard.Connection.Status.IsDisconnecting)
            {
                return RadioState.Disconnecting;
            }
            else if (myCard.Connection.Status.IsDisconnected)
            {
                return RadioState.Idle;
            }
            return RadioState.Connected;
        }
    }
}
