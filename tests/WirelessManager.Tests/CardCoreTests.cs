using System;
using System.Threading;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Device;
using Xunit;

namespace WirelessManager.Tests
{
    /// <summary>
    /// One CardCore, built as Hawaii builds it with the stand-ins for the card, dial-up and GPS,
    /// started in UCS2 mode (the program's default). It is given a wrong PIN first, then the
    /// SIM's PIN; what the card showed after each is kept for the tests. (One CardCore per
    /// process: the agents register with the Agency of the last one made.)
    /// </summary>
    public class StartedCard : IDisposable
    {
        public readonly CardCore Card;
        public readonly int RetriesAtStart;
        public readonly int RetriesAfterWrongPin;
        public readonly LockType LockAfterWrongPin;

        public StartedCard()
        {
            Card = new CardCore(new DeviceGcxx(), new Ras(), new GpsDevice());
            Card.SetUcs2State(true);
            Card.SetConnectionType(true);
            Card.Start();
            CardCoreTests.Until(() => Card.Hardware.LockRetryData.Chv1 > 0 && Card.Hardware.Lock.Lock == LockType.Sim, 30);
            RetriesAtStart = Card.Hardware.LockRetryData.Chv1;

            Card.Hardware.Unlock("4321");
            CardCoreTests.Until(() => Card.Hardware.LockRetryData.Chv1 < RetriesAtStart, 20);
            RetriesAfterWrongPin = Card.Hardware.LockRetryData.Chv1;
            LockAfterWrongPin = Card.Hardware.Lock.Lock;

            Card.Hardware.Unlock("1234");
            CardCoreTests.Until(() => Card.Hardware.Lock.Lock == LockType.Ready, 20);
        }

        public void Dispose()
        {
            Card.Stop();
        }
    }

    /// <summary>
    /// The card's jobs through CardCore against the stand-ins.
    /// </summary>
    public class CardCoreTests : IClassFixture<StartedCard>
    {
        private readonly StartedCard myStarted;
        private readonly CardCore myCard;

        public CardCoreTests(StartedCard started)
        {
            myStarted = started;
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
        public void CardIsFoundAndInitialisedAsEricssonF3507g()
        {
            Assert.True(myCard.Startup.CardFound.IsFound);
            Assert.True(myCard.Startup.Communicating.IsCommunicating);
            Assert.Equal(CardType.Ericsson, myCard.Startup.Identity.Type);
            Assert.Equal(CardModel.F3507g, myCard.Startup.Identity.Model);
        }

        [Fact]
        public void RegistersWithOperatorServiceTypeAndSignal()
        {
            Until(() => myCard.Network.Service.ServiceType != ServiceType.None && myCard.Network.Signal.Csq != 99 && myCard.Network.Signal.IsValid, 30);

            Assert.Equal("Telda Mobile", myCard.Network.Service.LongOperatorName);
            Assert.Equal(ServiceType.Hsdpa, myCard.Network.Service.ServiceType);
            Assert.Equal(-113 + 2 * 21, myCard.Network.Signal.Dbm);
        }

        [Fact]
        public void PhonebookEntryWrittenThroughSystemPhonebookReadsBack()
        {
            Until(() => myCard.Phonebook.PhonebookData.TotalEntryCount > 0, 30);
            DataPhonebook book = myCard.Phonebook.PhonebookData;
            book.EraseChangeData();
            book.MirrorChangeType = PhonebookMirrorChangeType.AddEntries;
            book.AddChangeEntry(new PhonebookEntry("Kari Nordmann", string.Empty, "+4791234567", 0));
            book.ProcessSimCardPhonebookChange();

            string answer = null;
            Until(() =>
            {
                myCard.SendATCmd("AT+CPBR=1,100", 10000, (s, e) => answer = e.Text);
                Thread.Sleep(500);
                return answer != null && answer.Contains("Kari Nordmann");
            }, 20);
            Assert.Contains("\"+4791234567\"", answer);
        }

        [Fact]
        public void SmsSentToOwnNumberArrivesAndIsRead()
        {
            Until(() => myCard.Network.Service.HasService, 30);
            int before = myCard.Messages.List.Count;
            bool sent = myCard.Messages.Send(new TextMessage("+4740001234", "Round trip"), MessageValidityPeriod.OneDay, null);

            Assert.True(sent);
            TextMessage received = null;
            Until(() =>
            {
                for (int i = 0; i < myCard.Messages.List.Count; i++)
                {
                    TextMessage m = myCard.Messages.List.GetMessage(i);
                    if (m.Text == "Round trip" && m.Address == "+4740001234")
                    {
                        received = m;
                    }
                }
                return received != null;
            }, 30);
            Assert.True(myCard.Messages.List.Count > before);
        }

        [Fact]
        public void WrongPinLowersRetryCountAndRightPinUnlocks()
        {
            StartedCard started = myStarted;
            Assert.Equal(3, started.RetriesAtStart);
            Assert.Equal(2, started.RetriesAfterWrongPin);
            Assert.Equal(LockType.Sim, started.LockAfterWrongPin);
            Assert.Equal(LockType.Ready, myCard.Hardware.Lock.Lock);
            Assert.Equal(3, myCard.Hardware.LockRetryData.Chv1);
        }
    }
}
