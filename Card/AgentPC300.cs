using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Owns the connect, disconnect, connection-state and statistics agents for one card and drives
    /// them as a set.
    /// </summary>
    class AgentPC300 : IConnect
    {
        // work-around
        // AgentPC300Connect hangs when user initiates Cancel
        // because Com Port timeout values are not working.
        // sicne under cancel situation, the only thing user can
        // do is to disconnect, to work-around this com port timeout problem ,
        // we just disconnect after sending ^CONNECT (to cancel) in 
        // AgentPC300Connect (without checking answer)
        // also AgentDisconnect With/without AT would run simultaneously to ensure
        // disconnect is done before we reset AgentConnect to init state (of course 
        // thru ConnectData) fortunately,c connect change will lead couple of seconds
        // wait - enough for disconnect agents to work
        AgentPC300Connect myAgentConnect;
        AgentDisconnect myAgentDisconnect;
        AgentDisconnect myAgentDisconnectAT;
        // Connection Agent 
        AgentConnection myAgentConnection;
        AgentConnection myAgentConnectionAT;         
        AgentStatistics myAgentStatistics;

        private ConnectionData myConnectionData;

        /// <summary>
        /// Constructor
        /// is called once,
        /// </summary>
        /// <param name="card"></param>
        /// <param name="statisticsData"></param>
        /// <param name="connectionData"></param>
        /// <param name="useUcs2"></param>
        public AgentPC300(CardCore card, StatisticsData statisticsData, ConnectionData connectionData, bool useUcs2)
        {
            myConnectionData = connectionData;
            myAgentConnect = new AgentPC300Connect(connectionData, useUcs2);
            myAgentConnection = new AgentConnection(connectionData);
            // Two connection and two disconnect agents share one ConnectionData: one started with
            // Start and one with StartAT, so both paths watch the same state.
            myAgentConnectionAT = new AgentConnection(connectionData);
            myAgentDisconnect = new AgentDisconnect(connectionData);
            myAgentDisconnectAT = new AgentDisconnect(connectionData);
            myAgentStatistics = new AgentStatistics(statisticsData);
            // Connect Agent
            myAgentConnect.Start(card.Startup.Identity.Type);
            // Connection Agent start in the background
            myAgentConnection.Start();
            myAgentDisconnect.Start();
            myAgentDisconnectAT.StartAT();
            // Start statistics         
            myAgentStatistics.Start();          
            myAgentConnectionAT.StartAT();
        }

        public void StartAgents()
        {
            myAgentConnect.Start();
            myAgentConnection.Start();
            myAgentDisconnect.Start();
            myAgentDisconnectAT.StartAT();
            // Start statistics         
            myAgentStatistics.Start();
            myAgentConnectionAT.StartAT();
        }

        public void StopAgents()
        {
            myAgentConnect.Stop();
            myAgentConnection.Stop();
            myAgentDisconnect.Stop();
            myAgentDisconnectAT.Stop();
            myAgentStatistics.Stop();
            myAgentConnectionAT.Stop();
        }

        public void Connect(string apn, string userName, string password, string DNS, string AltDNS, string IPAddress, int authenticationProtocols, bool enableHeaderCompression, bool enableDataCompression)
        {
            if (myAgentConnect != null)
            {
                Log.Card("AgentPC300 Connect");
                myAgentConnect.Connect(apn, userName, password, DNS, AltDNS, IPAddress, authenticationProtocols, enableHeaderCompression, enableDataCompression);
            }
        }

        /// <summary>
        /// Cancel is sent first, then state is set to Disconnecting, then both disconnect agents
        /// run, so the connection state changes before the link actually drops.
        /// </summary>
        public void Disconnect()
        {
            // Cancel connect agent             
            if (myAgentConnect != null)
            {
                myAgentConnect.Cancel();
            }

            // Configure ConnectData for disconnect
            if (!myConnectionData.IsDisconnected)
            {
                myConnectionData.State = ConnectionState.Disconnecting;
                myConnectionData.Reason = ConnectionReason.UserInitiated;
                myConnectionData.Notify(true);
            }

            // Launch disconnect agent
            if (myAgentDisconnect != null)
            {
                myAgentDisconnect.Disconnect();

            }

            // and launch disconnect agent which checks for ACT
            if (myAgentDisconnectAT != null)
            {
                myAgentDisconnectAT.Disconnect();
            }
        }

        /////////////////////////////////////////// Accessors
        // Connection Agent
        internal AgentConnection AgentConnection
        {
            get { return myAgentConnection; }
        }        
           
        internal AgentStatistics AgentStatistics
        {
            get { return myAgentStatistics; }
        }
        // Connect Agent
        internal AgentPC300Connect AgentConnect
        {
            get { return myAgentConnect; }
        }
        // Disconnect Agent
        internal AgentDisconnect AgentDisconnect
        {
            get { return myAgentDisconnect; }
        }    
    }       
}
