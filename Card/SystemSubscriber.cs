using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Technology of the SIM application: a 2G SIM or a 3G USIM (from AT+CUAD).
    /// </summary>
    public enum SIMTechnology
    {
        Unknown = 0,
        TwoG,
        ThreeG
    }

    /// <summary>
    /// Subscriber data of the SIM in the card: SIM files and IMSI (Sim), and the service centre,
    /// own number and ICCID (Network). Both are read again for every card that arrives.
    /// </summary>
    public class SystemSubscriber
    {
        private CardCore myCard;
        private DataSubscriberSim mySimData;
        private DataSubscriberNetwork myNetworkData;
        private AgentSubscriberSim myAgentSubscriberSim;
        private AgentSubscriberNetwork myAgentSubscriberNetwork;

        /// <summary>SIM files, IMSI and SIM technology.</summary>
        public DataSubscriberSim Sim
        {
            get { return mySimData; }
        }

        /// <summary>Service centre, voice mail number and ICCID.</summary>
        public DataSubscriberNetwork Network
        {
            get { return myNetworkData; }
        }

        internal SystemSubscriber(CardCore card)
        {
            myCard = card;
            mySimData = new DataSubscriberSim();
            myNetworkData = new DataSubscriberNetwork();
        }

        internal void Start()
        {
            myCard.Startup.Identity.Subscribe(new EventHandler(OnCardChange));
        }

        /// <summary>
        /// Clears the data of the previous SIM. For a present card the two agents are made again;
        /// each registers itself and reads the new SIM once.
        /// </summary>
        private void OnCardChange(object sender, EventArgs e)
        {
            mySimData.Erase();
            myNetworkData.Erase();
            if (myCard.Startup.Identity.Type == CardType.None)
            {
                mySimData.Notify(false);
                myNetworkData.Notify(false);
                return;
            }
            Log.Card("SystemSubscriber reading subscriber data");
            myAgentSubscriberSim = new AgentSubscriberSim(mySimData);
            myAgentSubscriberNetwork = new AgentSubscriberNetwork(myNetworkData);
        }
    }
}
