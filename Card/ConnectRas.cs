/*
 * Implements IConnect over the card's RAS interface and turns RAS events into updates of the
 * shared ConnectionData. The constructor creates connect, disconnect and statistics agents,
 * registers only the statistics agent, creates the RAS entry and subscribes to disconnect, error
 * and state events. StartAgents and StopAgents start and stop all three agents together. Connect
 * hands its arguments to the connect agent. Disconnect cancels a pending connect, reports
 * Disconnecting, and then either reports Disconnected itself or hands over to the disconnect
 * agent, depending on whether a RAS connection exists. The event handlers are where later state
 * changes and errors arrive.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class ConnectRas : IConnect
    {
        IRas myRas;
        private AgentRasConnect myAgentRasConnect;
        private AgentRasDisconnect myAgentRasDisconnect;
        private AgentRasStatistics myAgentRasStatistics;
        private ConnectionData myConnectionData;

        public ConnectRas(CardCore card, StatisticsData statisticsData, ConnectionData connectionData)
        {
            myRas = card.Ras;
            myConnectionData = connectionData;
            myAgentRasConnect = new AgentRasConnect(myRas, connectionData);
            myAgentRasDisconnect = new AgentRasDisconnect(myRas);
            myAgentRasStatistics = new AgentRasStatistics(myRas, statisticsData);
            // Only the statistics agent is registered here; the connect and disconnect agents are
            // only created.
            myAgentRasStatistics.Register();
            // The RAS entry is created before the event subscriptions that follow.
            myRas.CreateEntry();
            myRas.SubscribeDisconnected(OnDisconnected);
            myRas.SubscribeError(OnError);
            myRas.SubscribeNotify(OnStateChange);
        }
        public void StartAgents()
        {
            myAgentRasConnect.Start();
            myAgentRasDisconnect.Start();
            myAgentRasStatistics.Start();
        }
        public void StopAgents()
        {
            myAgentRasConnect.Stop();
            myAgentRasDisconnect.Stop();
            myAgentRasStatistics.Stop();
        }
        public void Connect(string apn, string userName, string password, string DNS, string AltDNS, string IPAddress, int authenticationProtocols, bool enableHeaderCompression, bool enableDataCompression)
        {
            if (myAgentRasConnect != null)
            {
                Log.Card("ConnectRas Connect");
                myAgentRasConnect.Connect(apn, userName, password, DNS, AltDNS, IPAddress, enableHeaderCompression, enableDataCompression);
            }
        }
        public void Disconnect()
        {
            if (myAgentRasConnect != null)
            {
                Log.Card("RasDisconnect cancel RasConnect");
                myAgentRasConnect.Cancel();
            }
            // Skips the Disconnecting notice when the state already counts as disconnected, so
            // listeners do not see a step backwards.
            if (!myConnectionData.IsDisconnected)
            {
                Log.Card("RasDisconnect notify disconnecting");
                myConnectionData.State = ConnectionState.Disconnecting;
                myConnectionData.Reason = ConnectionReason.UserInitiated;
                myConnectionData.Notify(true);
            }
            // With no RAS connection there is nothing for the disconnect agent to end, so
            // Disconnected is reported here and the method returns.
            if (!myRas.ConnectionExists)
            {
                Log.Card("SystemConnection no RasConnection to disconnect");
                myConnectionData.State = ConnectionState.Disconnected;
                myConnectionData.Reason = ConnectionReason.UserInitiated;
                myConnectionData.Notify(true);
                return;
            }
            if (myAgentRasDisconnect != null)
            {
                Log.Card("SystemConnection RasDisconnect");
                myAgentRasDisconnect.Disconnect();
            }
        }
        /// <summary>
        /// Reads the current state from the RAS object rather than from the event arguments. RAS
        /// states not listed keep the current state and reason. Example: Authenticate maps to
        /// ConnectingAuthenticating, and a repeated Authenticate causes no second notice.
        /// </summary>
        private void OnStateChange(object sender, EventArgs e)
        {
            RasConnectionState state = myRas.ConnectionState;
            Log.Card(string.Format("ConnectRas OnStatechange {0}", state));
            ConnectionState newState = myConnectionData.State;
            ConnectionReason newReason = myConnectionData.Reason;
            switch (state)
            {
                case RasConnectionState.OpenPort:
                    newState = ConnectionState.ConnectingOpen;
                    newReason = ConnectionReason.UserInitiated;
                    break;
                case RasConnectionState.ConnectDevice:
                    newState = ConnectionState.ConnectingDevice;
                    newReason = ConnectionReason.UserInitiated;
                    break;
                case RasConnectionState.Authenticate:
                    newState = ConnectionState.ConnectingAuthenticating;
                    newReason = ConnectionReason.UserInitiated;
                    break;
                case RasConnectionState.Authenticated:
                    newState = ConnectionState.ConnectingAuthenticated;
                    newReason = ConnectionReason.UserInitiated;
                    break;
                case RasConnectionState.Connected:
                    newState = ConnectionState.Connected;
                    newReason = ConnectionReason.UserInitiated;
                    break;
                case RasConnectionState.Disconnected:
                    newState = ConnectionState.Disconnected;
                    newReason = ConnectionReason.UserInitiated;
                    break;
            }
            // Notifies only on a real state change, and the reason is written only together with a
            // new state.
            if (newState != myConnectionData.State)
            {
                Log.Card("ConnectRas new State: " + newState);
                myConnectionData.State = newState;
                myConnectionData.Reason = newReason;
                myConnectionData.Notify(true);
            }
        }
        /// <summary>
        /// Every RAS disconnect is reported with the user-initiated reason.
        /// </summary>
        private void OnDisconnected(object sender, EventArgs e)
        {
            Log.Card("RAS Disconnect");
            myConnectionData.State = ConnectionState.Disconnected;
            myConnectionData.Reason = ConnectionReason.UserInitiated;
            myConnectionData.Notify(true);
        }
        /// <summary>
        /// Marks the error as a RAS error and stores its code with the CmeError reason, so
        /// listeners can tell it apart from a card error code.
        /// </summary>
        private void OnError(object sender, EventArgs e)
        {
            uint lastError = myRas.LastError;
            Log.Error(string.Format("ConnectRas OnError: " + lastError, new object[0]));
            myConnectionData.State = ConnectionState.Disconnected;
            myConnectionData.Reason = ConnectionReason.CmeError;
            myConnectionData.IsRasError = true;
            myConnectionData.RasErrorCode = lastError;
            myConnectionData.Notify(true);
        }
        /// <summary>
        /// These properties expose the agents created in the constructor.
        /// </summary>
        internal AgentRasConnect AgentConnect
        {
            get
            {
                return myAgentRasConnect;
            }
        }
        internal AgentRasDisconnect AgentDisconnect
        {
            get
            {
                return myAgentRasDisconnect;
            }
        }
        internal AgentRasStatistics AgentStatistics
        {
            get
            {
                return myAgentRasStatistics;
            }
        }
    }
}
