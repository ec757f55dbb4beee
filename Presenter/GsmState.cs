namespace Gardetix.TeldaLor.Pcsw.Presenter
{

    /// <summary>
    /// Enumeration describing the radio state
    /// </summary>
    public enum RadioState
    {
        /// <summary>
        /// starting state, no readout from card
        /// </summary>
        Starting,
        /// <summary>
        /// if no card is inserted
        /// </summary>
        NoCard,
        /// <summary>
        /// waiting to communicate
        /// </summary>
        Communicating,
        /// <summary>
        /// if no SIM is detected
        /// </summary>
        NoSim,
        /// <summary>
        /// waiting for card information
        /// </summary>
        Initializing,
        /// <summary>
        /// waiting for SIM pin code
        /// </summary>
        SimLocked,
        /// <summary>
        /// awaiting user action to login to network
        /// </summary>
        RadioOff,
        /// <summary>
        /// turning off the radio
        /// </summary>
        RadioTurningOff,
        /// <summary>
        /// info is not yet available
        /// </summary>
        RadioTurningOn,
        /// <summary>
        /// no connection profile defined
        /// </summary>
        NoProfile,
        /// <summary>
        /// searching for network
        /// </summary>
        NoService,
        /// <summary>
        /// SIM not registrated on the network
        /// </summary>
        RegistrationDenied,
        /// <summary>
        /// awaiting user action to connect
        /// </summary>
        Idle,
        /// <summary>
        /// awaiting the connection is beeing established
        /// </summary>
        Connecting,
        /// <summary>
        /// awaiting the connection is beeing terminated
        /// </summary>
        Disconnecting,
        /// <summary>
        /// connected
        /// </summary>
        Connected
    };

    /// <summary>
    /// Enumeration describing the state of the connect button
    /// </summary>
    public enum ConnectButtonState
    {
        /// <summary>
        /// button disabled
        /// </summary>
        Disabled = 0,
        /// <summary>
        /// not connected
        /// </summary>
        Disconnected = 1,
        /// <summary>
        /// connection is being established
        /// </summary>
        Connecting = 2,
        /// <summary>
        /// connected
        /// </summary>
        Connected = 3
    };

}
