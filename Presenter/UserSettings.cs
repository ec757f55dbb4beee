/*
 * Holds per-user preferences and the list of saved connection profiles, and saves itself by
 * binary-serializing the whole object to a file. Most setters assign their field and call
 * MakePersistent, which writes only while Persistence is true. Persistence and Started are
 * NonSerialized, so a freshly deserialized instance does not save until Persistence is set again.
 * Profiles are kept newest first: AddProfile inserts at index 0 after removing an entry with the
 * same name, and GetProfile returns a new ConnectionProfile built from the stored one. Static
 * helpers build the settings file path and delete the saved files.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    [Serializable]
    public class UserSettings
    {
        /// <summary>
        /// Runtime-only flags are left out of the file, so they read false after deserialization.
        /// </summary>
        [NonSerialized]
        private bool myStarted;

        [NonSerialized]
        private bool myPersistence;

        private bool myEnableRadio;

        private bool myProfileManualOverride;

        private bool myAutoLaunchBtn1;

        private bool myAutoLaunchBtn2;

        private bool myAutoLaunchBtn3;

        private bool myDivertCall;

        /// <summary>
        /// Serialized with the rest of the object. The constructor creates it empty, and AddProfile
        /// and DeleteProfile are the only methods that change it.
        /// </summary>
        private List<ConnectionProfile> myProfileList;

        /// <summary>
        /// These initializers apply to new UserSettings(); BinaryFormatter runs neither
        /// constructors nor initializers, so a deserialized object takes its values from the file
        /// instead.
        /// </summary>
        private string myExecutableBtn1 = "";

        private string myExecutableBtn2 = "";

        private string myExecutableBtn3 = "";

        private string myIconBtn1 = "";

        private string myIconBtn2 = "";

        private string myIconBtn3 = "";

        private string myArgsBtn1 = "";

        private string myArgsBtn2 = "";

        private string myArgsBtn3 = "";

        private bool myAutoCheckedOperator = true;

        private string myDivertNumber = "";

        private bool myMoveFromInbox;

        private bool myHideToTray;

        private bool myConfirmExit;

        private bool myIncomingCallNotify;

        private bool myConnectAtStartup;

        private bool myPlaySound;
        
        private bool myCardInsertOn;

        private int myRadioStartup;

        private int myRadioShutdown;

        private bool myApplicationAutoStart;

        /// <summary>
        /// Starts at 1, which is one of the three values the RatPreference getter accepts.
        /// </summary>
        private int myRatPreference = 1;

        private int mySmsCharacterSet;

        private string myTheme = "";

        private string googleMapsPrefix;

        #region Public

        public UserSettings()
        {
            myProfileList = new List<ConnectionProfile>();
        }

        public void Start()
        {
            myStarted = true;
        }

        public bool Started
        {
            get { return myStarted; }
        }

        /// <summary>
        /// Persistence flag.
        /// If set to true, any changes made to an attribute causes the object to be serialized to storage.
        /// Typically it is set during deserialization initially to avoid serizalization loop.
        /// </summary>
        public bool Persistence
        {
            get { return myPersistence; }
            set { myPersistence = value; }
        }

        /// <summary>
        /// Play sound when a new message arrives.
        /// </summary>
        public bool PlaySound
        {
            get
            {
                return myPlaySound;
            }

            set
            {
                myPlaySound = value;

                MakePersistent();
            }
        }

        public bool ApplicationAutoStart
        {
            get { return myApplicationAutoStart; }
            set
            {
                myApplicationAutoStart = value;

                MakePersistent();
            }
        }

        public string DivertNumber
        {
            get { return myDivertNumber; }
            set
            {
                myDivertNumber = value;

                MakePersistent();
            }
        }

        public bool DivertCall
        {
            get { return myDivertCall; }
            set
            {
                myDivertCall = value;

                MakePersistent();
            }
        }

        public bool AutoCheckedOperator
        {
            get { return myAutoCheckedOperator; }
            set
            {
                myAutoCheckedOperator = value;

                MakePersistent();
            }
        }


        public bool AutoLaunchBtn1
        {
            get { return myAutoLaunchBtn1; }
            set
            {
                myAutoLaunchBtn1 = value;

                MakePersistent();
            }
        }

        public bool AutoLaunchBtn2
        {
            get { return myAutoLaunchBtn2; }
            set
            {
                myAutoLaunchBtn2 = value;

                MakePersistent();
            }
        }

        public bool AutoLaunchBtn3
        {
            get { return myAutoLaunchBtn3; }
            set
            {
                myAutoLaunchBtn3 = value;

                MakePersistent();
            }
        }

        public string ExecutableBtn1
        {
            get { return myExecutableBtn1; }
            set
            {
                myExecutableBtn1 = value;

                MakePersistent();
            }
        }

        public string ExecutableBtn2
        {
            get { return myExecutableBtn2; }
            set
            {
                myExecutableBtn2 = value;

                MakePersistent();
            }
        }

        public string ExecutableBtn3
        {
            get { return myExecutableBtn3; }
            set
            {
                myExecutableBtn3 = value;

                MakePersistent();
            }
        }

        public string IconBtn1
        {
            get { return myIconBtn1; }
            set
            {
                myIconBtn1 = value;

                MakePersistent();
            }
        }

        public string IconBtn2
        {
            get { return myIconBtn2; }
            set
            {
                myIconBtn2 = value;

                MakePersistent();
            }
        }

        public string IconBtn3
        {
            get { return myIconBtn3; }
            set
            {
                myIconBtn3 = value;

                MakePersistent();
            }
        }

        public string ArgsBtn1
        {
            get { return myArgsBtn1; }
            set
            {
                myArgsBtn1 = value;

                MakePersistent();
            }
        }

        public string ArgsBtn2
        {
            get { return myArgsBtn2; }
            set
            {
                myArgsBtn2 = value;

                MakePersistent();
            }
        }

        public string ArgsBtn3
        {
            get { return myArgsBtn3; }
            set
            {
                myArgsBtn3 = value;

                MakePersistent();
            }
        }

        public bool EnableRadio
        {
            get { return myEnableRadio; }
            set
            {
                myEnableRadio = value;

                MakePersistent();
            }
        }

        public bool ProfileManualOverride
        {
            get { return myProfileManualOverride; }
            set
            {
                myProfileManualOverride = value;

                MakePersistent();
            }
        }

        public bool MoveFromInbox
        {
            get { return myMoveFromInbox; }
            set
            {
                myMoveFromInbox = value;

                MakePersistent();
            }
        }

        public bool HideToTray
        {
            get { return myHideToTray; }
            set
            {
                myHideToTray = value;

                MakePersistent();
            }
        }

        public bool ConfirmExit
        {
            get { return myConfirmExit; }
            set
            {
                myConfirmExit = value;

                MakePersistent();
            }
        }

        public bool IncomingCallNotify
        {
            get { return myIncomingCallNotify; }
            set
            {
                myIncomingCallNotify = value;

                MakePersistent();
            }
        }

        // Changing this setting does not trigger saving; it need only be
        // effective for this session.
        public bool CardInsertOn
        {
            get { return myCardInsertOn; }
            set
            {
                // The field is not marked NonSerialized, so its current value is still written
                // whenever another setter saves.
                myCardInsertOn = value;
            }
        }


        /// <summary>
        /// RadioStartup and RadioShutdown also skip MakePersistent, so their values reach the file
        /// only when some other change triggers a save.
        /// </summary>
        public int RadioStartup
        {
            get { return myRadioStartup; }
            set { myRadioStartup = value; }
        }

        public int RadioShutdown
        {
            get { return myRadioShutdown; }
            set { myRadioShutdown = value; }
        }

        public bool ConnectAtStartup
        {
            get { return myConnectAtStartup; }
            set
            {
                myConnectAtStartup = value;

                MakePersistent();
            }
        }

        public int ProfileCount
        {
            // GetProfile accepts indices below this count.
            get { return myProfileList.Count; }
        }

        public int RatPreference
        {
            // The getter is private, so only GetRAT reads it. Any value other than 1, 5 or 6,
            // whether it was loaded from the file or assigned through the setter, is replaced by 1
            // and saved at the moment it is read.
            private get
            {
                if( myRatPreference != 1 && 
                    myRatPreference != 5 && 
                    myRatPreference != 6 )
                {
                    myRatPreference = 1;
                    MakePersistent();
                }
                return myRatPreference;
            }
            set { myRatPreference = value; MakePersistent(); }
        }

        public int SmsCharacterSet
        {
            get { return mySmsCharacterSet; }
            set { mySmsCharacterSet = value; MakePersistent(); }
        }

        public string Theme        
        {
			get { return myTheme; }
			set 
			{
				myTheme = value;
				MakePersistent();
			}
		}

		public string GoogleMapsPrefix
		{
			get
			{
				return googleMapsPrefix;
			}
			set
			{
				googleMapsPrefix = value;
				MakePersistent();
			}
		}

        public ConnectionProfile GetProfile( int index )
        {
            // An index at or past the end yields null. A negative index reaches the list indexer,
            // which throws ArgumentOutOfRangeException.
            if ( index < myProfileList.Count )
                return new ConnectionProfile( myProfileList[index] );
            return null;
        }

        public void AddProfile( ConnectionProfile profile )
        {
            ConnectionProfile eraseProfile = null;

            // If a duplicate profile exists delete it
            foreach ( ConnectionProfile cp in myProfileList )
            {
                // The name comparison is case-sensitive, and stored entries need a non-null Name
                // or Equals throws. Only the first entry with the same name is removed before the
                // insert.
                if ( cp.Name.Equals( profile.Name ) )
                {
                    eraseProfile = cp;
                    break;
                }
            }
            if ( eraseProfile != null )
                myProfileList.Remove( eraseProfile );

            // Inserting at 0 makes the newest profile the one that ConnectionProfileManager reads
            // as primary.
            myProfileList.Insert( 0, profile );

            MakePersistent();
        }

        public void DeleteProfile( string name )
        {
            // A null or empty name deletes nothing and skips saving.
            if ( string.IsNullOrEmpty( name ) )
                return;

            ConnectionProfile cp = null;
            for( int i = 0; i < myProfileList.Count; ++i )
            {
                cp = myProfileList[i];
                // Only the first entry with this exact name is removed, and the file is rewritten
                // only when something was actually removed.
                if ( cp.Name == name )
                {
                    myProfileList.Remove( cp );
                    MakePersistent();
                    return;
                }
            }
        }
        #endregion

        #region Private

        public static string GetSettingsFilePath( bool isUserSpecific )
        {
             // The isUserSpecific flag chooses the folder returned by PresenterCore.GetFilePath;
             // the file name is the same in both cases.
             string settingsFilePath = PresenterCore.GetFilePath(isUserSpecific) + @"\UserSettings.bin";
             // An existing file has its attributes reset to Normal, which clears read-only and
             // similar flags so that MakePersistent can overwrite it and RemovePersistence can
             // delete it.
             if (settingsFilePath != null && File.Exists(settingsFilePath))
                 File.SetAttributes(settingsFilePath, FileAttributes.Normal);
             return settingsFilePath;
        }

        public void MakePersistent()
        {
            // While Persistence is false, setters change only the object in memory and nothing is
            // written.
            if ( myPersistence )
            {
                IFormatter formatter = new BinaryFormatter();
                // FileMode.Create creates the file or truncates an existing one, so each save
                // writes the full current state. Saves always go to the user-specific path, while
                // RemovePersistence also deletes the other file.
                Stream stream = new FileStream( GetSettingsFilePath( true ), FileMode.Create, FileAccess.Write, FileShare.None );

                // The whole object graph is serialized, including the profile list, so
                // ConnectionProfile has to be serializable as well.
                formatter.Serialize( stream, this );

                stream.Close();
            }
        }

        public static void RemovePersistence()
        {
            // Both the user-specific and the non-user-specific settings files are deleted if
            // present; the object in memory is not touched.
            string filePath = GetSettingsFilePath(true);

            if( File.Exists( filePath ) )
                File.Delete( filePath );

            filePath = GetSettingsFilePath(false);

            if( File.Exists( filePath ) )
                File.Delete( filePath );
        }

        public int GetRAT(SIMTechnology simTechnology)
        {
        	// Reads through the private getter, so an out-of-range stored value is corrected and
        	// saved here.
        	return RatPreference;
        }

        #endregion
    }
}
