// Stand-in for Windows dial-up networking (RAS): the device list in which the program looks for
// the data card, the dial-up phonebook entry, dialling through the card's data modem, the
// connection's states and traffic, and hanging up. These machines have no RAS service.
//
// The stand-in card shows up under the names of an Ericsson F3507g module. The search accepts
// them ("Ericsson" and "F3507g Mobile Broadband Module"), and SystemStartup types the card as
// Ericsson, model F3507g: the program's main path, which has the *ERINFO service type, SMS
// storage with +CPMS, *E2CFUN radio reports, the GPS receiver, and the two connection paths
// (the driver's NDIS connect, or this dial-up when the settings ask for it).
using System;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Device
{
    /// <summary>
    /// Windows dial-up networking for the data card in the machine.
    /// </summary>
    public class Ras : IRas
    {
        /// <summary>RAS error codes: entry not found, port not available, no answer, link lost.</summary>
        private const uint ErrorNoEntry = 623;
        private const uint ErrorPortNotAvailable = 633;
        private const uint ErrorNoAnswer = 678;
        private const uint ErrorLinkLost = 628;

        private bool myHasEntry;
        private RasConnectionState myState = RasConnectionState.Disconnected;
        private uint myLastError;
        private DataCard myCard;
        private EventHandler myNotify;
        private EventHandler myDisconnected;
        private EventHandler myError;

        /// <summary>The card's devices: its data modem and its control (management) port.</summary>
        public RasDevice[] GetDeviceList()
        {
            if (DataCard.Inserted == null)
            {
                return new RasDevice[0];
            }
            return new RasDevice[]
            {
                new RasDevice("modem", DataCard.DataModem, DataCard.DataModem),
                GetManagementDevice()
            };
        }

        public RasDevice GetManagementDevice()
        {
            return DataCard.Inserted == null ? null : new RasDevice("serial", DataCard.ControlDevice, DataCard.ControlDevice);
        }

        public void CreateEntry()
        {
            myHasEntry = true;
        }

        /// <summary>
        /// Dials the entry through the card's data modem, reporting each state; 0 when connected,
        /// otherwise the RAS error, which LastError also gives.
        /// </summary>
        public int Dial(string user, string password)
        {
            myCard = DataCard.Inserted;
            Step(RasConnectionState.OpenPort);
            if (!myHasEntry || myCard == null)
            {
                return Fail(myHasEntry ? ErrorPortNotAvailable : ErrorNoEntry);
            }
            Step(RasConnectionState.PortOpened);
            Step(RasConnectionState.ConnectDevice);
            if (!myCard.ConnectData())
            {
                return Fail(ErrorNoAnswer);
            }
            Step(RasConnectionState.DeviceConnected);
            Step(RasConnectionState.Authenticate);
            Step(RasConnectionState.Authenticated);
            Step(RasConnectionState.Connected);
            return 0;
        }

        public void HangUp()
        {
            if (myCard != null)
            {
                myCard.DisconnectData(ConnectionReason.UserInitiated);
            }
            if (myState != RasConnectionState.Disconnected)
            {
                Step(RasConnectionState.Disconnected);
                Raise(myDisconnected);
            }
        }

        public bool ConnectionExists
        {
            get { return CheckLink() == RasConnectionState.Connected; }
        }

        public RasConnectionState ConnectionState
        {
            get { return CheckLink(); }
            set { myState = value; }
        }

        public uint LastError
        {
            get { return myLastError; }
        }

        /// <summary>Traffic and duration of the connection, as the card's data link counts them.</summary>
        public RasStatistics GetStatistics()
        {
            RasStatistics statistics = new RasStatistics();
            if (CheckLink() == RasConnectionState.Connected)
            {
                ulong[] counts = myCard.LinkCounters();
                statistics.DwBytesTx = (uint)counts[0];
                statistics.DwBytesRx = (uint)counts[1];
                statistics.DwFramesTx = (uint)counts[2];
                statistics.DwFramesRx = (uint)counts[3];
                statistics.DwCrcError = (uint)counts[4];
                statistics.DwConnectDuration = (uint)counts[5];
            }
            return statistics;
        }

        public void SubscribeNotify(EventHandler handler)
        {
            myNotify += handler;
        }

        public void SubscribeDisconnected(EventHandler handler)
        {
            myDisconnected += handler;
        }

        public void SubscribeError(EventHandler handler)
        {
            myError += handler;
        }

        /// <summary>The state, after noticing a data link that the card has lost (no network).</summary>
        private RasConnectionState CheckLink()
        {
            if (myState == RasConnectionState.Connected && (myCard == null || !myCard.IsLinkUp))
            {
                Fail(ErrorLinkLost);
            }
            return myState;
        }

        private void Step(RasConnectionState state)
        {
            myState = state;
            Raise(myNotify);
        }

        private int Fail(uint error)
        {
            myLastError = error;
            myState = RasConnectionState.Disconnected;
            Raise(myError);
            return (int)error;
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
