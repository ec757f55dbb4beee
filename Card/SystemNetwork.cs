/*
 * Owns the network data objects (service, signal, attach, PLMN, PLMN selection and preferred
 * networks) and the agents that fill them, and exposes them to callers. The constructor only
 * creates data. Start creates the long-lived agents and subscribes to service, card-identity and
 * radio events, so the agent-backed methods depend on it having run. A card change resets the
 * preferred-network caches and, when a card is present, registers unsolicited-message alerts and
 * starts the agents; RegistrationParser then turns +CREG lines into registration state. Radio-off
 * and loss of service erase stale data, while operator and call-forwarding requests each build a
 * short-lived AgentService over the same ServiceData.
 */
using System;
using System.Collections;

namespace Gardetix.TeldaLor.Pcsw.Card
{
	public class SystemNetwork
	{
		private ServiceData myServiceData;
		private SignalData mySignalData;
		private AttachData myAttachData;
    private PreferredNetworkData myPreferredNetData;
    private PLMNData myPLMNData;
    private PLMNSelectionData myPLMNSelectionData;

		/// <summary>
		/// Assigned in Start, so these are null until then; Attach, Detach and the
		/// preferred-network methods check for that.
		/// </summary>
		private AgentAttach myAgentAttach;
		private AgentSetAttach myAgentSetAttach;
		private AgentService myAgentService;
		private AgentSignal myAgentSignal;
		private AgentPrefNetworks myAgentPrefNetworks;
    private AgentPLMN myAgentPLMN;
    private AgentPLMNSelectionMode myAgentPLMNSelectionMode;
		
		private CardCore myCard;

    public ServiceData Service { get { return myServiceData; } }
    public SignalData Signal { get { return mySignalData; } }
    public AttachData PacketAttach { get { return myAttachData; } }
    public PreferredNetworkData PreferredNetData { get { return myPreferredNetData; } }

    // Call Forwarding Interface

    public bool DivertCall
    {
      get
      {
        return myServiceData.DivertCall; 
      }
      set
      {
        myServiceData.DivertCall = value;
      }
    }

    // Operator Select Interface
    public ArrayList OperatorList { get { return myServiceData.OperatorList; } }
	
    public bool blnManualOperator { get { return myServiceData.blnManualOperator; } }

    public bool setOperatorFinished 
    { 
      get 
      { 
        return myServiceData.setOperatorFinished; 
      }
      set 
      { 
        myServiceData.setOperatorFinished = value; 
      }
    }

    public PLMNData PLMN { get { return myPLMNData; } }
    public PLMNSelectionData PLMNSelection { get { return myPLMNSelectionData; } }

		public SystemNetwork(CardCore card)
		{
		  myCard = card;
      myServiceData = new ServiceData();
      mySignalData = new SignalData();
      myAttachData = new AttachData();
      myPLMNData = new PLMNData();
      myPLMNSelectionData = new PLMNSelectionData();
      myPreferredNetData = new PreferredNetworkData();
      myServiceData.unsolCREGvalue = -1;  // Used for removal of unsolicited message processing while service is initializing
		}

		/// <summary>
		/// Does nothing before Start or while already attached.
		/// </summary>
		public void Attach()
		{
      if (myAgentSetAttach != null && !myAttachData.IsAttached)
      {
        Log.Card("SystemNetwork Attempt Attach");
        myAgentSetAttach.Attach();
      }
		}
		
		/// <summary>
		/// Mirror of Attach: acts only after Start and only while attached.
		/// </summary>
		public void Detach()
		{
      if (myAgentSetAttach != null && myAttachData.IsAttached)
      {
        Log.Card("SystemNetwork Attempt Detach");
        myAgentSetAttach.Detach();
      }
    }

    /// <summary>
    /// The local variable hides the field and is a fresh AgentService; it shares myServiceData, so
    /// the returned list is whatever OperatorList holds once the call returns.
    /// </summary>
    public ArrayList retrieveOperatorlist(bool reEnableReq, int ratPref, RadioData rData)
    {
      AgentService myAgentService = new AgentService(myServiceData);
      myAgentService.OperatorList(reEnableReq, ratPref, rData);
      return myServiceData.OperatorList;
    }

