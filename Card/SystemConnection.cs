/*
 * Sends GPRS connect and disconnect requests to whichever connection back end fits the inserted
 * card, and keeps the shared connection, statistics and diagnostic data in step with card, radio
 * and network-service events. The constructor only creates the data objects; Start must run next
 * to subscribe the event handlers and create the diagnostic agent. Once a card is identified,
 * OnCardChange picks the back end, and Connect and Disconnect forward to it. Until then
 * myInterface is null, so those calls only set their called flags.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    public class SystemConnection
    {
        #region  ---   Variables   -------------------------------------------

        private ConnectionData myConnectionData;
        private StatisticsData myStatisticsData;
        private ConnectionDiagnosticData myDiagnosticData;

        /// <summary>
        /// The back end that Connect and Disconnect forward to. It points at the NDIS or RAS agent
        /// for Ericsson cards and at a ConnectGcxx for other known types.
        /// </summary>
        private IConnect myInterface;
        private AgentPC300 myNdisInterface;
        private ConnectRas myRasInterface;
        private AgentConnectionDiagnostic myAgentConnectionDiagnostic;

        bool myUseUcs2;
        /// <summary>
        /// Chooses NDIS over RAS on Ericsson cards. Start sets it first, and the API overload of
        /// Connect can change it later.
        /// </summary>
        bool myConnectionTypeNdis;

        private CardCore myCard;

        /// <summary>
        /// Set by Connect and Disconnect and never cleared in this class; other code resets them
        /// through ConnectCalled and DisconnectCalled.
        /// </summary>
        private bool myConnectCalled;
        private bool myDisconnectCalled;

        #endregion  ---   Variables   -------------------------------------------

        #region  ---   Properties   ------------------------------------------

        /// <summary>Connection status</summary>
        public ConnectionData Status
        {
            get { return myConnectionData; }
        }

        /// <summary>Statistics</summary>
        public StatisticsData Statistics
        {
            get { return myStatisticsData; }
        }

        /// <summary>Diagnostic</summary>
        public ConnectionDiagnosticData Diagnostic
        {
            get { return myDiagnosticData; }
        }

        public bool ConnectionTypeNdis
        {
            get { return myConnectionTypeNdis; }
        }
        #endregion  ---   Properties   ------------------------------------------

        #region  ---   Methods   -------------------------------------------

        /// <summary>Establish a GPRS connection</summary>
        /// <param name="apn">Access Point Name</param>
        /// <param name="userName">Name used when authenticating to AP</param>
        /// <param name="password">Password used when authenticating to AP</param>
        /// <param name="DNSAddress">DNS address</param>
        /// <param name="AlternateDNSAddress">Alternate DNS address</param>
        /// <param name="IPAddress">IP address</param>
        /// <param name="authenticationProtocols">Authentication protocols</param>
        /// <param name="enableHeaderCompression">Enable/disable header compression</param>
        /// <param name="enableDataCompression">Enable/disable data compression</param>
        public void Connect(String apn, String userName, String password, String DNSAddress, String AlternateDNSAddress, String IPAddress, int authenticationProtocols, bool enableHeaderCompression, bool enableDataCompression)
        {
            Log.Card("SystemConnection Connect");
            myConnectCalled = true;

            // With no card identified yet the request is dropped silently, though myConnectCalled
            // is already true.
            if (myInterface != null)
            {
                myInterface.Connect(apn, userName, password, DNSAddress, AlternateDNSAddress, IPAddress, authenticationProtocols, enableHeaderCompression, enableDataCompression);
            }
        }
        public void Connect(String apn, String userName, String password, String DNSAddress, String AlternateDNSAddress, int authenticationProtocols, bool IsNdisConnection)
        {
            Log.Card("SystemConnection Connect (from API)");
            // The back ends are switched only when the requested type differs from the current
            // one. For example, with the flag false, a call with true (and an NDIS agent present)
            // makes NDIS current, stops the RAS agents and starts the NDIS agents; a second call
            // with true switches nothing.
            if (myConnectionTypeNdis != IsNdisConnection)
            {
                myConnectionTypeNdis = IsNdisConnection;

                // If NDIS is requested but no NDIS agent exists, control falls to the RAS branch,
                // so RAS becomes current while the flag still says NDIS.
                if (IsNdisConnection && myNdisInterface != null)
                {
                    myInterface = myNdisInterface;
                    myRasInterface.StopAgents();
                    myNdisInterface.StartAgents();
                }
                else if (myRasInterface != null)
                {
                    myInterface = myRasInterface;
                    myNdisInterface.StopAgents();
                    myRasInterface.StartAgents();
                }
            }

            if (myInterface != null)
            {
                // Connects with an empty IP address and with header and data compression both off.
                Connect(apn, userName, password, DNSAddress, AlternateDNSAddress, "", authenticationProtocols, false, false);
            }
        }

        /// <summary>Disconnect Gprs connection</summary>
        public void Disconnect()
        {
            Log.Card("SystemConnection Disconnect");
            // As with Connect, the flag is set even when there is no back end to forward to.
            myDisconnectCalled = true;

            if (myInterface != null)
            {
                myInterface.Disconnect();
            }
        }

        /// <summary>
        /// Requires Start to have run, because the diagnostic agent is created there.
        /// </summary>
        public void GetConnectionDiagnostic()
        {
            myAgentConnectionDiagnostic.GetLatestError();
        }
        #endregion  ---   Methods   -------------------------------------------

        #region  ---   Internal methods   -------------------------------------------

        /// <summary>
        /// Creates only the data objects; nothing reacts to card events until Start subscribes the
        /// handlers.
        /// </summary>
        internal SystemConnection(CardCore card)
        {
            myCard = card;

            myConnectionData = new ConnectionData();
            myStatisticsData = new StatisticsData();
            myDiagnosticData = new ConnectionDiagnosticData();
        }

        internal void Start(bool useUcs2, bool ConnectionTypeNdis)
        {
            myUseUcs2 = useUcs2;
            myConnectionTypeNdis = ConnectionTypeNdis;

            // Subscriptions come before the diagnostic agent is created, so OnConnectionEvent may
            // call GetConnectionDiagnostic only after this method has finished.
            myCard.Startup.Identity.Subscribe(OnCardChange);
            myCard.Hardware.Radio.Subscribe(OnRadioChange);
            myCard.Network.Service.Subscribe(OnServiceChange);
            myConnectionData.Subscribe(OnConnectionEvent);

            myAgentConnectionDiagnostic = new AgentConnectionDiagnostic(myDiagnosticData);
        }

        /// <summary>
        /// Runs on identity changes. For a card of Unknown type no branch assigns myInterface, so
        /// the previous back end stays in place.
        /// </summary>
        private void OnCardChange(object sender, EventArgs e)
        {
            if (myCard.Startup.Inserted.IsInserted)
            {
                //Set up NDIS and RAS interfaces for Ericsson devices
                if (myCard.Startup.Identity.Type == CardType.Ericsson)
                {
                    // Both back ends share this object's statistics and connection data, so
                    // whichever one is current updates the same data that Status exposes.
                    myNdisInterface = new AgentPC300(myCard, myStatisticsData, myConnectionData, myUseUcs2);
                    myRasInterface = new ConnectRas(myCard, myStatisticsData, myConnectionData);
                    // The back end that is not selected has its agents stopped, so only one of
                    // them is polling the card.
                    if (myConnectionTypeNdis)
                    {
                        myInterface = myNdisInterface;
                        myRasInterface.StopAgents();
                    }
                    else
                    {
                        myInterface = myRasInterface;
                        myNdisInterface.StopAgents();
                    }
                }
                else if (myCard.Startup.Identity.Type != CardType.Unknown)
                {
                    //Setup and interface for all other card types
                    myInterface = new ConnectGcxx(myCard, myStatisticsData, myConnectionData);
                }
            }
            else
            {
                // Event arrives even if card is not inserted.
                myCard.Connection.Status.State = ConnectionState.Disconnected;

                // The RAS-device needs to be filled from here
                if (myCard.Ras != null)
                {
                    // The card's connection state is set without a Notify call here, while the RAS
                    // device state is updated directly.
                    myCard.Ras.ConnectionState = RasConnectionState.Disconnected;
                }
            }
        }

        // If there's no service, and we are connected, we need to show 'Disconnected'
        private void OnServiceChange(object sender, EventArgs e)
        {
            // The check against Disconnected prevents a repeated Notify when service is lost while
            // the connection is already down.
            if (myCard.Network.Service.HasService == false && myCard.Connection.Status.State != ConnectionState.Disconnected)
            {
                myCard.Connection.Status.State = ConnectionState.Disconnected;
                myConnectionData.Notify();
            }
        }

        // If the radio is Off, we can't be connected
        private void OnRadioChange(object sender, EventArgs e)
        {
            // Radio changes are acted on only while W_DisableIsBlocking is false, and only when
            // the radio has turned off.
            if (!myCard.Hardware.Radio.W_DisableIsBlocking) //Only care about when we turn off the radio
            {
                if (myCard.Hardware.Radio.IsOn == false)
                {
                    if (myConnectionData.IsValid)
                    {
                        // Each data set is erased and notified only if it is still valid, so a
                        // second radio-off event does nothing. The state is set after the erase,
                        // so the erased data reads Disconnected.
                        myConnectionData.Erase();
                        myCard.Connection.Status.State = ConnectionState.Disconnected;
                        myConnectionData.Notify(false);
                    }

                    if (myStatisticsData.IsValid)
                    {
                        myStatisticsData.Erase();
                        myStatisticsData.Notify(false);
                    }
                }
            }
        }

        /// <summary>
        /// Handles every notification of myConnectionData, including the ones raised by the
        /// handlers above.
        /// </summary>
        private void OnConnectionEvent(object sender, EventArgs e)
        {
            // Clear old API diagnostic if this is a new connect
            if (myCard.Connection.Status.State == ConnectionState.ConnectingStart)
            {
                // A new connect attempt starts with empty diagnostic data, so any diagnostic
                // fetched later belongs to this attempt.
                myDiagnosticData.Erase();
            }

            // Auto diagnostic if event is disconnect, value is not set and not by user.
            if (myConnectionData.State == ConnectionState.Disconnected &&
                myConnectionData.Reason != ConnectionReason.UserInitiated &&
                false == myCard.IsSuspending) // If disconnect due to suspending ignore it.
            {
                // Runs for any disconnect that was not user-initiated, unless the card is
                // suspending. For example, a disconnect with reason CmeError, which
                // AgentRasConnect reports when connecting fails, fetches the latest error.
                GetConnectionDiagnostic();
            }
        }
        #endregion  ---   Internal methods   -------------------------------------------


        #region  ---   Internal properties  -------------------------------------------

        internal bool ConnectCalled
        {
            get { return myConnectCalled; }
            set { myConnectCalled = value; }
        }

        internal bool DisconnectCalled
        {
            get { return myDisconnectCalled; }
            set { myDisconnectCalled = value; }
        }

        /// <summary>
        /// Null until a card of known type has been identified.
        /// </summary>
        internal IConnect ConnectInterface
        {
            get { return myInterface; }
        }

        #endregion  ---   Internal properties  -------------------------------------------

    }
}
