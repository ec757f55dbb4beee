/*
 * Gathers card, SIM and driver details for an About dialog and exposes them as read-only
 * properties, along with two values taken from the application settings. Start refreshes the card
 * values, creates the view the first time it is needed and then starts that view. ClickButtonClose
 * drops the view, so the next Start builds a new one.
 */
using System;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
   public class AboutPresenter : IAboutPresenter
   {
      private PresenterCore myCore;
      private IAboutView myView;

      private string myDriverVersion;
      private string myCardModel;
      private string myCardVersion;
      private string mySerialNumber;
      private string mySubscriberNumber;
      private string myIccid;

      public string HelpAboutUrl
      {
         get { return myCore.ApplicationSettings.HelpAboutUrl; }
      }

      internal IAboutView View
      {
         get { return myView; }
      }

      public string DriverVersion
      {
      	get {return myDriverVersion;}
      }

      public string CardModel
      {
      	get {return myCardModel;}
      }

      public string CardVersion
      {
      	get {return myCardVersion;}
      }

      public string SerialNumber
      {
      	get {return mySerialNumber;}
      }

      public string SubscriberNumber
      {
      	get {return mySubscriberNumber;}
      }

      public string Iccid
      {
      	get {return myIccid;}
      }

      public string ApplicationVersion
      {
         get { return myCore.ApplicationSettings.ApplicationVersion; }
      }

      public PresenterCore PresenterCore
      {
         get { return myCore; }
      }

      public AboutPresenter( PresenterCore core )
      {
    		Log.Presenter( "AboutPresenter" );

         myCore = core;
      }

      public void Start()
      {
         // Card values are read again on every Start, so a reopened dialog shows the card that is
         // inserted now.
         GetData();

         // The view is created once and reused until ClickButtonClose clears it; a repeated Start
         // on an open dialog only restarts the existing view.
         if ( myView == null )
         {
            // Prepare new view
            myView = myCore.ViewCore.AboutView( this );
         }

         myView.Start();
      }

      public string[] Version()
      {
         // The result holds the card core's version strings with one extra entry in front for this
         // assembly. For example, two card entries give a three-element array whose first item
         // ends in " Presenter".
         string[] advanceVersion = myCore.CardCore.Version();

         int advanceVersionNumber = advanceVersion.Length;
         string[] retVal = new string[advanceVersionNumber + 1];

         retVal[0] = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + " Presenter";
         advanceVersion.CopyTo( retVal, 1 );

         return retVal;
      }

      private void GetData()
      {
         mySubscriberNumber = myCore.CardCore.Subscriber.Sim.Imsi;
         myCardModel = myCore.CardCore.Hardware.Information.Model;
         myCardVersion = myCore.CardCore.Hardware.Information.Version;
         mySerialNumber = myCore.CardCore.Hardware.Information.SerialNumber;
         myDriverVersion = myCore.CardCore.Startup.CommunicatingData.DriverVersion;
         myIccid = myCore.CardCore.Subscriber.Network.ICCID;
      }

      // Used from User iterface
      public void CenterOnMainView()
      {
         // If the view is not a Form, the as cast passes null.
         myCore.ViewCore.CenterOnMainView( myView as System.Windows.Forms.Form );
      }

      public void ClickButtonClose()
      {
         myView = null;
      }
   }
}