    /// <summary>
    /// Needs Start to have run, because myAgentPLMN is assigned there; the same holds for
    /// myAgentPLMNSelectionMode below.
    /// </summary>
    public void GetPLMNList()
    {
      myAgentPLMN.PLMNList();
    }

    public void SetPLMNSelectionMode(int mode, string networkCode, int rat)
    {
      myAgentPLMNSelectionMode.SetSelectionMode(mode, networkCode, rat);
    }

    /// <summary>
    /// Clears the return flags once, then issues one request per forwarding type in a fixed order.
    /// </summary>
    public void SetCallForward(string voiceAlwaysCommand, string voiceAlwaysNumber,
                               string voiceMobileBusyCommand, string voiceMobileBusyNumber,
                               string voiceNoReplyCommand, string voiceNoReplyNumber,
                               string voiceNotReachableCommand, string voiceNotReachableNumber,
                               string faxAlwaysCommand, string faxAlwaysNumber,
                               string dataSyncAlwaysCommand, string dataSyncAlwaysNumber,
                               string dataAsyncAlwaysCommand, string dataAsyncAlwaysNumber)
    {
      myServiceData.ClearCallForwardingRoutinesReturnFlags();

      SetCallForwardByType(voiceAlwaysCommand, voiceAlwaysNumber, SetCallForwardType.VoiceAlways);
      SetCallForwardByType(voiceMobileBusyCommand, voiceMobileBusyNumber, SetCallForwardType.VoiceMobileBusy);
      SetCallForwardByType(voiceNoReplyCommand, voiceNoReplyNumber, SetCallForwardType.VoiceNoReply);
      SetCallForwardByType(voiceNotReachableCommand, voiceNotReachableNumber, SetCallForwardType.VoiceNotReachable);
      SetCallForwardByType(faxAlwaysCommand, faxAlwaysNumber, SetCallForwardType.FaxAlways);
      SetCallForwardByType(dataSyncAlwaysCommand, dataSyncAlwaysNumber, SetCallForwardType.DataSyncAlways);
      SetCallForwardByType(dataAsyncAlwaysCommand, dataAsyncAlwaysNumber, SetCallForwardType.DataAsyncAlways);
    }

    /// <summary>
    /// Each request gets its own AgentService over the shared myServiceData.
    /// </summary>
    private void SetCallForwardByType(string command, string setCallForwardNumber, SetCallForwardType setCallForwardType)
    {
       AgentService myAgentService = new AgentService(myServiceData);
      myAgentService.SetCallForward(command, setCallForwardNumber, setCallForwardType);      
    }

    /// <summary>
    /// Follows the same pattern as SetCallForward for the four query types.
    /// </summary>
    public void GetCallForward(string alwaysCommand, string mobileBusyCommand, string noReplyCommand, string notReachableCommand)
    {
      myServiceData.ClearCallForwardingRoutinesReturnFlags();
      GetCallForwardByType(alwaysCommand, GetCallForwardType.Unconditional);
      GetCallForwardByType(mobileBusyCommand, GetCallForwardType.MobileBusy);
      GetCallForwardByType(noReplyCommand, GetCallForwardType.NoReply);
      GetCallForwardByType(notReachableCommand, GetCallForwardType.NotReachable);
    }

     public void GetCallForwardByType(string command, GetCallForwardType getCallForwardType)
     {
       AgentService myAgentService = new AgentService(myServiceData);
       myAgentService.GetCallForward(command, getCallForwardType);
     }
	
    /// <summary>
    /// Also uses a fresh AgentService, not the one created in Start.
    /// </summary>
    public void SetOperator(string OperatorNumber, bool reEnableReq, int ratPref, RadioData rData)
      {
      AgentService myAgentService = new AgentService(myServiceData);
      myAgentService.SetCurrentOperator(OperatorNumber, reEnableReq, ratPref, rData);
      }
    
