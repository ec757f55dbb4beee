/*
 * Presents the data card's state to the main window and turns user actions into card calls. It
 * listens to card, connection-profile and system power events and caches what it derives from
 * them: signal bars and image index, traffic counters, PIN entry sizes and retry counts. These are
 * exposed as properties for the view. Most card event handlers recompute the signal image, rerun
 * the GSM state machine and then call NotifySubscribers, which raises the single MainEventHandler
 * delegate so the view can redraw. Start must be called after construction to subscribe and to
 * sync with the card's current insertion state, and Stop removes those subscriptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;
using Microsoft.Win32;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
   public class MainRoot
   {
      #region " Private data "

      /// <summary>
      /// Source of settings, presenters and the profile manager; myCard is the card core taken from
      /// it once, in the constructor.
      /// </summary>
      private PresenterCore myCore;
      private ICardCore myCard;

      /// <summary>
      /// Set when the radio is disabled from the UI or blocked by W_Disable, and cleared when it is
      /// enabled again or a card is inserted. While true, OnCardRadioEvent will not auto-enable the
      /// radio.
      /// </summary>
      private bool myTurnedRadioOff = false;

      private bool myMainViewHidden;
      /// <summary>
      /// Read by GsmOperatorName to choose the short, truncated layout, and copied to the main
      /// presenter's ForceMainView when a card is inserted.
      /// </summary>
      private bool myIsMiniView;

      /// <summary>
      /// Recomputed by SetGsmBars, which SetGsmSignalImageIndex calls before it reads GsmBars.
      /// </summary>
      private SignalStrength myGsmBars;

      private GsmStateMachine myGsmStateMachine;

      /// <summary>
      /// Overwritten by each statistics event and set to zero when the user disconnects through
      /// ConnectDisconnect.
      /// </summary>
      private ulong myTotalSeconds = 0;
      private ulong myTxBytes = 0;
      private ulong myTxRate = 0;
      private ulong myRxBytes = 0;
      private ulong myRxRate = 0;

      /// <summary>
      /// Set by OnCardLockEvent: 8 and 108 for a FixedDial lock, otherwise 4 and 54.
      /// </summary>
      private int myPinMinLength;
      /// <summary>
      /// Set true right after a connect request in ConnectDisconnect. Set false on user disconnect,
      /// on close, when disabling the radio and on system suspend.
      /// </summary>
      private bool myConnectionTerminated = false;
      private int myPinBoxWidth;
      /// <summary>
      /// Filled from the card's lock retry data in OnEpinEvent; the public setters let other code
      /// overwrite them.
      /// </summary>
      private int mySimPin1Retries = 0;
      private int mySimPin2Retries = 0;
      private int mySimPuk1Retries = 0;
      private int mySimPuk2Retries = 0;
      private int mySimNetworkRetries = 0;

      /// <summary>
      /// Holds NoService or an offset into the signal bitmaps computed by SetGsmSignalImageIndex.
      /// </summary>
      private SignalStrengthImageIdentifier myGsmSignalImageIndex;
      #endregion

      /// <summary>
      /// Private event wrapper around myMainEventDelegate. Its synchronized accessors lock the
      /// instance, so concurrent add and remove calls do not lose handlers.
      /// </summary>
      private event System.EventHandler myMainEventHandler 
      {
	      [MethodImpl(MethodImplOptions.Synchronized)]
	      add 
            { 
                // Add the new event handler to the handler list: 
                myMainEventDelegate += value; 
            } 

	      [MethodImpl(MethodImplOptions.Synchronized)] 
	      remove 
            { 
                myMainEventDelegate -= value; 
            } 
      }
      #region " Public data "
      internal bool ConnectionTerminatedFlag
      {
         get
         {
            return this.myConnectionTerminated;
         }
         set
         {
            this.myConnectionTerminated = value;
         }
      }
      public int PinMinLength
      {
         get
         {
            return this.myPinMinLength;
         }
      }

      public int PinBoxWidth
      {
         get
         {
            return this.myPinBoxWidth;
         }
      }
      public int SimPin1Retries
      {
         get
         {
            return this.mySimPin1Retries;
         }
         set
         {
            this.mySimPin1Retries = value;
         }
      }
      public int SimPin2Retries
      {
         get
         {
            return this.mySimPin2Retries;
         }
         set
         {
            this.mySimPin2Retries = value;
         }
      }
      public int SimPuk1Retries
      {
         get
         {
            return this.mySimPuk1Retries;
         }
         set
         {
            this.mySimPuk1Retries = value;
         }
      }
      public int SimPuk2Retries
      {
         get
         {
            return this.mySimPuk2Retries;
         }
         set
         {
            this.mySimPuk2Retries = value;
         }
      }
      public int SimNetworkRetries
      {
         get
         {
            return this.mySimNetworkRetries;
         }
         set
         {
            this.mySimNetworkRetries = value;
         }
      }
      /// <summary>
      /// The one delegate raised by NotifySubscribers. The MainEventHandler setter replaces it
      /// outright, dropping any handlers added through the event accessors.
      /// </summary>
      private System.EventHandler myMainEventDelegate;
      internal System.EventHandler MainEventHandler
      {
         get
         {
            return myMainEventDelegate;
         }
         set
         {
            myMainEventDelegate = value;
         }
      }
      public UserSettings Settings
      {
         get
         {
            return myCore.UserSettings;
         }
      }
      /// <summary>
      /// Set true on every NotifySubscribers call; only callers clear it through Refreshed.
      /// </summary>
      private bool myRefreshed;
      internal bool Refreshed
      {
         get
         {
            return myRefreshed;
         }
         set
         {
            myRefreshed = value;
         }
      }

      /// <summary>
      /// Set just before each state machine run, so callers can tell whether any card or profile
      /// event has been processed yet.
      /// </summary>
      private bool myStateMachineRan;
      internal bool HasStateMachineRun
      {
         get
         {
            return myStateMachineRan;
         }
         set
         {
            myStateMachineRan = value;
         }
      }

      internal GsmStateMachine GsmStateMachine
      {
         get { return myGsmStateMachine; }
      }

      public bool PlayNotifySound
      {
         get
         {
            return myCore.CardCore.Messages.PlayNotifySound;
         }
         set
         {
            myCore.CardCore.Messages.PlayNotifySound = value;
         }
      }
      public bool NewVoicemail
      {
         get
         {
            return myCore.CardCore.Messages.HasVoiceMessages;
         }
      }

      public bool NewMessage
      {
         get
         {
            return myCore.MessageCenter.HasUnopenedMessage;
         }
      }
      public SignalStrengthImageIdentifier SignalImageIndex
      {
         get
         {
            return myGsmSignalImageIndex;
         }
      }

      /// <summary>
      /// Reads and writes the state machine's own state. OnCardRadioEvent forces RadioOff through
      /// the internal setter when W_Disable blocks the radio.
      /// </summary>
      public RadioState GsmRadioState
      {
         get
         {
            return myGsmStateMachine.State;
         }
         internal set
         {
            myGsmStateMachine.State = value;
         }
      }

      /// <summary>
      /// Derived from the radio state on every read; nothing is cached.
      /// </summary>
      public ConnectButtonState GsmConnectButtonState
      {
         get
         {
            return RadioStateToConnectButtonState(GsmRadioState);
         }
      }

      public bool TurnedRadioOff
      {
         get { return myTurnedRadioOff; }
      }

      public LockType SimLock
      {
         get 
         {
            return this.myCard.Hardware.Lock.Lock;
         }
      }

      /// <summary>
      /// Both the state machine and the card lock flag must agree, so a lock flag the card still
      /// reports outside the SimLocked state reads as false here. The PUK and unlocking checks
      /// below follow the same rule.
      /// </summary>
      public bool IsSimPinLocked
      {
         get 
         { 
            return this.myGsmStateMachine.State == RadioState.SimLocked && this.myCard.Hardware.Lock.IsSimPinLocked;
         }
      }

      public bool IsSimPukLocked
      {
         get
         {
            return this.myGsmStateMachine.State == RadioState.SimLocked && this.myCard.Hardware.Lock.IsSimPukLocked;
         }
      }


      public bool IsSimUnlocking
      {
         get
         {
            return this.myGsmStateMachine.State == RadioState.SimLocked && this.myCard.Hardware.UnlockState.IsSimUnlocking;
         }
      }

      public bool CardCommunicating
      {
         get
         {
            return myCard.Startup.Communicating.IsCommunicating;
         }
      }

      public ulong TotalSeconds 
      { 
         get 
         { 
            return myTotalSeconds; 
         }
         set
         {
            myTotalSeconds = value;
         }
      }

      /// <summary>
      /// Splits the counter into hours, minutes and seconds. For example 3725 seconds gives 1, 62 %
      /// 60 = 2 and 5, shown as "01:02:05s". Hours are not wrapped, so 100 hours or more prints
      /// three digits.
      /// </summary>
      public string ConnectionDuration
      {
         get
         {
            ulong totalSeconds = myCore.MainRoot.TotalSeconds;
            int hours = (int)(totalSeconds / 3600);
            int minutes = (int)(totalSeconds / 60) % 60;
            int seconds = (int)totalSeconds % 60;
            string duration = string.Format("{0}:{1}:{2}s", hours.ToString("00"),minutes.ToString("00"),seconds.ToString("00"));
            return duration;
         }
      }

      public ulong RxBytes 
      { 
         get 
         { 
            return myRxBytes; 
         }
         set
         {
            myRxBytes = value;
         }
      }

      public string RxFormattedBytes
      {
         get
         {
            return PresenterUtilities.FormatByteValue(myRxBytes);
         }
      }

      public ulong RxRate
      {
         get
         {
            return myRxRate;
         }
      }

      /// <summary>
      /// Converts the card's rate to kbps before formatting; TxFormattedRate does the same for the
      /// send side.
      /// </summary>
      public string RxFormattedRate
      {
         get
         {
            return PresenterUtilities.FormatKbpsValue(PresenterUtilities.ConvertBpsToKbps(myRxRate));
         }
      }
      public ulong TxRate
      {
         get
         {
            return myTxRate;
         }
      }

      public string TxFormattedRate
      {
         get
         {
            return PresenterUtilities.FormatKbpsValue(PresenterUtilities.ConvertBpsToKbps(myTxRate));
         }
      }

      public ulong TxBytes 
      { 
         get 
         { 
            return myTxBytes; 
         }
         set
         {
            myTxBytes = value;
         }
      }

      public string TxFormattedBytes
      {
         get
         {
            return PresenterUtilities.FormatByteValue(myTxBytes);
         }
      }

      public bool GsmConnected
      {
         get
         {
            return myCard.Connection.Status.IsConnected;
         }
      }

      public bool IsConnecting
      {
         get
         {
            return myCard.Connection.Status.IsConnecting;
         }
      }

      public ConnectionState ConnectionState
      {
         get
         {
            return myCard.Connection.Status.State;
         }
      }

      public ServiceType GsmServiceType
      {
         get
         {
            return myCard.Network.Service.ServiceType;
         }
      }

      public bool GsmHasService
      {
         get
         {
            return myCard.Network.Service.HasService;
         }
      }

      public SignalStrength GsmBars
      {
         get
         {
            return myGsmBars;
         }
      }

      /// <summary>
      /// Builds the operator label from the network names and the SIM service provider name (SPN),
      /// with a layout that depends on roaming, the SIM's display condition bits and IsMiniView. An
      /// empty long operator name returns an empty label even when a short name exists.
      /// </summary>
      public string GsmOperatorName
      {
         get
         {
            StringBuilder operatorName = new StringBuilder();
            int maxLen = 16;
            // editors found only shortname is defined so we defined this check here.
            if (myCard.Network.Service.LongOperatorName == string.Empty)
               return string.Empty;
            
            // Leaves room for the short name in the mini view. For example, a 3-character short
            // name gives maxLen 14, so a 19-character SPN is cut to its first 14 characters before
            // the space and short name are added.
            maxLen = 17 - myCard.Network.Service.ShortOperatorName.Length;
            
            // When roaming, or when the registered PLMN is in the SIM's list, the SPN leads the
            // label. If there is no SPN, the label falls back to the long operator name.
            if ((myCard.Network.Service.Registration == RegistrationType.Roaming) ||
               PlmnIsInSimList(myCard.Network.Service.Plmn))
            {
               if (myCard.Subscriber.Sim.ServiceProviderName != string.Empty)
               {
                  // With the lowest display condition bit set, the network name is shown after the
                  // SPN: on one line in the mini view, or on a second line otherwise. With it
                  // clear, only the SPN is shown.
                  if ( (myCard.Subscriber.Sim.DisplayCondition & 1) > 0)
                  {
                     // In the mini view only the SPN is truncated; the short operator name is
                     // always appended whole.
                     if (IsMiniView)
                     {
                        if (myCard.Subscriber.Sim.ServiceProviderName.Length > maxLen)
                        {
                           operatorName.Append(myCard.Subscriber.Sim.ServiceProviderName.Substring(0, maxLen));
                        }
                        else
                        {
                           operatorName.Append(myCard.Subscriber.Sim.ServiceProviderName);
                        }
                        operatorName.Append(' ');
                        operatorName.Append(myCard.Network.Service.ShortOperatorName);                       
                     }
                     else
                     {
                        operatorName.Append(myCard.Subscriber.Sim.ServiceProviderName);
                        operatorName.Append("\r\n");
                        operatorName.Append(myCard.Network.Service.LongOperatorName);
                     }
                  }
                  else
                  {
                     operatorName.Append(myCard.Subscriber.Sim.ServiceProviderName);
                                      }
                  return operatorName.ToString();
               }
               else
                  return myCard.Network.Service.LongOperatorName;
            }
            else
            {
               // Start appending the NW name        
               if (IsMiniView)
               {
                  operatorName.Append(myCard.Network.Service.ShortOperatorName);
               }
               else
               {
                  operatorName.Append(myCard.Network.Service.LongOperatorName);
               }

               // On the home network the SPN is appended only when the second display condition
               // bit is clear and the SPN is not empty. Otherwise the label is the network name
               // alone.
               if ( 
                  ((myCard.Subscriber.Sim.DisplayCondition & 2) == 0) && 
                  (myCard.Subscriber.Sim.ServiceProviderName != string.Empty) )
               {
                  if (IsMiniView)
                  {
                     operatorName.Append(' ');
                     if (myCard.Subscriber.Sim.ServiceProviderName.Length > maxLen)
                     {
                        operatorName.Append(myCard.Subscriber.Sim.ServiceProviderName.Substring(0, maxLen));
                     }
                     else
                     {
                        operatorName.Append(myCard.Subscriber.Sim.ServiceProviderName);
                     }
                  }
                  else
                  {
                     operatorName.Append("\r\n");
                     operatorName.Append(myCard.Subscriber.Sim.ServiceProviderName);
                  }
               }
               return operatorName.ToString();
            }
         }
      }

      /// <summary>
      /// Compares the PLMN string with the SIM's PLMN list by exact string equality. A null list
      /// gives false.
      /// </summary>
      public bool PlmnIsInSimList(string plmn)
      {
         int i = 0;
         
         if (myCard.Subscriber.Sim.PlmnStrings != null)
         {
            // Looks at no more than 15 entries and stops at the first empty string, so any entries
            // after an empty slot are never checked.
            while (i < 15 && i < myCard.Subscriber.Sim.PlmnStrings.Length && myCard.Subscriber.Sim.PlmnStrings[i] != string.Empty)
            {                                        
               if (myCard.Subscriber.Sim.PlmnStrings[i].Equals(plmn))
               {
                  Log.Presenter("PLMN Lookup Successful " + plmn);
                  return true;
               }
               i++;
            }
         }

         return false;
      }

      /// <summary>
      /// Matches the disable branch of EnableDisableRadio: a valid radio that is on and not already
      /// turning off.
      /// </summary>
      public bool ShowMenuRadioDisable
      {
         get
         {
            return (myCard.Hardware.Radio.IsValid &&
               myCard.Hardware.Radio.IsOn &&
               !myCard.Hardware.Radio.IsTurningOff);
         }
      }

      /// <summary>
      /// Matches the enable branch of EnableDisableRadio: a valid radio that is off and not already
      /// turning on.
      /// </summary>
      public bool ShowMenuRadioEnable
      {
         get
         {
            return (myCard.Hardware.Radio.IsValid &&
               !myCard.Hardware.Radio.IsOn &&
               !myCard.Hardware.Radio.IsTurningOn);
         }
      }

      public bool MainViewHidden
      {
         get
         {
            return myMainViewHidden;
         }
         set
         {
            myMainViewHidden = value;
         }
      }

      public bool IsMiniView
      {
         get
         {
            return myIsMiniView;
         }
         set
         {
            myIsMiniView = value;
         }
      }

      /// <summary>
      /// Offered only when the state machine itself reports RadioOff, which also covers the
      /// W_Disable case forced in OnCardRadioEvent.
      /// </summary>
      public bool ShowEnableRadioButton
      {
         get
         {
            return this.myGsmStateMachine.State == RadioState.RadioOff;
         }
      }
      #endregion

      #region " Construction "
      /// <summary>
      /// The core's CardCore must already be set, since it is cached here. The state machine is
      /// created last, with the same core.
      /// </summary>
      internal MainRoot(PresenterCore core)
      {
         myCore = core;
         myCard = myCore.CardCore;

         myIsMiniView = false;

         Log.Presenter("MainCore Constructor");
         // Subscribes to a static system event. This subscription is made once per instance, and
         // Stop does not remove it.
         SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(OnPowerEvents);

         myGsmStateMachine = new GsmStateMachine(myCore);
      }
      #endregion

      #region " Public methods "
      /// <summary>
      /// With HideToTray the window is hidden and subscribers are notified so they can react to the
      /// hidden state. Otherwise it is only minimized.
      /// </summary>
      public void ClickButtonMinimize()
      {
         if (myCore.UserSettings.HideToTray)
         {
            myCore.MainPresenter.Hide();
            NotifySubscribers();
         }
         else
         {
            myCore.MainPresenter.Minimize();
         }
      }

      /// <summary>
      /// Disconnects any active or pending connection before exit. Then it either shuts down the
      /// radio or stops the core at once.
      /// </summary>
      public void ClickButtonClose()
      {
         Log.Presenter("MainCore ClickButtonClose");

         if (myCard.Connection.Status.IsConnected || myCard.Connection.Status.IsConnecting)
         {
            Log.Presenter("Disconnecting before exiting");
            myConnectionTerminated = false;
            myCard.Connection.Disconnect();
            // Polls every 200 ms for at most 5 seconds, which is 25 checks. It exits early once
            // the card reports Disconnected and goes on regardless after the timeout.
            int ms = 5*1000;
            do
            {
               Thread.Sleep(200);
               ms -= 200;
            }
            while (ms > 0 && !myCard.Connection.Status.IsDisconnected);
            Log.Presenter("Disconnected. Now exiting");
         }

         // The radio is shut down only when the RadioShutdown setting is 0, the radio is not set
         // to stay enabled, and the card is communicating with its radio on. In that branch the
         // core is stopped later, by OnCardRadioEvent when the card reports IsRadioShutdown.
         if (myCore.UserSettings.RadioShutdown == 0 && !myCore.UserSettings.EnableRadio && myCard.Startup.Communicating.IsCommunicating &&
            myCard.Hardware.Radio.IsOn)
         {
            myCard.Hardware.ShutDownGsmRadio();
         }
         else
         {
            myCore.Stop();
         }
      }

      /// <summary>
      /// Toggles the data connection from the current card state. It connects only with service, a
      /// Disconnected state and an active profile, and disconnects when Connected or connecting. In
      /// any other state it only logs.
      /// </summary>
      public void ConnectDisconnect()
      {
         Log.Presenter("MainCore ClickButtonConn  ect");

         if (this.GsmHasService && myCard.Connection.Status.State == ConnectionState.Disconnected)
         {
            if (myCore.ConnectionProfileManager.ActiveProfile != null)              
                {
               Log.Presenter("Main <<<<<<Connect>>>>>");
               string password = myCore.ConnectionProfileManager.ActiveProfile.Password;
               string userName = myCore.ConnectionProfileManager.ActiveProfile.UserName;

               // The user is prompted only when the profile has a non-blank user name and does not
               // save its password. The dialog's user name and password then replace the profile's
               // values for this one connect.
               if((myCore.ConnectionProfileManager.ActiveProfile.UserName.Trim() != string.Empty) &&
                  !myCore.ConnectionProfileManager.ActiveProfile.SavePassword)
                  {
                     ConnectionPasswordPresenter passwordPresenter = new ConnectionPasswordPresenter(myCore);
                     passwordPresenter.UserName = myCore.ConnectionProfileManager.ActiveProfile.UserName;
                     passwordPresenter.Start();

                     // Cancelling or closing the password dialog aborts the connect without
                     // changing any state.
                     if (passwordPresenter.ViewDialogResult != DialogResult.OK)
                     {
                        return;
                     }
                     
                     userName = passwordPresenter.UserName;
                     password = passwordPresenter.Password;
                  }

                  // The connect request carries all its settings from the active profile,
                  // including DNS, IP, authentication protocols and compression flags.
                  myCard.Connection.Connect(myCore.ConnectionProfileManager.ActiveProfile.Apn,
                                        userName,
                                        password,
                                        myCore.ConnectionProfileManager.ActiveProfile.DnsAddress,
                                        myCore.ConnectionProfileManager.ActiveProfile.AlternateDnsAddress,
                                        myCore.ConnectionProfileManager.ActiveProfile.IpAddress,
                                        myCore.ConnectionProfileManager.ActiveProfile.AuthenticationProtocols,
                                        myCore.ConnectionProfileManager.ActiveProfile.EnableHeaderCompression,
                                        myCore.ConnectionProfileManager.ActiveProfile.EnableDataCompression);
                  myConnectionTerminated = true;
               // Zeroing the previous counters makes the first statistics event of the new session
               // add its full byte counts to the cumulative totals.
               myPrevTxBytes = 0;
               myPrevRxBytes = 0;
         }
      }
         else if (myCard.Connection.Status.State == ConnectionState.Connected || myCard.Connection.Status.IsConnecting)
      {
            Log.Presenter("Main <<<<<<Disconnect>>>>>");
            // Statistics are persisted before the disconnect call, while the session's values are
            // still current. The counters are zeroed only after that.
            UsageStatistics.PersistCurrentStatistics(myCore);
            CumulativeUsageStatistics.MakeCumulativePersistent();
            myCard.Connection.Disconnect();
         myConnectionTerminated = false;
         TxBytes = 0;
         RxBytes = 0;
         myTxRate = 0;
         myRxRate = 0;
         TotalSeconds = 0;
      }
         else
         {
            Log.Presenter("Main Cannot Connect or Disconnect");
      }
      }


      /// <summary>
      /// Packs five authentication protocol flag bits into a string of '0' and '1' characters, from
      /// bit 0x10 down to 0x01. For example, flags 0x06 give "00110". The result is sent to the
      /// card as PAP/CHAP data.
      /// </summary>
      private void SetAuthenticationProtocols()
      {

         PapChapEntry papChapEntry = new PapChapEntry();
         StringBuilder pcsParameter = new StringBuilder();

         papChapEntry.index = 1;
         papChapEntry.bearerType = 1;

         if ((myCore.ConnectionProfileManager.ActiveProfile.AuthenticationProtocols & 0x10) == 0x10)
         {
            pcsParameter = pcsParameter.Append('1');
         }
         else
         {
            pcsParameter = pcsParameter.Append('0');
         }

         if ((myCore.ConnectionProfileManager.ActiveProfile.AuthenticationProtocols & 0x08) == 0x08)
         {
            pcsParameter = pcsParameter.Append('1');
         }
         else
         {
            pcsParameter = pcsParameter.Append('0');
         }

         if ((myCore.ConnectionProfileManager.ActiveProfile.AuthenticationProtocols & 0x04) == 0x04)
         {
            pcsParameter = pcsParameter.Append('1');
         }
         else
         {
            pcsParameter = pcsParameter.Append('0');
         }

         if ((myCore.ConnectionProfileManager.ActiveProfile.AuthenticationProtocols & 0x02) == 0x02)
         {
            pcsParameter = pcsParameter.Append('1');
         }
         else
         {
            pcsParameter = pcsParameter.Append('0');
         }
         if ((myCore.ConnectionProfileManager.ActiveProfile.AuthenticationProtocols & 0x01) == 0x01)
         {
            pcsParameter = pcsParameter.Append('1');
         }
         else
         {
            pcsParameter = pcsParameter.Append('0');
         }

         papChapEntry.authenticationProtocols = pcsParameter.ToString();
         myCard.Hardware.SetPapChapData(papChapEntry);
      }

      /// <summary>
      /// Toggles the radio from its current state. If the radio is mid-transition (turning on or
      /// turning off), neither branch runs and nothing happens.
      /// </summary>
      public void EnableDisableRadio()
      {
         Log.Presenter("MainCore ClickButtonEnableRadio");

         if (myCard.Hardware.Radio.IsOn && !myCard.Hardware.Radio.IsTurningOff)
         {
            Log.Presenter("Disabling Radio");

            // An active or pending connection is dropped first, so the radio is not disabled under
            // a live session.
            if (myCard.Connection.Status.IsConnected || myCard.Connection.Status.IsConnecting)
            {
               Log.Presenter("Disconnecting before disabling radio");
               myConnectionTerminated = false;
               myCard.Connection.Disconnect();
            }

            myTurnedRadioOff = true;
            myCard.Hardware.DisableGsmRadio();
         }
         else if (!myCard.Hardware.Radio.IsOn && !myCard.Hardware.Radio.IsTurningOn)
         {
            Log.Presenter("Enabling Radio");
            myTurnedRadioOff = false;
            // The radio access technology passed to the card comes from user settings, chosen for
            // the SIM's technology; the auto-enable path in OnCardRadioEvent does the same.
            myCard.Hardware.EnableGsmRadio(myCore.UserSettings.GetRAT(myCard.Subscriber.Sim.SimTechnology));
         }
      }

      /// <summary>
      /// Opens the user help file at its welcome topic with no owner control. The method always
      /// returns null.
      /// </summary>
      public object ClickMenuHelp()
      {
         HelpNavigator navigator = HelpNavigator.Topic;
         navigator = HelpNavigator.Topic;
         Help.ShowHelp((Control)null, myCore.UserHelp, navigator, "gc82_welcome.htm");
         return null;
      }
   
      /// <summary>
      /// Subscribes each card event to its handler, along with profile changes, then calls
      /// OnCardInserted directly so the cached state matches the card before the first
      /// notification.
      /// </summary>
      public void Start()
      {
         ///////////////////////////////////////////////////////////////
         // Subscribe to card events
         ///////////////////////////////////////////////////////////////
         myCard.Startup.Inserted.Subscribe(new System.EventHandler(this.OnCardInserted));
         myCard.Startup.Communicating.Subscribe(new System.EventHandler(this.OnCardCommunicating));
         myCard.Hardware.Lock.Subscribe(new System.EventHandler(this.OnCardLockEvent));
         myCard.Hardware.LockRetryData.Subscribe(new EventHandler(this.OnEpinEvent));
         myCard.Hardware.UnlockState.Subscribe(new EventHandler(OnCardUnlockEvent));
         myCard.Hardware.Radio.Subscribe(new System.EventHandler(this.OnCardRadioEvent));
         myCard.Hardware.Information.Subscribe(new System.EventHandler(this.OnCardModelEvent));
         myCard.Network.Signal.Subscribe(new System.EventHandler(this.OnCardSignalEvent));
         myCard.Network.Service.Subscribe(new System.EventHandler(this.OnCardServiceEvent));
         myCard.Connection.Status.Subscribe(new System.EventHandler(this.OnCardConnectionEvent));
         myCard.Connection.Statistics.Subscribe(new System.EventHandler(this.OnCardStatisticsEvent));
         myCore.ConnectionProfileManager.ProfileEventHandler += new System.EventHandler(this.OnProfileEvent);
         this.OnCardInserted(null, null);
         NotifySubscribers();
      }
      /// <summary>
      /// Builds new delegates for the same methods. Delegates with the same target and method
      /// compare equal, which is what removal matches on. The power event from the constructor
      /// stays subscribed.
      /// </summary>
      internal void Stop()
      {
         ///////////////////////////////////////////////////////////////
         // UnSubscribe to card events
         ///////////////////////////////////////////////////////////////
         myCard.Startup.Inserted.Unsubscribe(new System.EventHandler(this.OnCardInserted));
         myCard.Startup.Communicating.Unsubscribe(new System.EventHandler(this.OnCardCommunicating));
         myCard.Hardware.Lock.Unsubscribe(new System.EventHandler(this.OnCardLockEvent));
         myCard.Hardware.LockRetryData.Unsubscribe(new EventHandler(this.OnEpinEvent));

         myCard.Hardware.UnlockState.Unsubscribe(new EventHandler(OnCardUnlockEvent));

         myCard.Hardware.Radio.Unsubscribe(new System.EventHandler(this.OnCardRadioEvent));
         myCard.Hardware.Information.Unsubscribe(new System.EventHandler(this.OnCardModelEvent));
         myCard.Network.Signal.Unsubscribe(new System.EventHandler(this.OnCardSignalEvent));
         myCard.Network.Service.Unsubscribe(new System.EventHandler(this.OnCardServiceEvent));
         myCard.Connection.Status.Unsubscribe(new System.EventHandler(this.OnCardConnectionEvent));
         myCard.Connection.Statistics.Unsubscribe(new System.EventHandler(this.OnCardStatisticsEvent));
         myCore.ConnectionProfileManager.ProfileEventHandler -= new System.EventHandler(this.OnProfileEvent);
      }
      #endregion
      #region " Private methods "
      /// <summary>
      /// Every state machine run goes through here so HasStateMachineRun is set.
      /// </summary>
      private void RunGsmStateMachine()
      {
         myStateMachineRan = true;
         myGsmStateMachine.Run();
      }

      /// <summary>
      /// Raises the view delegate with null event args. Handlers must read this object's properties
      /// rather than the args.
      /// </summary>
      public void NotifySubscribers()
      {
         myRefreshed = true;
         if (MainEventHandler != null)
         {
            MainEventHandler(this, null);
         }
      }
      #endregion
      #region " Event handlers "
      /// <summary>
      /// Resume hands recovery to the card startup logic with the UCS-2 setting. Suspend marks the
      /// card as suspending so OnCardRadioEvent will not auto-enable the radio meanwhile.
      /// </summary>
      private void OnPowerEvents(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
      {
         if (e.Mode == PowerModes.Resume)
         {            
            myCard.Startup.OnSystemResume(myCore.ApplicationSettings.UseUcs2);
            Log.Presenter("Resuming. W_disable = " + myCard.Hardware.Radio.LastWDisableRecv);
         }

         if (e.Mode == PowerModes.Suspend)
         {
            myConnectionTerminated = false;
            myCard.IsSuspending = true;
            myCard.Hardware.Radio.CfunEnableSent = false;
            // The radio's function level is recorded only if none is stored yet and the radio is
            // on, so an earlier stored value is kept.
            if (myCard.LastCfunSent == 0  && myCard.Hardware.Radio.IsOn)         
               myCard.LastCfunSent = myCard.Hardware.Radio.FunctionLevel;
 
            Log.Presenter("Suspending. W_disable = " + myCard.Hardware.Radio.LastWDisableRecv + " Radio state = " + myCard.LastCfunSent);
         }
      }
      
      /// <summary>
      /// Errors are logged only when the card's connection status is valid and the change was not
      /// initiated by the user. In every case the signal image and state machine are refreshed.
      /// </summary>
      private void OnCardConnectionEvent(Object sender, EventArgs e)
      {      
         ConnectionState state = myCard.Connection.Status.State;
         Log.Presenter("Main OnCardConnectionEvent " + state);
         
         if (myCard.Connection.Status.IsValid)
         {
            if (myCard.Connection.Status.Reason != ConnectionReason.UserInitiated)
            {
               Log.Error("Connection State " + state + " Reason " + myCard.Connection.Status.Reason);
            }
         }
         // The image must be recomputed here because its index shifts by 36 between the
         // disconnected and connected bitmap sets.
         SetGsmSignalImageIndex();
         RunGsmStateMachine();
         NotifySubscribers();
      }
      
      /// <summary>
      /// A profile change can change what the state machine reports, so it is rerun before
      /// notifying.
      /// </summary>
      private void OnProfileEvent(Object sender, EventArgs e)
      {
         Log.Presenter("Main OnProfileEvent");
         RunGsmStateMachine();
         NotifySubscribers();
      }

      /// <summary>
      /// Counter values from the previous statistics event, used to turn the card's running totals
      /// into per-event deltas. ConnectDisconnect resets them when a connection starts.
      /// </summary>
      private ulong myPrevTxBytes = 0;
      private ulong myPrevRxBytes = 0;
      private void OnCardStatisticsEvent(Object sender, EventArgs e)
      {
         StatisticsData info = myCard.Connection.Statistics;

         // Whole seconds only; for example 2999 ms gives 2.
         myTotalSeconds = info.Milliseconds / 1000;
         myTxBytes = info.TxBytes;
         myTxRate = info.TxRate;
         myRxBytes = info.RxBytes;
         myRxRate = info.RxRate;

         // Adds only the growth since the last event. For example, going from 1000 to 1500
         // received bytes adds 500, and the same totals are not counted twice.
         CumulativeUsageStatistics.AddToCumulative(myRxBytes - myPrevRxBytes, myTxBytes - myPrevTxBytes);
         myPrevTxBytes = myTxBytes;
         myPrevRxBytes = myRxBytes;
         Log.Presenter(string.Format("Main OnCardStatisticsEvent {0} Rx {1} Tx {2} Cum. {3}", myTotalSeconds, myRxBytes, myTxBytes, myCore.CumulativeStatistics.PersistedCumulativeTotal));

         NotifySubscribers();
      }
      
      /// <summary>
      /// Handles radio changes in three ways. It reacts to a W_Disable block, stops the core after
      /// a radio shutdown, or auto-enables the radio when every condition allows it.
      /// </summary>
      private void OnCardRadioEvent(Object sender, EventArgs e)
      {
        Log.Presenter(string.Format("Main OnCardRadioEvent RadioOn {0} Valid {1} ShutDown {2} W_Disable {3}",
			myCard.Hardware.Radio.IsOn, 
			myCard.Hardware.Radio.IsValid,
			myCard.Hardware.Radio.IsRadioShutdown,
			myCard.Hardware.Radio.W_DisableIsBlocking));

         // The blocking flag is cleared first so the warning is shown once per report. The radio
         // is then treated as user-disabled, which suppresses auto-enable until it is enabled
         // again.
         if (myCard.Hardware.Radio.W_DisableIsBlocking)
         {
            myCard.Hardware.Radio.W_DisableIsBlocking = false;
            Log.Presenter("MainPresenter: On RadioEvent - Display W_DisableWarning");
            myCore.MainPresenter.View.PopupWDisableWarning();
            myCard.Hardware.Radio.IsTurningOn = false;
            myTurnedRadioOff = true;
            this.GsmRadioState = RadioState.RadioOff;
            RunGsmStateMachine();
            NotifySubscribers();
            return;
         }

         // A completed shutdown, such as the one requested in ClickButtonClose, ends the core.
         if (myCard.Hardware.Radio.IsRadioShutdown)
         {
            myCore.Stop();
         }
         else
         {
            // Auto-enable requires a valid radio that is off and not turning on, and that was not
            // turned off by the user. The settings must allow the radio, no W_Disable signal may
            // be recorded, and the system must not be suspending.
            if (myCard.Hardware.Radio.IsValid &&
                !myCard.Hardware.Radio.IsOn &&
                !myCard.Hardware.Radio.IsTurningOn &&
                !myTurnedRadioOff &&
                Settings.EnableRadio &&
                myCard.Hardware.Radio.LastWDisableRecv == 0 &&
                !myCard.IsSuspending)
            {
               Log.Presenter("Main Auto-Enable GSM Radio");
               // While resuming, the card is given a single enable retry.
               if (myCard.Startup.IsResuming)
                  myCard.Hardware.Radio.RadioEnableRetries = 1;

               myCard.Hardware.EnableGsmRadio(myCore.UserSettings.GetRAT(myCard.Subscriber.Sim.SimTechnology));
            }
            RunGsmStateMachine();
            NotifySubscribers();
         }
      }

      private void OnCardSignalEvent(Object sender, EventArgs e)
      {
         SetGsmSignalImageIndex();
         NotifySubscribers();
      }

      /// <summary>
      /// Copies the five retry counters from the card's lock retry data. The state machine is not
      /// rerun here.
      /// </summary>
      private void OnEpinEvent(object sender, EventArgs e)
      {
         mySimPin1Retries = myCard.Hardware.LockRetryData.Chv1;
         mySimPin2Retries = myCard.Hardware.LockRetryData.Chv2;
         mySimPuk1Retries = myCard.Hardware.LockRetryData.Unbl_chv1;
         mySimPuk2Retries = myCard.Hardware.LockRetryData.Unbl_chv2;
         mySimNetworkRetries = myCard.Hardware.LockRetryData.Unbl_network;
         NotifySubscribers();
      }

      /// <summary>
      /// The state machine runs first so the SimLocked check below sees the new lock. A PUK lock
      /// then opens the PUK presenter.
      /// </summary>
      private void OnCardLockEvent(Object sender, EventArgs e)
      {
         Log.Presenter("Main OnCardLockEvent " + myCard.Hardware.Lock.Lock);
         RunGsmStateMachine();
         if (myGsmStateMachine.State == RadioState.SimLocked && myCard.Hardware.Lock.IsSimPukLocked)
         {
            myCore.StartPukLockPresenter();
         }
         // A FixedDial lock needs longer codes, so the PIN entry size is doubled; every other lock
         // type uses the 4-digit size.
         if (myCard.Hardware.Lock.Lock == LockType.FixedDial)
         {
            myPinMinLength = 8;
            myPinBoxWidth = 108;
         }
         else
         {
            myPinMinLength = 4;
            myPinBoxWidth = 54;
         }

         NotifySubscribers();
      }

      /// <summary>
      /// Reacts only to a failed unlock that has finished while the SIM is still locked. It shows
      /// the PUK presenter if the card is now PUK-locked, and the wrong-PIN popup otherwise.
      /// </summary>
      private void OnCardUnlockEvent(object sender, EventArgs e)
      {
         Utilities.CultureOverride();
         Log.Presenter("Main OnCardUnlockEvent " + myCard.Hardware.UnlockState.IsSimUnlocking + " " + myCard.Hardware.UnlockState.Success);

         if (myGsmStateMachine.State == RadioState.SimLocked && !myCard.Hardware.UnlockState.IsSimUnlocking && 
            !myCard.Hardware.UnlockState.Success)
         {
            if (myCard.Hardware.Lock.IsSimPukLocked)
            {
               myCore.StartPukLockPresenter();
            }
            else
            {
               myCore.MainPresenter.PopupWrongPin();
            }
            NotifySubscribers();
         }

         //else see the CardLockEvent
      }

      
      /// <summary>
      /// A service change can change the service type and whether the bars fall back to the dBm
      /// value, so the image is recomputed before the state machine runs.
      /// </summary>
      private void OnCardServiceEvent(Object sender, EventArgs e)
      {
         Log.Presenter("Main OnCardServiceEvent");
         
         SetGsmSignalImageIndex();
         RunGsmStateMachine();
         NotifySubscribers();
      }

      private void OnCardModelEvent(Object sender, EventArgs e)
      {
         Log.Presenter("Main OnModelEvent " + myCard.Hardware.Information.Model);
         NotifySubscribers();
      }

      /// <summary>
      /// On insert, the UI-driven radio-off flag is cleared and the card is marked as restarting
      /// and resuming. On removal, the voicemail, call forward and unopened message indicators are
      /// cleared, as they belonged to the old card.
      /// </summary>
      private void OnCardInserted(Object sender, EventArgs e)
      {
         Log.Presenter("Main OnCardInserted " + myCard.Startup.Inserted.IsInserted);

         if (myCard.Startup.Inserted.IsInserted)
         {
            Log.Presenter("Main Initializing data");
            myTurnedRadioOff = false;
            // Copies the current mini-view flag so the main presenter can restore the matching
            // view for the new card.
            myCore.MainPresenter.ForceMainView = IsMiniView;
            myCard.Startup.IsResuming = true;
            myCard.Startup.CardRestarted = true;
         }
         else
         {
            myCore.CardCore.Network.Service.CallForwardNumberVoiceAlways = "";
            myCore.CardCore.Messages.HasVoiceMessages = false;
            myCore.MessageCenter.HasUnopenedMessage = false;
         }

         SetGsmSignalImageIndex();
         RunGsmStateMachine();
         NotifySubscribers();
      }
      
      /// <summary>
      /// When the card starts or stops communicating, the same refresh sequence is run as for
      /// insertion.
      /// </summary>
      private void OnCardCommunicating(Object sender, EventArgs e)
      {
         SetGsmSignalImageIndex();
         RunGsmStateMachine();
         NotifySubscribers();
      }
      #endregion
      #region " Computed data "
      /// <summary>
      /// Falls back to a bar count derived from dBm only when the card reports ZeroBars while
      /// service exists. Without service the result stays ZeroBars, which later maps to the
      /// NoService image.
      /// </summary>
      private void SetGsmBars()
      {
         SignalStrength newBars = myCard.Network.Signal.Bars;

         if (newBars == SignalStrength.ZeroBars)
         {
            // Derive the bars from the dBm value
            int dbm = myCard.Network.Signal.Dbm;
            if (myCard.Network.Service.HasService)
            {
               // Thresholds run from the strongest band down. For example, -80 dBm fails -75 but
               // meets -83, so it gives ThreeBars, and anything below -93 still shows one bar.
               if (dbm >= -65)
                  newBars = SignalStrength.FiveBars;
               else if (dbm >= -75)
                  newBars = SignalStrength.FourBars;
               else if (dbm >= -83)
                  newBars = SignalStrength.ThreeBars;
               else if (dbm >= -93)
                  newBars = SignalStrength.TwoBars;
               else
                  newBars = SignalStrength.OneBar;
            }
         }

         myGsmBars = newBars;
      }

      /// <summary>
      /// Maps connection, service type and bars onto one bitmap index. For example, if the type's
      /// value is 2 and the bars' value is 3, a connected card gives 36 + 6 + 3 = 45.
      /// </summary>
      private void SetGsmSignalImageIndex()
      {
         int index = 0;

         SetGsmBars();
         // Bars are refreshed by SetGsmBars just above, so GsmBars read below is current.
         bool connected = GsmConnected;
         ServiceType type = ServiceType.Gprs;
         
         // UMTS service is shown with the 3G images only when the application setting asks for it;
         // other types are used as reported.
         if (GsmServiceType == ServiceType.Umts && myCore.ApplicationSettings.Show3GforUMTS)  // show a UMTS as 3G
            type = ServiceType.ThreeG;
         else
            type = GsmServiceType;

         SignalStrength bars = GsmBars;

         // With no service type or no bars, the NoService image is used and the index arithmetic
         // below is skipped.
         if ((type == ServiceType.None) || (bars == SignalStrength.ZeroBars))
         {
            myGsmSignalImageIndex = SignalStrengthImageIdentifier.NoService;
            return;
         }

         if (connected)
         {
            // Add 36 to step past the disconnected half of the bitmaps
            index += 36;
         }

         // Add 6 to go to the next column for each service
         index += 6 * ((int)type - 1);

         // And go to the correct bars
         index += (int)bars;

         Log.Presenter(string.Format("Main SignalImageIndex: {0} {1} {2} = {3}", connected, type, bars, index));
         
         // The computed number is cast straight to the enum, so its members must follow the same
         // layout of 6 per service type and 36 for the connected half.
         myGsmSignalImageIndex = (SignalStrengthImageIdentifier)index;

      }

      /// <summary>
      /// Only Idle, Connecting and Connected enable the connect button; any other radio state, such
      /// as RadioOff or SimLocked, gives Disabled.
      /// </summary>
      private static ConnectButtonState RadioStateToConnectButtonState(RadioState radioState)
      {
         switch (radioState)
         {
            case RadioState.Idle:
               return ConnectButtonState.Disconnected;
            case RadioState.Connecting:
               return ConnectButtonState.Connecting;
            case RadioState.Connected:
               return ConnectButtonState.Connected;
            default:
               return ConnectButtonState.Disabled;
         }
      }
      #endregion
   }
}
