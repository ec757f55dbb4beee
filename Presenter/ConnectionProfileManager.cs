/*
 * Chooses the connection profile in effect. One candidate is a provider profile, found by matching
 * the SIM's country and network codes against profiles loaded by a CsvReader; the other is a
 * primary user profile, taken as entry 0 of the user settings. ActiveProfile prefers the provider
 * profile unless manual override is on or no match was found. Start loads the user profile and
 * subscribes OnCardSimEvent to SIM events. Each change to either profile or to the override flag
 * ends in Notify, which raises ProfileEventHandler so that listeners can read ActiveProfile again.
 */
using System;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
   public class ConnectionProfileManager
   {
      private CsvReader myCsvReader;
      private PresenterCore myCore;

      internal event EventHandler ProfileEventHandler;

      /// <summary>
      /// Set by Start and never cleared.
      /// </summary>
      private bool myStarted;
      private ConnectionProfile myProviderProfile;
      private ConnectionProfile myPrimaryUserProfile;

      public CsvReader Reader
      {
         get { return myCsvReader; }
         set { myCsvReader = value; }
      }

      public bool Started
      {
         get { return myStarted; }
      }

      public ConnectionProfile ProviderProfile
      {
          get { return myProviderProfile; }
          set { myProviderProfile = value; }
      }

      public ConnectionProfile PrimaryUserProfile
      {
          get { return myPrimaryUserProfile; }
          set { myPrimaryUserProfile = value; }
      }

      /// <summary>
      /// Allow user to manually switch profiles
      /// If true --> Auto Profile Selection is turned OFF, user can manually select profile
      /// If false --> Auto Profile Selection is turned ON, profile is based on SIM IMSI number value
      /// </summary>
      public bool ProfileManualOverride
      {
          get { return myCore.UserSettings.ProfileManualOverride; }
          set
          {
              myCore.UserSettings.ProfileManualOverride = value;
              Notify();
          }
      }

      public ConnectionProfile ActiveProfile
      {
          get
          {
              // When override is on or the SIM matched no provider profile, the user profile is
              // returned instead, and it may itself be null.
              if (!ProfileManualOverride && myProviderProfile != null)
                  return myProviderProfile;

              return myPrimaryUserProfile;
          }
      }

      public bool HasActiveProfile
      {
         // A profile with a null or empty name counts as no profile.
         get { return ( ActiveProfile != null && ActiveProfile.Name != null && ActiveProfile.Name.Length > 0 ); }
      }

      public ConnectionProfileManager( PresenterCore core )
      {
         myCore = core;
         // The reader is started here in the constructor, so its profile list exists before Start
         // subscribes to the SIM events that search it.
         myCsvReader = new CsvReader();
         myCsvReader.Start();
      }

      public void Start()
      {
         myStarted = true;

         // Populate user profile
         myPrimaryUserProfile = myCore.UserSettings.GetProfile( 0 );

         myCore.CardCore.Subscriber.Sim.Subscribe( new EventHandler( OnCardSimEvent ) );
      }

      public void DeletePrimaryUserProfile()
      {
         // The stored entry is deleted by name and index 0 is then read again, so the next
         // remaining user profile becomes primary, or null if there is none.
         if( myPrimaryUserProfile != null )
            myCore.UserSettings.DeleteProfile( myPrimaryUserProfile.Name );

         myPrimaryUserProfile = myCore.UserSettings.GetProfile( 0 );
         Notify();
      }

      public void AddPrimaryUserProfile( ConnectionProfile profile )
      {
         myCore.UserSettings.AddProfile( profile );

         // The re-read returns a new object built from the stored entry, not the argument that was
         // passed in.
         myPrimaryUserProfile = myCore.UserSettings.GetProfile( 0 );
         Notify();
      }

      private void Notify()
      {
         // Broadcast event
         if( ProfileEventHandler != null )
         {
             // Listeners receive an empty EventArgs and have to query the manager for the new
             // state.
             EventArgs e = new EventArgs();
             ProfileEventHandler( this, e );
         }
      }

      internal void OnCardSimEvent( object sender, EventArgs e )
      {
    	   // SIM events that arrive while no card is inserted are ignored, and the previous
    	   // provider profile stays in place.
    	   if( myCore.CardCore.Startup.Inserted.IsInserted )
    	   {
    	      string imsi = myCore.CardCore.Subscriber.Sim.Imsi;
             int mcc = myCore.CardCore.Subscriber.Sim.MobileCountryCode;
             int mnc2 = myCore.CardCore.Subscriber.Sim.MobileNetworkCode2Digit;
             int mnc3 = myCore.CardCore.Subscriber.Sim.MobileNetworkCode3Digit;
    		   Log.Presenter( "ConnectionProfileManager OnCardSimEvent IMSI = " + imsi );

             // A failed lookup overwrites any earlier match with null, so ActiveProfile then falls
             // back to the user profile.
             myProviderProfile = PopulateProviderProfile( mcc, mnc2, mnc3 );
             if( myProviderProfile == null )
             {
                Log.Presenter( "ConnectionProfileManager OnCardSimEvent No IMSI match in our lists!" );
             }

             // Broadcast the event
             Notify();
    	   }
      }

      /// <summary>
      /// Find the Provider Profile from MCC/MNC combination
      /// </summary>
      protected virtual ConnectionProfile PopulateProviderProfile( int countryCode, int networkCode2, int networkCode3 )
      {
          // found is never reset, but the method returns as soon as it becomes true.
          bool found = false;
          bool threeDigit;
          // The SIM's reported MNC length decides which of the two network codes is compared
          // below.
          MncLengthType mncLength = myCore.CardCore.Subscriber.Sim.MncLength;
    		Log.Presenter( "PopulateProviderProfile MCC " + countryCode + ", MNC-2 " + networkCode2 +  ", MNC-3 " + networkCode3 );

          // 1st pass : looks among auto-load profiles only
          // 2nd pass : looks among all profiles, if nothing found in first pass
          for ( int pass = 0; pass < 2; pass++ )
          {
             // Profiles are checked in reader order and the first match wins. Auto-load profiles
             // are seen in both passes, so the second pass only adds the profiles that are not
             // auto-load.
             foreach ( ConnectionProfile profile in myCsvReader.Profiles )
             {
  			      threeDigit = profile.ThreeDigitMnc;

                if ( profile.AutoLoad || pass > 0 )
                {
                    if( profile.MobileCountryCode == countryCode )
                    {
                       // matched so far
                       foreach( int mnc in profile.MobileNetworkCodes )
                       {
                          switch( mncLength )
                          {
                             case MncLengthType.Unknown:
                             case MncLengthType.Ambiguous:

                               // With unknown or ambiguous length, a three-digit profile MNC
                               // also matches the two-digit code times ten, e.g. 20 read from the
                               // card matches 200.
                               if( threeDigit )
                               {
                                   if( ( mnc == networkCode2 * 10 || // by Card FW, could be a 2-digit mnc convereted to 3-digit mnc
                                         mnc == networkCode3 ||
                                         mnc == networkCode3 * 10 ) )
                                         found = true;
                               }
                               else
                               {
                                  if( mnc == networkCode2 )
                                     found = true;
                               }
                               break;

                             case MncLengthType.ThreeDigit:

                               // When the SIM reports a three-digit MNC, the three-digit value or
                               // ten times it is compared, e.g. 15 or 150.
                               if( mnc == networkCode3 ||
                                   mnc == networkCode3 * 10 )
                                  found = true;

                               break;

                             case MncLengthType.TwoDigit:

                               // A two-digit SIM MNC is compared only with the two-digit code, so
                               // a profile listing 200 does not match a card code of 20.
                               if( mnc == networkCode2 )
                                  found = true;

                               break;
                          }

                          if ( found )
                          {
                    			Log.Presenter( "Found MCC " + countryCode + " MNC " + mnc + " match : Operator " + profile.Name );
                    			Log.Presenter( "APN: " + profile.Apn + ", username: " + profile.UserName );

                            return profile;
                          }
                       }
                    }
                }
             }
          }

          // Reached only when neither pass found a match; the caller then logs again and stores
          // null.
          Log.Presenter( "No known connection settings for MCC " + countryCode + " MNC " + networkCode2 + "/" + networkCode3 + " pair" );

          return null;
      }
   }
}
