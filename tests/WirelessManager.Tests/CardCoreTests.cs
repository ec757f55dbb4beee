using System;
using System.Threading;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Device;
using Xunit;

namespace WirelessManager.Tests
{
    /// <summary>
    /// One CardCore, built as Hawaii builds it with the stand-ins for the card, dial-up and GPS,
    /// started in UCS2 mode (the program's default) and unlocked with the SIM's PIN. (One CardCore
    /// per process: the agents register with the Agency of the last one made.)
    /// </summary>
    public class StartedCard : IDisposable
    {
        public readonly CardCore Card;

        public StartedCard()
        {
            Card = new CardCore(new DeviceGcxx(), new Ras(), new GpsDevice());
            Card.SetUcs2State(true);
            Card.SetConnectionType(true);
            Card.Start();
            CardCoreTests.Until(() => Card.Hardware.Lock.IsValid && Card.Hardware.Lock.Lock == LockType.Sim, 30);
            Card.Hardware.Unlock("1234");
            CardCoreTests.Until(() => Card.Hardware.Lock.Lock == LockType.Ready, 20);
        }

        public void Dispose()
        {
            Card.Stop();
        }
    }

    /// <summary>
    /// The card rules and branches the presenter-level tests do not reach: card identity and signal,
    /// dial-up connection, phone lock and PIN change, cancelled call forwarding.
    /// </summary>
    public class CardCoreTests : IClassFixture<StartedCard>
    {
        private readonly CardCore myCard;

        public CardCoreTests(StartedCard started)
        {
            myCard = started.Card;
        }

        /// <summary>Waits until the condition holds, or fails after the given seconds.</summary>
        internal static void Until(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void CardIsFoundAsEricssonF3507gAndGivesSignalInDbm()
        {
            Assert.True(myCard.Startup.CardFound.IsFound);
            Assert.True(myCard.Startup.Communicating.IsCommunicating);
            Assert.Equal(CardType.Ericsson, myCard.Startup.Identity.Type);
            Assert.Equal(CardModel.F3507g, myCard.Startup.Identity.Model);
            Until(() => myCard.Network.Signal.IsValid && myCard.Network.Signal.Csq != 99, 30);
            Assert.Equal(-113 + 2 * myCard.Network.Signal.Csq, myCard.Network.Signal.Dbm);
        }

        [Fact]
        public void ConnectsAndDisconnectsThroughDialUp()
        {
            Until(() => myCard.Network.Service.HasService && myCard.Network.PacketAttach.IsAttached, 30);
            ConnectionData status = myCard.Connection.Status;
            myCard.Connection.Connect("internet", "user", "secret", "", "", 0, false);
            Until(() => status.State == ConnectionState.Connected, 30);
            Assert.False(status.IsRasError);
            // The connection time counted by the statistics goes on growing.
            StatisticsData statistics = myCard.Connection.Statistics;
            Until(() => statistics.IsValid && statistics.Milliseconds > 0, 10);
            ulong first = statistics.Milliseconds;
            Until(() => statistics.Milliseconds > first, 10);

            myCard.Connection.Disconnect();
            Until(() => status.State == ConnectionState.Disconnected, 30);
        }

        [Fact]
        public void PhoneLockAndPinChange()
        {
            FacilityLockData locks = myCard.Hardware.FacilityLockData;
            Until(() => locks.ClckRead && locks.IsActiveSC, 30);

            locks.ClckRead = false;
            myCard.Hardware.FacilityLockPsControl("0000", true, false);
            Until(() => locks.ClckRead && locks.PhoneLockState == PSLockState.StateOn, 15);
            Assert.True(locks.IsActiveSC);
            locks.ClckRead = false;
            myCard.Hardware.FacilityLockPsControl("0000", false, false);
            Until(() => locks.ClckRead && locks.PhoneLockState == PSLockState.StateOff, 15);
            Assert.True(locks.IsActiveSC);

            // A PIN change the card refuses (the lock is off) leaves the state it reads back.
            int heard = 0;
            EventHandler count = (sender, e) => heard++;
            locks.Subscribe(count);
            myCard.Hardware.FacilityLockScControl("1234", false);
            // The answer and the read-back.
            Until(() => heard == 2 && !locks.IsActiveSC, 15);
            locks.Unsubscribe(count);
            locks.FacilityLockResponse = FacilityLockResponse.StateChanged;
            myCard.Hardware.FacilityLockScChangePin("1234", "4321");
            Until(() => locks.FacilityLockResponse == FacilityLockResponse.ResponseOther && !locks.IsActiveSC, 15);
            myCard.Hardware.FacilityLockScControl("1234", true);
            Until(() => locks.IsActiveSC, 15);

            locks.FacilityLockResponse = FacilityLockResponse.StateChanged;
            myCard.Hardware.FacilityLockScChangePin("1234", "4321");
            Until(() => locks.FacilityLockResponse == FacilityLockResponse.ResponseOk, 15);
            locks.FacilityLockResponse = FacilityLockResponse.StateChanged;
            myCard.Hardware.FacilityLockScChangePin("4321", "1234");
            Until(() => locks.FacilityLockResponse == FacilityLockResponse.ResponseOk, 15);
        }

        [Fact]
        public void CallForwardingIsCancelledAndQueriesEmpty()
        {
            Until(() => myCard.Network.Service.HasService, 30);
            ServiceData service = myCard.Network.Service;
            SetForwarding(1);
            Assert.Equal(DivertCallResults.EnableSuccess, service.CallForwardResultVoiceAlways);
            SetForwarding(0);
            Assert.Equal(DivertCallResults.DisableSuccess, service.CallForwardResultVoiceAlways);
            myCard.Network.GetCallForward("AT+CCFC=0,2", "AT+CCFC=1,2", "AT+CCFC=2,2", "AT+CCFC=3,2");
            Until(() => service.HasUnconditionalCallForwardingRetrieveRoutineReturned, 30);
            Assert.Equal(string.Empty, service.CallForwardNumberVoiceAlways);
        }

        /// <summary>Sets (mode 1) or cancels (mode 0) voice forwarding always, as the Divert page sends it.</summary>
        private void SetForwarding(int mode)
        {
            myCard.Network.SetCallForward("AT+CCFC=0," + mode + ",\"4791112222\",145,1", "+4791112222",
                "AT+CCFC=1,0,\"\",129,1", "", "AT+CCFC=2,0,\"\",129,1", "", "AT+CCFC=3,0,\"\",129,1", "",
                "AT+CCFC=0,0,\"\",129,4", "", "AT+CCFC=0,0,\"\",129,16", "", "AT+CCFC=0,0,\"\",129,32", "");
            Until(() => myCard.Network.Service.HaveAllCallForwardingSetRoutinesReturned(), 30);
        }
    }
}