    public bool ReEnableRequired 
      { 
      get 
      { 
        return myServiceData.reEnableRequired; 
      }
      set 
      { 
        myServiceData.reEnableRequired = value; 
      }
      }

    // Internal part of system and network
    internal void Start()
    {
      // The agents are created before the subscriptions below, because the card and service
      // handlers use myAgentService, myAgentSignal, myAgentPLMNSelectionMode and myAgentAttach.
      myAgentService = new AgentService(myServiceData);
      myAgentSignal = new AgentSignal(mySignalData);
      myAgentAttach = new AgentAttach(myAttachData);
      myAgentSetAttach = new AgentSetAttach(myAttachData);
      myAgentPLMN = new AgentPLMN(myPLMNData);
      myAgentPLMNSelectionMode = new AgentPLMNSelectionMode(myPLMNSelectionData, myCard);
      myAgentPrefNetworks = new AgentPrefNetworks(myPreferredNetData);
	  myServiceData.SubscribeInternal(new EventHandler(OnServiceChange));
      myCard.Startup.Identity.Subscribe(new EventHandler(OnCardChange));
      myCard.Hardware.Radio.Subscribe(new EventHandler(OnRadioChange));
    }

    internal AgentService AgentService { get { return myAgentService; } } // Used in CallControl
    internal AgentSignal AgentSignal { get { return myAgentSignal; } }
    internal AgentAttach AgentAttach { get { return myAgentAttach; } } // Used for PSTN
    internal AgentSetAttach AgentSetAttach { get { return myAgentSetAttach; } }
    internal AgentPrefNetworks AgentPrefNetworks { get { return myAgentPrefNetworks; } }

		/// <summary>
		/// Handles an unsolicited +CREG line and returns true on every path, including when parsing
		/// throws.
		/// </summary>
		private bool RegistrationParser(string response)
		{
			RegistrationType prevRegistration = myServiceData.Registration;
			// Removes spaces and the quotes around the location fields.
			char[] trim = {' ', '"'};

			try
			{
				response = response.Replace("+CREG:", "");
				// Example: +CREG: 5,"1A2B","3C4D" gives status 5 (Roaming), LocationAreaCode 1A2B
				// and CellId 3C4D.
				string[] tokens = response.Split(',');
				if (tokens.Length > 0 && tokens.Length <= 3)
				{
					// Also replaces the -1 set in the constructor; a non-numeric status throws and
					// is caught below.
					myServiceData.unsolCREGvalue = Int32.Parse(tokens[0].Trim(trim));
					switch (myServiceData.unsolCREGvalue)
					{
						case 1:
							myServiceData.Registration = RegistrationType.Home;
							break;
						case 2:
							myServiceData.Registration = RegistrationType.Searching;
							break;
						case 3:
							myServiceData.Registration = RegistrationType.Denied;
							break;
						case 4:
							myServiceData.Registration = RegistrationType.Unknown;
							break;
						case 5:
							myServiceData.Registration = RegistrationType.Roaming;
							break;
						// 0 and any unlisted status map to None.
						case 0:
						default:
              myServiceData.Registration = RegistrationType.None;
							break;
					}
				}
				
				// With more than one token, the second and third are read as location area and
				// cell id.
				if (tokens.Length > 1 && tokens.Length <= 3)
				{
					myServiceData.LocationAreaCode = tokens[1].Trim(trim);
					myServiceData.CellId = tokens[2].Trim(trim);
				}

        // Only notify if the registration status has changed
        if (myServiceData.Registration != prevRegistration)
        {
          Log.Card("Unsolicited network registration message - registration has changed \r\n" + 
            myServiceData.Registration.ToString() + " from " + prevRegistration.ToString());
          myServiceData.Notify(true);
        }
			}
			catch (SystemException)
			{
				// Any SystemException is swallowed: fields already set stay set and no
				// notification is sent.
				return true;
			}
			
			return true;
		}

