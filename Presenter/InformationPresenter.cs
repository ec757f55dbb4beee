/*
 * Gathers card, SIM, network and connection details from the card core into strings that an
 * information view reads, and keeps them current while the dialog is open. Start creates the view
 * once and subscribes OnEvent to the SIM, hardware-information and connection-status sources. Each
 * event re-reads the data through GetData, recomputes APN, IP and DNS, and asks the view to
 * Synchronize. ClickButtonClose drops the view and unsubscribes, so a later Start builds a new
 * view and subscribes again. While the card is not connected, APN, IP and DNS hold the
 * NotConnected text.
 */
using System;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;


namespace Gardetix.TeldaLor.Pcsw.Presenter
{
  /********************************************************/
  /// <summary>
  /// Presenter of a dialog that shows card, subscriber and connection information
  /// </summary>
  public class InformationPresenter :IInformationPresenter
  {
    /// <summary>
    /// Shared presenter core that gives access to the card, settings, profile manager and view
    /// factory.
    /// </summary>
    private PresenterCore myCore;
    private IInformationView myView;

    private string myPackageVersion;
    private string myDriverVersion;
    private string myCardModel;
    private string myCardVersion;
    private string mySerialNumber;
    private string mySubscriberNumber;
    private string myVoiceNumber;
    private string myServiceCenter;
    private string myVoicemail;
    private string myIccid;

    private ConnectionState myConnectionState;
    private string myApn;
    private string myIpAddress;
    private string myDnsAddress;
    
    internal IInformationView View
    {
      get { return myView;}
    }

    public string PackageVersion { get { return myPackageVersion; } }

    public string ApplicationVersion { get { return myCore.ApplicationSettings.ApplicationVersion; } }

    public string DriverVersion { get { return myDriverVersion; } }

    public string CardModel { get { return myCardModel; } }

    public string CardVersion { get { return myCardVersion; } }

    public string SerialNumber  { get { return mySerialNumber; } }

    public string SubscriberNumber  { get { return mySubscriberNumber; } }

    public string VoiceNumber { get { return myVoiceNumber; } }

    public string ServiceCenter { get { return myServiceCenter; } }

    public string Voicemail { get { return myVoicemail; } }

    public string Iccid { get { return myIccid; } }

    public ConnectionState ConnectionState { get { return myConnectionState; } }

    public string Apn { get { return myApn; } }

    public string IpAddress { get { return myIpAddress; } }

    public string DnsAddress { get { return myDnsAddress; } }

    public PresenterCore PresenterCore { get { return myCore; } }


    public InformationPresenter(PresenterCore core)
    {
      Log.Presenter("InformationPresenter");
      myCore = core;
    }

    public void Start()
    {
      // The null check ties subscribing to creating a view, so repeated Start calls on an open
      // dialog only refresh the values.
      if (myView == null)
      {
        //setup view from factory
        myView = myCore.ViewCore.InformationView(this);

        myCore.CardCore.Subscriber.Sim.Subscribe(new EventHandler(OnEvent));
        myCore.CardCore.Hardware.Information.Subscribe(new EventHandler(OnEvent));
        myCore.CardCore.Connection.Status.Subscribe(new EventHandler(OnEvent));
      }

      myPackageVersion = ApplicationVersion;
      myDriverVersion = myCore.CardCore.Startup.CommunicatingData.DriverVersion;

      // The APN is taken from the active profile in the profile manager, while IP and DNS come
      // from the card's connection status.
      if (myCore.CardCore.Connection.Status.State == ConnectionState.Connected)
      {
        myApn = myCore.ConnectionProfileManager.ActiveProfile.Apn;
        myIpAddress = myCore.CardCore.Connection.Status.IPAdress;
        myDnsAddress = myCore.CardCore.Connection.Status.DNSAdress;
      }
      else
      {
        myApn = MiscStrings.NotConnected;
        myDnsAddress = MiscStrings.NotConnected;
        myIpAddress = MiscStrings.NotConnected;
      }

      // Data is filled in before the view starts, so the view reads populated values on its first
      // display.
      GetData();
      
      if (myView != null)
      {
        myView.Start();
      }
    }

    private void GetData()
    {
      mySubscriberNumber = myCore.CardCore.Subscriber.Sim.Imsi;
      myServiceCenter = myCore.CardCore.Subscriber.Network.SmsServiceCenter;
      myVoiceNumber = myCore.CardCore.Subscriber.Network.VoicemailNumber;
      // VoiceNumber receives the network's voicemail number, while the Voicemail property is
      // always left as an empty string.
      myVoicemail = string.Empty;
           
      myCardModel = myCore.CardCore.Hardware.Information.Model;
      myCardVersion = myCore.CardCore.Hardware.Information.Version;
      mySerialNumber = myCore.CardCore.Hardware.Information.SerialNumber;
      myIccid = myCore.CardCore.Subscriber.Network.ICCID;

      myConnectionState = myCore.CardCore.Connection.Status.State;
    }

    private void OnEvent(object sender, EventArgs e)
    {
      Utilities.CultureOverride();

      GetData();
      // After close the view is null; an event arriving then still refreshes the fields through
      // GetData but skips the connection strings and the view update.
      if (myView != null)
      {
        if(myCore.CardCore.Connection.Status.State == ConnectionState.Connected)
        {
          myApn = myCore.ConnectionProfileManager.ActiveProfile.Apn;
          myIpAddress = myCore.CardCore.Connection.Status.IPAdress;
          myDnsAddress = myCore.CardCore.Connection.Status.DNSAdress;
        }
        else
        {
          myApn = MiscStrings.NotConnected;
          myDnsAddress = MiscStrings.NotConnected;
          myIpAddress = MiscStrings.NotConnected;
        }
        
        myView.Synchronize();
      }
    }

    public void ClickButtonClose()
    {
      // Clearing the view first means an event that arrives while unsubscribing no longer reaches
      // the view.
      myView = null;
      myCore.CardCore.Subscriber.Sim.Unsubscribe(new EventHandler(OnEvent));
      myCore.CardCore.Hardware.Information.Unsubscribe(new EventHandler(OnEvent));
      myCore.CardCore.Connection.Status.Unsubscribe(new EventHandler(OnEvent));
    }

    public void ClickButtonOk()
    {
      // Needs a live view; after ClickButtonClose the view is null.
      myView.Stop();
    }

    public object ClickMenuHelp(object sender, string HelpPage)
    {
      myCore.DisplyHelp(sender, HelpPage);
      return null;
    }

    public void CenterOnMainView()
    {
      // The view is passed as a Form; if the view is not a Form, the cast yields null.
      myCore.ViewCore.CenterOnMainView(myView as Form);
    }
  }
}
