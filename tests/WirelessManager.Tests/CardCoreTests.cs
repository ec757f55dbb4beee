using System;
using System.Collections;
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
        public void PhonebookEntryWrittenThroughSystemPhonebookGoesToAFreeSlot()
        {
            DataPhonebook book = myCard.Phonebook.PhonebookData;
            Until(() => book.MirrorState == PhonebookDataState.Ready, 30);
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
            Assert.Contains("Telda Service", answer);
            Assert.Equal(2, book.SimPhonebookMirrorData[book.SimPhonebookMirrorData.Count - 1].SimIndex);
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
        public void PinBlockedByThreeWrongPinsIsUnblockedWithPuk()
        {
            for (int tries = 2; tries >= 0; tries--)
            {
                myCard.Hardware.FacilityLockScChangePin("0000", "1234");
                int left = tries;
                Until(() => myCard.Hardware.LockRetryData.Chv1 == left || myCard.Hardware.Lock.Lock == LockType.Puk, 15);
            }
            Until(() => myCard.Hardware.Lock.Lock == LockType.Puk, 15);

            myCard.Hardware.UnlockPuk("12345678", "1234");

            Until(() => myCard.Hardware.Lock.Lock == LockType.Ready, 20);
            Until(() => myCard.Hardware.LockRetryData.Chv1 == 3, 10);
        }

        [Fact]
        public void RadioTurnsOffAndOnAgain()
        {
            Until(() => myCard.Network.Service.HasService, 30);
            myCard.Hardware.DisableGsmRadio();
            Until(() => !myCard.Hardware.Radio.IsOn && !myCard.Network.Service.HasService && myCard.Hardware.Radio.FunctionLevel == 4, 20);

            myCard.Hardware.EnableGsmRadio(CardInterface.CFUN_AUTO_BAND);
            Until(() => myCard.Hardware.Radio.IsOn && myCard.Network.Service.HasService && myCard.Hardware.Radio.FunctionLevel == 1, 30);
        }

        [Fact]
        public void RadioAccessTechnologyFollowsTheChoice()
        {
            Until(() => myCard.Network.Service.HasService, 30);
            myCard.Hardware.EnableGsmRadio(CardInterface.CFUN_GPRS_2G_ONLY);
            Until(() => myCard.Network.Service.ServiceType == ServiceType.Edge, 30);

            myCard.Hardware.EnableGsmRadio(CardInterface.CFUN_UMTS_ONLY);
            Until(() => myCard.Network.Service.ServiceType == ServiceType.Hsdpa, 30);

            myCard.Hardware.EnableGsmRadio(CardInterface.CFUN_AUTO_BAND);
            Until(() => myCard.Hardware.Radio.FunctionLevel == 1 && myCard.Network.Service.HasService, 30);
        }

        [Fact]
        public void ConnectsThroughTheDriverCountsAndDisconnects()
        {
            Until(() => myCard.Network.Service.HasService && myCard.Network.PacketAttach.IsAttached, 30);
            ConnectionData status = myCard.Connection.Status;
            myCard.Connection.Connect("internet", "", "", "", "", 0, true);
            Until(() => status.State == ConnectionState.Connected, 30);
            Assert.False(string.IsNullOrEmpty(status.IPAdress));
            TrafficIsCounted();

            myCard.Connection.Disconnect();
            Until(() => status.State == ConnectionState.Disconnected, 30);
        }

        /// <summary>Waits until the connection time counted by the statistics goes on growing.</summary>
        private void TrafficIsCounted()
        {
            StatisticsData statistics = myCard.Connection.Statistics;
            Until(() => statistics.IsValid && statistics.Milliseconds > 0, 10);
            ulong first = statistics.Milliseconds;
            Until(() => statistics.Milliseconds > first, 10);
        }

        [Fact]
        public void ConnectsAndDisconnectsThroughDialUp()
        {
            Until(() => myCard.Network.Service.HasService && myCard.Network.PacketAttach.IsAttached, 30);
            ConnectionData status = myCard.Connection.Status;
            myCard.Connection.Connect("internet", "user", "secret", "", "", 0, false);
            Until(() => status.State == ConnectionState.Connected, 30);
            Assert.False(status.IsRasError);
            TrafficIsCounted();

            myCard.Connection.Disconnect();
            Until(() => status.State == ConnectionState.Disconnected, 30);
        }

        [Fact]
        public void OperatorScanThenManualAndAutomaticSelection()
        {
            Until(() => myCard.Network.Service.HasService, 30);
            myCard.Network.setOperatorFinished = false;
            myCard.Network.retrieveOperatorlist(false, CardInterface.CFUN_AUTO_BAND, myCard.Hardware.Radio);
            Until(() => myCard.Network.setOperatorFinished, 30);
            ArrayList names = (ArrayList)myCard.Network.OperatorList[0];
            Assert.Contains(names.ToArray(), n => n.ToString().Contains("Lor Net"));

            myCard.Network.setOperatorFinished = false;
            myCard.Network.SetOperator("AT+COPS=1,2,\"00102\",0", false, CardInterface.CFUN_AUTO_BAND, myCard.Hardware.Radio);
            Until(() => myCard.Network.setOperatorFinished && myCard.Network.Service.LongOperatorName == "Lor Net", 30);
            Assert.True(myCard.Network.blnManualOperator);

            myCard.Network.SetOperator("AT+COPS=0,0", false, CardInterface.CFUN_AUTO_BAND, myCard.Hardware.Radio);
            Until(() => myCard.Network.Service.LongOperatorName == "Telda Mobile", 30);
        }

        [Fact]
        public void PreferredNetworksAreReadChangedAndApplied()
        {
            PreferredNetworkData data = myCard.Network.PreferredNetData;
            myCard.Network.PopulateCOPNCache();
            Until(() => data.PreferredNetworkState == PrefNetState.DoneReadCOPN, 20);
            myCard.Network.PopulatePrefNetCache();
            Until(() => data.PreferredNetworkState == PrefNetState.DoneReadPrefNet, 20);
            Assert.Equal("Lor Net", data.PreferredNetworkCache[0].AlphaName);

            data.PreferredNetworkCache.RemoveAt(0);
            data.PreferredNetworkCache.Add(data.CopnCache.Find(n => n.Plmn == "00103"));
            myCard.Network.UpdatePreferredList();
            Until(() => data.PreferredNetworkState == PrefNetState.DoneWritePrefNet, 20);

            Assert.Single(data.PreferredNetworkCache);
            Assert.Equal("Fjord Tel", data.PreferredNetworkCache[0].AlphaName);
            Assert.Equal(1, data.PreferredNetworkCache[0].PrefIndex);
        }

        [Fact]
        public void PhoneLockSimPinLockAndPinChange()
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

            myCard.Hardware.FacilityLockScControl("1234", false);
            Until(() => !locks.IsActiveSC, 15);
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
        public void CallForwardingIsSetQueriedAndCancelled()
        {
            Until(() => myCard.Network.Service.HasService, 30);
            ServiceData service = myCard.Network.Service;
            SetForwarding(1);
            Assert.Equal(DivertCallResults.EnableSuccess, service.CallForwardResultVoiceAlways);
            myCard.Network.GetCallForward("AT+CCFC=0,2", "AT+CCFC=1,2", "AT+CCFC=2,2", "AT+CCFC=3,2");
            Until(() => service.HasUnconditionalCallForwardingRetrieveRoutineReturned && service.HasNotReachableCallForwardingRetrieveRoutineReturned, 30);
            Assert.Equal("4791112222", service.CallForwardNumberVoiceAlways);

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

        [Fact]
        public void InformationShowsSubscriberAndCardIdentity()
        {
            Until(() => !string.IsNullOrEmpty(myCard.Subscriber.Network.ICCID) && !string.IsNullOrEmpty(myCard.Subscriber.Network.VoicemailNumber)
                && !string.IsNullOrEmpty(myCard.Hardware.Information.SerialNumber), 30);
            Assert.Equal("001010123456789", myCard.Subscriber.Sim.Imsi);
            Assert.Equal("+4740000100", myCard.Subscriber.Network.SmsServiceCenter);
            Assert.Equal("+4740001234", myCard.Subscriber.Network.VoicemailNumber);
            Assert.Equal("8900101123456789012", myCard.Subscriber.Network.ICCID);
            Assert.Equal("MD300", myCard.Hardware.Information.Model);
            Assert.Equal("R2A07", myCard.Hardware.Information.Version);
            Assert.Equal("004401823456781", myCard.Hardware.Information.SerialNumber);
        }

        [Fact]
        public void TerminalCommandGetsTheCardsAnswer()
        {
            string answer = null;
            myCard.SendATCmd("AT+CGMR", 10000, (s, e) => answer = e.Text);
            Until(() => answer != null, 15);
            Assert.StartsWith("R2A07", answer);
            Assert.Contains("OK", answer);
        }

        [Fact]
        public void GpsTurnsOnTracksAndTurnsOff()
        {
            Until(() => myCard.Hardware.Radio.IsOn, 30);
            Assert.True(myCard.GPS.EnableGPS(GPSMode.Standalone, 1, false));
            Until(() => myCard.GPS.GPSReceiverStatus.Status == GPSStatus.LockedAndTracking, 20);
            Assert.Equal(GPSMode.Standalone, myCard.GPS.GPSControl.Mode);
            Assert.True(myCard.GPS.OpenGPSPort());
            Assert.StartsWith("$GP", myCard.GPS.ReadNMEASentence());
            myCard.GPS.CloseGPSPort();

            myCard.GPS.DisableGPS();
            Until(() => myCard.GPS.GPSReceiverStatus.Status == GPSStatus.Off, 20);
        }

        [Fact]
        public void SimToolkitTextIsShownAndAnswered()
        {
            bool shown = false;
            myCard.STK.STKDisplay.Subscribe((s, e) => shown = true);
            myCard.SendATCmd("AT*XSTKDISP=\"Top up now\"", 10000, null);
            Until(() => shown, 10);
            Assert.Equal("Top up now", myCard.STK.STKDisplay.DisplayText);
            myCard.STK.SendSTKDisplayResponse(true);
        }

        [Fact]
        public void IncomingCallRaisesTheCallEvent()
        {
            Until(() => myCard.Network.Service.HasService, 30);
            bool called = false;
            myCard.Phonebook.IncomingCallEvent.Subscribe((s, e) => called = true);
            myCard.SendATCmd("AT*XRING=\"+4798765432\"", 10000, null);
            Until(() => called, 10);
            Assert.Equal("+CRING: VOICE", myCard.Phonebook.CringResponse);
            Assert.Equal("+CLIP: \"+4798765432\",145", myCard.Phonebook.ClipResponse);
        }

        [Fact]
        public void StatusReportOfASentMessageArrives()
        {
            Until(() => myCard.Network.Service.HasService, 30);
            TextMessage message = new TextMessage("+4791234567", "Report back");
            message.StatusReport = true;
            Assert.True(myCard.Messages.Send(message, MessageValidityPeriod.OneDay, null));

            Until(() =>
            {
                for (int i = 0; i < myCard.Messages.List.Count; i++)
                {
                    TextMessage m = myCard.Messages.List.GetMessage(i);
                    if (m.StatusReport && m.Address == "+4791234567")
                    {
                        return true;
                    }
                }
                return false;
            }, 30);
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