		/// <summary>
		/// Registered as the +CGREG alert handler; it only logs and returns true, like the two
		/// handlers below.
		/// </summary>
		private bool GprsRegistrationParser(string response)
		{
      Log.Card("SystemNetwork GprsRegistrationParser ignoring +CGREG");
			return true;
		}
   
		private bool PacketInformationParser(string response)
		{
      Log.Card("SystemNetwork PacketInformationParser ignoring *MRINFO");
			return true;
		}

    private bool CarrierParser(string response)
    {
      Log.Card("SystemNetwork CarrierParser ignoring *MTZ");
      return true;
    }

		private void OnRadioChange(object sender, EventArgs e)
		{
		  // Erases only when the radio is off and W_DisableIsBlocking is false, and leaves the
		  // preferred-network data alone. PLMN and PLMN-selection data are erased but not
		  // notified.
		  if (!myCard.Hardware.Radio.W_DisableIsBlocking && !myCard.Hardware.Radio.IsOn)
		  {
        myServiceData.Erase();
			  mySignalData.Erase();
			  myAttachData.Erase();
        myPLMNData.Erase();
        myPLMNSelectionData.Erase();
        myServiceData.Notify(false);
        mySignalData.Notify(false);
        myAttachData.Notify(false);
      }
    }

    private void OnCardChange(object sender, EventArgs e)
    {
			// Runs on every identity change, including removal: the preferred-network state and
			// both caches are reset and notified before the card type is checked.
			CardType newCard = myCard.Startup.Identity.Type;
      myPreferredNetData.PreferredNetworkState = PrefNetState.Initial;
      myPreferredNetData.PreferredNetworkCache.Clear();
      myPreferredNetData.CopnCache.Clear();
      myPreferredNetData.Notify(true);
			
			if (newCard != CardType.None)
			{
				// Alerts and agent starts happen only when a card is present.
				myCard.Agency.AddAlert(new Alert("+CREG",  new Alert.AlertCallback(this.RegistrationParser)));
				myCard.Agency.AddAlert(new Alert("+CGREG", new Alert.AlertCallback(this.GprsRegistrationParser)));
				myCard.Agency.AddAlert(new Alert("*MRINFO",new Alert.AlertCallback(this.PacketInformationParser)));
        myCard.Agency.AddAlert(new Alert("*MTZ", new Alert.AlertCallback(this.CarrierParser)));
				myAgentService.Start(newCard, myCard.Startup.Identity.Model);
				myAgentSignal.Start(newCard);
        myAgentPLMNSelectionMode.Start(newCard);
        // Attach status is also re-registered from OnServiceChange whenever service is present.
        myAgentAttach.Register();
			}
		}

		/// <summary>
		/// Gaining service re-registers the attach agent; losing it erases attach and signal data,
		/// and notifies only the ones that were valid.
		/// </summary>
		private void OnServiceChange(object sender, EventArgs e)
		{
			if (myServiceData.HasService)
			{
        myAgentAttach.Register();
      }
      else
      {
			  if (myAttachData.IsValid)
			  {
          myAttachData.Erase();
          myAttachData.Notify(true);
			  }
			  if (mySignalData.IsValid)
			  {
          mySignalData.Erase();
          mySignalData.Notify(true);
        }
      }
    }

    /// <summary>
    /// This method and the two below do nothing before Start, because myAgentPrefNetworks is still
    /// null.
    /// </summary>
    public void PopulateCOPNCache()
    {
      if (myAgentPrefNetworks != null)
      {
        myAgentPrefNetworks.PopulateCOPNCache();
      }
    }

    public void PopulatePrefNetCache()
    {
      if (myAgentPrefNetworks != null)
      {
        myAgentPrefNetworks.PopulatePrefNetCache();
      }
    }

    public void UpdatePreferredList()
    {
      if (myAgentPrefNetworks != null)
      {
        myAgentPrefNetworks.UpdatePreferredList();
      }
    }
	}
}
