/*
 * Owns the phone module's hardware data objects (SIM lock, unlock, retry count, radio, hardware
 * info, facility lock, PAP/CHAP) and the agents that fill them. Most public calls forward to an
 * agent and do nothing while that agent is null. The constructor creates only the data objects,
 * and Start must run afterwards to subscribe to card events and create the agents. An identity
 * change resets the data and restarts the agents, losing communication invalidates the data, and
 * E2CFUN responses update the radio state. The last CFUN level sent is saved to and restored from
 * the registry.
 */
using System;
using Microsoft.Win32;

namespace Gardetix.TeldaLor.Pcsw.Card
{
//-----------------------------------------------------------------------
/**
* Hardware related data and control of the phone module
*/
 public class SystemHardware
 {
  public FacilityLockData FacilityLockData{get{return myFacilityLockData;}}
  internal AgentFacilityLock AgentFacilityLock{get{return myAgentFacilityLock;}set{myAgentFacilityLock = value;}}
  public PapChapData PapChapData {get {return myPapChapData;}}
  public RadioData GetRadioData() { return myRadioData; }
  internal AgentPapChap AgentPapChap {get {return myAgentPapChap;}}
  public LockData Lock{ get { return myLockData; } }
  public UnlockData UnlockState{ get { return myUnlockData; } }
  public LockRetryData LockRetryData{ get { return myLockRetryData; } }
 public RadioData Radio { get{ return myRadioData; } }
 public HardwareData Information { get{ return myHardwareData; } }
 /// <summary>
 /// Only the data objects exist after construction; every agent stays null until Start.
 /// </summary>
 internal SystemHardware( ICardCore card )
 {
   myCard = card;
   myLockData = new LockData();
   myUnlockData = new UnlockData();
   myLockRetryData = new LockRetryData();
   myRadioData = new RadioData();
   myHardwareData = new HardwareData();
   myFacilityLockData = new FacilityLockData();
   myPapChapData = new PapChapData();
 }

 
   /// <summary>
   /// A missing key or value leaves LastCfunSent unchanged. A value that is not a boxed int throws
   /// InvalidCastException on the cast, which is a SystemException, so LastCfunSent falls back to
   /// 4.
   /// </summary>
   public void GetRegistryLastCfun()
   {
     try
     {
         RegistryKey regkey = Registry.LocalMachine.OpenSubKey( "SOFTWARE\\ExampleVendor\\Wireless Manager 5");
         if( Object.ReferenceEquals(regkey, null) == false )
         {
             Object cfun = regkey.GetValue("LastCfunSent");
             if( Object.ReferenceEquals(cfun, null) == false )
             {
                 myCard.LastCfunSent  = (int)cfun;
                 Log.Card( "Reading Registry LastCfunSent = " + cfun.ToString() );
             }
         }
     }
     catch( System.SystemException )
     {
         myCard.LastCfunSent = 4; // Fulfunction if someting goes wrong
     }
  }
  
  
  /// <summary>
  /// The value is written as a DWord so the int cast in GetRegistryLastCfun can read it back. Any
  /// SystemException while writing is caught and ignored, so nothing is saved and nothing is
  /// logged.
  /// </summary>
  public void SetRegistryLastCfun()
  {
     try
     {
         RegistryKey regkey = Registry.LocalMachine.CreateSubKey( "SOFTWARE\\ExampleVendor\\Wireless Manager 5"); // Will open existing key as well.
         regkey.SetValue( "LastCfunSent", myCard.LastCfunSent, RegistryValueKind.DWord );
         Log.Card( "Writing Registry LastCfunSent = " + myCard.LastCfunSent.ToString() );
     }
     catch( System.SystemException )
     {
     }
  }

 /// <summary>
 /// No null check here, so this must run after Start has created myAgentSetRadio.
 /// </summary>
 public void RestoreCfunState()
 {
   myAgentSetRadio.EnableRadio( myCard.LastCfunSent );
 }
 
  /**
  * Get PAP & CHAP settings from module.
  */
    public void GetPapChapData()
    {
        if (AgentPapChap != null)
        {
            AgentPapChap.GetPapChapData();
        }
    }

 public void SetPapChapData( PapChapEntry entry )
 {
   if( AgentPapChap != null )
   {
     AgentPapChap.SetPapChapData( entry );
   }
 }

 public void FacilityLockScChangePin( string pinOld, string pinNew )
  {
  if( myAgentFacilityLock != null )
   { 
   myAgentFacilityLock.ChangeScPin( pinOld, pinNew );
   }
 }
  /**
  * @param setTrue true=Lock active, false=Lock inactive
  */
 public void FacilityLockScControl( string pin1, bool setTrue )
 {
   Log.Card( "FacilityLockScControl " + setTrue.ToString() );
   if( myAgentFacilityLock != null )
   {
    if( setTrue )
    { 
     myAgentFacilityLock.SetSimPinLockActive( pin1 );
    }
    else
    {
     myAgentFacilityLock.SetSimPinLockInactive( pin1 );
    }
  }
 }

 public void FacilityLockPsChangeCode( string codeOld, string codeNew, bool isAuto )
  {
  if( myAgentFacilityLock != null )
   { 
   myAgentFacilityLock.ChangePhoneLockCode( codeOld, codeNew, isAuto );
   }
 }
  /**
  * @param setTrue true=Lock active, false=Lock inactive
  */
 public void FacilityLockPsControl( string code, bool setTrue, bool isAuto )
 {
   Log.Card( "FacilityLockPsControl " + setTrue.ToString() );
   if( myAgentFacilityLock != null )
   {
    if( setTrue )
    { 
     myAgentFacilityLock.SetPhoneLockActive( code, isAuto );
    }
    else
    {
     myAgentFacilityLock.SetPhoneLockInactive( code, false );
    }
  }
 }


 public void ResetModule()
 {
  Log.Card( "Reset Hardware" );
  if( myAgentHardware != null )
  {
    myAgentHardware.ResetDevice();
  }
 }

//----

 public void SetFunctionFull()
 {
  Log.Card( "SystemHardware SetFunctionFull" );
  if( myAgentSetRadio != null )
  {
    myAgentSetRadio.SetFunctionFull();
  }
 }

 public void SetFuncMinimal()
 {
  Log.Card( "SystemHardware SetFuncMinimal" );
  if( myAgentSetRadio != null )
  {
    myAgentSetRadio.SetFuncMinimal();
  }
 }

 /// <summary>
 /// ratType reaches EnableRadio unchanged, the same call RestoreCfunState makes with LastCfunSent.
 /// </summary>
 public void EnableGsmRadio( int ratType)
 {
  Log.Card( "SystemHardware EnableGsmRadio" );
  if( myAgentSetRadio != null )
  {
    myAgentSetRadio.EnableRadio( ratType );
  }
 }

 public void DisableGsmRadio()
 {
  Log.Card( "SystemHardware DisableGsmRadio" );
  if( myAgentSetRadio != null )
  {
    myAgentSetRadio.DisableRadio();
  }
 }

 public void ShutDownGsmRadio()
 {
  Log.Card( "SystemHardware ShutDownGsmRadio" );
  if( myAgentSetRadio != null )
  {
    myAgentSetRadio.ShutDownRadio();
  }
 }

 public void UnlockPuk( string puk, string pin )
 {
  if( myAgentLock != null )
  {
    myAgentLock.UnlockPuk( puk, pin );
  }
 }

 public bool Unlock( string pin )
 {
  // Returns false without sending anything when there is no agent or the lock state is Ready or
  // NoSim. A true result only means the PIN was handed to the agent, not that the SIM is unlocked.
  if( myAgentLock == null || myLockData.Lock == LockType.Ready || myLockData.Lock == LockType.NoSim )
  {
    Log.Card( "SystemHardware.Unlock: SIM not locked: " + myLockData.Lock );
    return false;
  }
  Log.Card( "SystemHardware Unlock" );
  myAgentLock.Unlock( pin );
  return true;
 }

 internal void Start()
 {
  myCard.Network.Service.Subscribe( new EventHandler(OnService) );
  myCard.Startup.Communicating.Subscribe( new EventHandler( OnCommunicating ) );
  myCard.Startup.Identity.Subscribe( new EventHandler(OnCardChange));
  
  // The lock agent is created before the facility lock agent, which receives it as a constructor
  // argument.
  myAgentLock = new AgentLock( myLockData, myUnlockData, myLockRetryData );
  myAgentRadio = new AgentRadio( myRadioData, myCard );
  myAgentSetRadio = new AgentSetRadio( myRadioData, myCard , myHardwareData);
  myAgentSetRadioE2Cfun = new AgentSetRadioE2Cfun();
  myAgentHardware = new AgentHardware( myHardwareData );
  myAgentFacilityLock = new AgentFacilityLock( myFacilityLockData, myAgentLock );
  myAgentPapChap = new AgentPapChap( myPapChapData );
 }

 
 private void OnCardChange( object sender, EventArgs e )
 {
   // Lock, radio and hardware data are erased on every identity change, whether a card arrived or
   // left.
   myLockData.Erase();
   myRadioData.Erase();
   myHardwareData.Erase();
   
  // With no card, each data object is told false and facility lock data is cleared. Otherwise the
  // agents are started again to read the new card.
  if( myCard.Startup.Identity.Type == CardType.None )
  {
    myLockData.Notify( false );
    myUnlockData.Notify( false );
    myRadioData.Notify( false );
    myHardwareData.Notify( false );
    myFacilityLockData.Erase();
  }
  else
  {
    myAgentLock.Start();
    myAgentRadio.Register();
    myAgentHardware.Register();
    myAgentFacilityLock.GetInitialScPsStates();
  }
  IdentifyFeatures();
 }


 private void IdentifyFeatures()
 {
  //------ Friendly Name
  myHardwareData.FriendlyName = myCard.Startup.Identity.FriendlyName;
 }

 
 // If deactivated, all values except service valid are invalid.
 private void OnCommunicating( object sender, EventArgs e )
 {
  // Only the change to not communicating acts here; regaining communication changes nothing in
  // this handler.
  if( myCard.Startup.Communicating.IsCommunicating == false )
  {
    myRadioData.IsValid = false;
    myLockData.IsValid = false;
    myUnlockData.IsValid = false;
    myHardwareData.IsValid = false;
  }
 }
 
 /**
 * Notify subscribers on IsOn after a connection is made.
 */
 private void OnService( object sender, EventArgs e )
 {
  // Only turns IsOn from false to true when service appears; this handler never sets it back to
  // false.
  if( myRadioData.IsOn == false && myCard.Network.Service.HasService )
  {
    myRadioData.IsOn = true;
    myRadioData.Notify( true );
  }
 }

 /**
 * Reads and  parses the Cfun response.
 * @return True on success.
 */
 public bool OnE2CfunReceived(string response)
 {
 //
 // This function also regard state machine in E2Cfun.cs when module is disabled (43=1, 43=0) 
 // when module is set to offline (Cfun=4) from the sync engine. 
 //
  if (myCard.IsSuspending)
  {
      Log.Card("*E2CFUN parser. Ignore E2CFUN when going to sleep or hibernate");
      // Returning true makes a suspend-time response count as handled, with no state changed.
      return true;
  }

  // The response is split on commas: field 1 is the function level and field 2 is W_Disable. Fewer
  // than three fields throws IndexOutOfRangeException, and a non-numeric field throws
  // FormatException from Int32.Parse; neither is caught here.
  int wDisable;    // Internal module 43 state
  bool on;
  int E2Cfun;

  // Response as string.
  string strResponse = response;

  // Split string at , 
  string[] result = strResponse.Split( ',');


  // K800/Z800  A2 module will majority of the time give us the wrong wDisable state on the first E2Cfun.
  // A3 modules will always give us the correct wDisable value on the first E2Cfun.
  //
  wDisable = Int32.Parse(result[2]);

  // Assign to this structure, this returns the last received E2Cfun event value.
  myRadioData.LastCfunRecv = Int32.Parse( result[1] );
  myRadioData.E2CfunPending = myRadioData.LastCfunRecv;
 
  // A LastCfunSent of 0 counts as unknown, so while the radio is on it takes the current
  // FunctionLevel before the re-enable check below.
  if (myCard.LastCfunSent == 0)
  {
   if (myCard.Hardware.Radio.IsOn)
   {
    myCard.LastCfunSent = myCard.Hardware.Radio.FunctionLevel;
   }
  }

  E2Cfun = myRadioData.LastCfunRecv;

  // W_Disable has been set to enable(0) from an disabled(1) state
  if (wDisable == 0 && myRadioData.LastWDisableRecv == 1)
  {
    // Re-enables only when W_Disable moves from 1 to 0 and the last level sent was neither 0 nor
    // 4. For example, previous 1, now 0, LastCfunSent 1 gives EnableRadio(1); with LastCfunSent 4
    // nothing is sent.
    if (myCard.LastCfunSent != 4 && myCard.LastCfunSent != 0)
    {
     // Complete the internal module 43 state machine regarding enable
     myAgentSetRadio.EnableRadio(myCard.LastCfunSent);
    }
  }

  // The previous W_Disable is replaced only after the comparison above, so the next response is
  // compared with this one.
  myRadioData.LastWDisableRecv = wDisable;
  Log.Card("Parsing E2CFUN. W_Disable = " + myRadioData.LastWDisableRecv );

  on = true;
  // Levels 0 and 4 mean off; every other level means on.
  if( E2Cfun == 0 || E2Cfun == 4 )
  {
    on = false;
  }
   
  myRadioData.FunctionLevel = E2Cfun;
  // && binds tighter than ||, so this notifies when the data is not yet valid, when on/off
  // changed, or when the agency is exactly RadioOff while the module reports on. For example,
  // IsValid true and IsOn true with on true under RadioOff still notifies.
  if( myRadioData.IsValid == false || on != myRadioData.IsOn || Agent.TheAgency.AccessLevel == AgentAccess.RadioOff && on != false )
  {
    Log.Card( "E2CFUN Notify new state (" + on + ")" );
    myRadioData.IsOn = on;
    myRadioData.Notify( true );
  }
     
  // Once parsing succeeds the result is always true; parse failures leave as exceptions instead.
  return true;
 }

 private LockData myLockData;
 private UnlockData myUnlockData;
 private LockRetryData myLockRetryData;
 private RadioData myRadioData;
 private HardwareData myHardwareData;
 private FacilityLockData myFacilityLockData;
 private PapChapData myPapChapData;

 //------
 
 private AgentHardware myAgentHardware;
 private AgentLock myAgentLock;
 private AgentRadio myAgentRadio;
 private AgentSetRadio myAgentSetRadio;
 private AgentSetRadioE2Cfun myAgentSetRadioE2Cfun;
 private AgentFacilityLock myAgentFacilityLock;
 private AgentPapChap myAgentPapChap;

 internal AgentLock AgentLock{ get { return myAgentLock; } }
 internal AgentRadio AgentRadio{ get { return myAgentRadio; } }
 internal AgentSetRadio AgentSetRadio{ get { return myAgentSetRadio; } }
 internal AgentSetRadioE2Cfun AgentSetRadioE2Cfun{ get { return myAgentSetRadioE2Cfun; } }
 internal AgentHardware AgentHardware{ get { return myAgentHardware; } }

 /// <summary>
 /// The card core supplies the event sources, identity, network service and the LastCfunSent value
 /// shared with the registry methods.
 /// </summary>
 private ICardCore myCard;
}
}
