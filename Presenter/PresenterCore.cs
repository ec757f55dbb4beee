/*
 * Central coordinator of the presentation layer: it takes a card and a view and builds, starts and
 * stops the presenters and service objects that drive the GUI. The constructor stores the card and
 * view, then creates the application settings, the connection profile manager, the main root and
 * the tray and main presenters. It then loads the persisted user, GPS and message data through
 * binary deserialization, starts the phonebook center, picks the theme and starts the GPS center.
 * Start then pushes settings into the card and starts the card and the top-level presenters, and
 * Stop shuts them down. Secondary presenters are created on first request, cached and restarted on
 * each later request, and GPSUserSettings writes itself back to disk whenever one of its persisted
 * properties changes.
 */
using System;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
#region document

    ///<summary>
    ///<para>Presenter core class.</para>
    ///<para>Contain the business logic and controls the gui.     </para>
    ///</summary>

#endregion document

    public class PresenterCore
    {

        #region Private Member Variables
        /// <summary>
        /// Set only by the constructor; every presenter and center created here receives this core
        /// and reaches the card and view through CardCore and ViewCore.
        /// </summary>
        private ICardCore myCard;
        private IViewCore myViewCore;
        private ApplicationSettings myApplicationSettings;
        private GPSCenter myGPSCenter;

        //#########################################

        private MainRoot myMainRoot;
        private TrayPresenter myTrayPresenter;
        private MainPresenter myMainPresenter;

        private MessagesPresenter myMessagesPresenter;
        private InformationPresenter myInformationPresenter;
        private TerminalPresenter myTerminalPresenter;
        private LogPresenter myLogPresenter;
        private IoctlPresenter myIoctlPresenter;
        private PerformancePresenter myPerformancePresenter;
        private AboutPresenter myAboutPresenter;
        private DiagnosticsPresenter myDiagnosticsPresenter;
        private SettingsPresenter mySettingsPresenter;
        private GPSMainPresenter myGPSMainPresenter;

        private UserSettings myUserSettings;
        private ConnectionProfileManager myConnectionProfileManager;
        
        private MessageCenter myMessageCenter;
        private PhonebookPresenter myPhonebookPresenter;
        private PhonebookCenter myPhonebookCenter;
        private CallListPresenter myCallListPresenter;
        private PukLockPresenter myPukLockPresenter;

        private UsagePresenter usagePresenter;
        private ConnectionPasswordPresenter connectionPasswordPresenter;
        private ISettingsPreferredAddPresenter mySettingsPreferredAddPresenter;

        /// <summary>
        /// Full path to Notify.wav, built from the process's current directory when the constructor
        /// runs.
        /// </summary>
        private string myMessageSound;
        /// <summary>
        /// When false, no settings or messages are read from disk at startup, and the flag is
        /// passed on to the settings and message objects.
        /// </summary>
        private bool myPersistence;
        private GPSUserSettings myGPSUserSettings;
        /// <summary>
        /// Stays null until Start loads it, so CumulativeStatistics returns null before Start has
        /// run.
        /// </summary>
        private CumulativeUsageStatistics myCumulativeUsageStatistics;
        #endregion Private Member Variables

        #region Internal properties
        public GPSCenter GPSCenter
        {
            get { return myGPSCenter; }
        }
        public PukLockPresenter PukLockPresenter
        {
            get { return myPukLockPresenter; }
        }

        public CallListPresenter CallListPresenter
        {
            get { return myCallListPresenter; }
        }

        /// <summary>
        /// Starts as true and is changed only through blnRedraw.
        /// </summary>
        private bool myRedraw = true;
        public bool blnRedraw
        {
            get { return myRedraw; }
            set { myRedraw = value; }
        } 

        internal ApplicationSettings ApplicationSettings
        {
            get { return myApplicationSettings; }
            set { myApplicationSettings = value; }
        }
        internal MessageCenter MessageCenter
        {
            get { return myMessageCenter; }
            set { myMessageCenter = value; }
        }
        /// <summary>
        /// Built from the current directory on every read, so the result follows any later change
        /// of the working directory.
        /// </summary>
        public string UserHelp
        {
            get
            {
                return System.Environment.CurrentDirectory + @"\help.chm";
            }
        } // UserHelp

        public string GPSUserHelp
        {
            get
            {
                return System.Environment.CurrentDirectory + @"\gps.chm";
            }
        } // GPSUserHelp

        public UserSettings UserSettings
        {
            get { return myUserSettings; }
            set { myUserSettings = value; }
        } // UserSettings

        /// <summary>
        /// Only this class or a derived class can replace the manager; the constructor creates it
        /// and Start in the constructor initialises it.
        /// </summary>
        public ConnectionProfileManager ConnectionProfileManager
        {
            get { return myConnectionProfileManager; }
            protected set { myConnectionProfileManager = value; }
        } // ConnectionProfileManager

        internal IViewCore ViewCore
        {
            get { return myViewCore; }
        }

        public string NewMessageSound
        {
            get { return myMessageSound; }
        }

        internal Gardetix.TeldaLor.Pcsw.Card.ICardCore CardCore
        {
            get { return myCard; }
        } // CardCore
        public GPSUserSettings GPSUserSettings
        {
            get { return myGPSUserSettings; }
            set { myGPSUserSettings = value; }
        } // GPSUserSettings

        public CumulativeUsageStatistics CumulativeStatistics
        {
            get { return myCumulativeUsageStatistics; }
        } // CumulativeStatistics

        internal bool Persistence
        {
            get { return myPersistence; }
            set { myPersistence = value; }
        } // Persistence

        internal MainRoot MainRoot
        {
            get { return myMainRoot; }
            set { myMainRoot = value; }
        } // MainRoot

        internal TrayPresenter TrayPresenter
        {
            get { return myTrayPresenter; }
        } // TrayPresenter

        internal MainPresenter MainPresenter
        {
            get { return myMainPresenter; }
            set { myMainPresenter = value; }
        } // MainPresenter

        internal PhonebookPresenter PhonebookPresenter
        {
            get { return myPhonebookPresenter; }
        } // PhonebookPresenter

        internal TerminalPresenter TermPresenter
        {
            get { return myTerminalPresenter; }
        } // TermPresenter

        internal LogPresenter LogPresenter
        {
            get { return myLogPresenter; }
        } // LogPresenter

        internal IoctlPresenter IoctlPresenter
        {
            get { return myIoctlPresenter; }
        } // IoctlPresenter

        internal AboutPresenter AboutPresenter
        {
            get { return myAboutPresenter; }
        } // AboutPresenter

        internal DiagnosticsPresenter DiagnosticsPresenter
        {
            get { return myDiagnosticsPresenter; }
        } // DiagnosticsPresenter

        internal SettingsPresenter SettingsPresenter
        {
            get { return mySettingsPresenter; }
        } // SettingsPresenter

        internal MessagesPresenter MessagesPresenter
        {
            get { return myMessagesPresenter; }
        } // MessagesPresenter

        internal PerformancePresenter PerformancePresenter
        {
            get { return myPerformancePresenter; }
        } // PerformancePresenter

        internal InformationPresenter InformationPresenter
        {
            get { return myInformationPresenter; }
        } // InformationPresenter

        internal PhonebookCenter PhonebookCenter
        {
            get { return myPhonebookCenter; }
        } // PhonebookCenter
        #endregion Internal properties

        #region Public Methods

        #region Constructor
        /// <summary>
        /// Must run before Start, which uses the card and application settings set up here. The
        /// order inside matters: the user settings must be loaded before BuildTheme reads
        /// UserSettings.Theme, and ApplicationSettings.Start runs only after the user and GPS
        /// settings have been read.
        /// </summary>
        public PresenterCore(ICardCore card, IViewCore view, bool persistence)
        {
         
            // Protect against null pointers!
            if (view == null)
            {
                // When the view or the card is null, the constructor returns before anything is
                // assigned, so every field keeps its default value.
                return;
            } // if

            if (card == null)
            {
                return;
            } // if

            myPersistence = persistence;
            myCard = card;
            myViewCore = view;

            // Logging is started with the card before the first log call below.
            Log.Start(myCard);
            Log.Presenter("PresenterCore constructor");

            myMessageSound = System.Environment.CurrentDirectory + "\\Notify.wav";

            // Start application settings.
            myApplicationSettings = new ApplicationSettings(
                    System.Environment.CurrentDirectory + "\\Modems.ini");

            // Start connection profile manager.
            myConnectionProfileManager = new ConnectionProfileManager(this);

            // Start the main root.
            myMainRoot = new MainRoot(this);

            // Start the tray presenter.
            myTrayPresenter = new TrayPresenter(this, myMainRoot);

            // Start the main presenter.
            myMainPresenter = new MainPresenter(this, myMainRoot);

            // Each loader below either restores its object from disk or creates a fresh one, so
            // none of these objects is null afterwards.
            StartUserSettings();
            StartGPSUserSettings();
            ApplicationSettings.Start();
            myConnectionProfileManager.Start();
            StartMessageCenter();
            StartPhonebookCenter();
            
            // Chooses the theme from settings loaded just above, so it has to follow
            // StartUserSettings.
            BuildTheme();

            StartGPSCenter();
        }
        #endregion constructor

        #region Start
        /// <summary>
        /// Card options are set before myCard.Start so they are in effect when the card starts.
        /// After that the root, tray and main presenters start in that order, and the tray
        /// presenter receives the main presenter.
        /// </summary>
        public void Start()
        {
            Log.Presenter("PresenterCore Start");

            // Pass the ApplicationSettings.UseUcs2 flag to the card
            myCard.SetUcs2State(myApplicationSettings.UseUcs2);

            // KeepMeOnline. Get the connection type (GPRS or ndis)
            myCard.SetConnectionType(myApplicationSettings.ConnectionTypeNdis);

            // Copies the current application setting into the card; later changes to
            // ApplicationSettings are not passed on by this method.
            myCard.VoiceMailAlert = myApplicationSettings.VoiceMailAlert;

            // Start Card.
            myCard.Start();

            // Start main root.
            myMainRoot.Start();

            // Start tray presenter.
            myTrayPresenter.Start(myMainPresenter);

            // Start the main presenter.
            myMainPresenter.Start();

            // Loaded last, after the card and presenters have started.
            myCumulativeUsageStatistics = CumulativeUsageStatistics.GetPersistedStatistics(this);
            
        }
        #endregion Start

        #region Stop
        /// <summary>
        /// Stops the card first, then the tray and main presenters.
        /// </summary>
        public void Stop()
        {
            Log.Presenter("PresenterCore ClickButtonClose");

            // Stop card.
            myCard.Stop();

            // Stop tray presenter.
            myTrayPresenter.Stop();

            // Stop main presenter.
            myMainPresenter.Stop();

            // The GPS presenter exists only if StartGPSPresenter was called. In that case its view
            // state is cleaned, GPS is disabled on the card, and the presenter is then
            // disconnected.
            if (myGPSMainPresenter != null)
            {
                myGPSMainPresenter.Clean();
                myCard.GPS.DisableGPS();
                myGPSMainPresenter.Disconnect();
            }
        }

        #endregion Stop

        #region StartSettings
        /// <summary>
        /// Returns 2 when the user-specific settings file exists, 1 when only the common one
        /// exists, and 0 when neither exists or persistence is off. The status only records which
        /// file was found, even if that file was empty or its contents were discarded. Whatever
        /// happens, myUserSettings ends up non-null, carries the core's persistence flag and has
        /// been started.
        /// </summary>
        public int StartUserSettings()
        {
            int status = 0;
            bool fileExists = false;

            // Read the stored UserSettings.
            IFormatter formatter = new BinaryFormatter();
            // Deserialization type resolution is handed to SettingsBinder.
            formatter.Binder = new SettingsBinder();

            // Go persistent?
            if (myPersistence)
            {
                // The user-specific path is tried first; the common application data path is used
                // only when no user file exists.
                string filePath = UserSettings.GetSettingsFilePath(true);
                if (File.Exists(filePath))  //Check whether the User Settings file exists or not
                {
                    fileExists = true;
                    status = 2;
                }
                else  //if not file exists then check if in common application data.
                {
                    filePath = UserSettings.GetSettingsFilePath(false);
                    if (File.Exists(filePath))  //Check whether the User Settings file exists or not
                    {
                        fileExists = true;
                        status = 1;
                    }
                }

                if (fileExists)
                {
                    // An empty file is skipped, so myUserSettings keeps its previous value, which
                    // is null on the first call.
                    Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    if (stream.Length > 0)
                    {
                        Log.Presenter("Core loading UserSettings from disk");
                        myUserSettings = (UserSettings)formatter.Deserialize(stream);
                    }
                    stream.Close();

                    //Check user Settings
                    if (myUserSettings != null && myUserSettings.DivertNumber == null)
                    {
                        // A restored object whose DivertNumber is null is thrown away and replaced
                        // below by fresh settings.
                        myUserSettings = null;
                    }
                }
            }

            // Not from disk, start fresh?
            if (myUserSettings == null)
            {
                Log.Presenter("Core starting empty UserSettings");
                myUserSettings = new UserSettings();
            } // if

            // Pass our persistent flag to the UserSettings.
            myUserSettings.Persistence = myPersistence;

            // Called after Persistence is assigned, whether the object was restored or newly
            // created.
            myUserSettings.Start();

            return status;
        }

        /// <summary>
        /// Same lookup and status codes as StartUserSettings (2 for user file, 1 for common file, 0
        /// for none), but with no validity check on the restored object. Persistence is assigned
        /// after loading because that field is NonSerialized: a deserialized instance comes back
        /// with it false, since field initializers do not run during deserialization.
        /// </summary>
        public int StartGPSUserSettings()
        {
            int status = 0;
            bool fileExists = false;

            // Read the stored GPS UserSettings.
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new SettingsBinder();

            // Go persistent?
            if (myPersistence)
            {
                string filePath = Gardetix.TeldaLor.Pcsw.Presenter.GPSUserSettings.GetSettingsFilePath(true);
                if (File.Exists(filePath))  //Check whether the GPS User Settings file exists or not
                {
                    fileExists = true;
                    status = 2;
                }
                else  //if not file exists then check if in common application data.
                {
                    filePath = Gardetix.TeldaLor.Pcsw.Presenter.GPSUserSettings.GetSettingsFilePath(false);
                    if (File.Exists(filePath))  //Check whether the GPS User Settings file exists or not
                    {
                        fileExists = true;
                        status = 1;
                    }
                }

                if (fileExists)
                {
                    Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    if (stream.Length > 0)
                    {
                        Log.Presenter("Core loading GPS UserSettings from disk");
                        // Restoring through BinaryFormatter does not call the property setters, so
                        // loading does not trigger MakePersistent.
                        myGPSUserSettings = (GPSUserSettings)formatter.Deserialize(stream);
                    }
                    stream.Close();
                }
            }

            // Not from disk, start fresh?
            if (myGPSUserSettings == null)
            {
                Log.Presenter("Core starting empty GPS UserSettings");
                myGPSUserSettings = new GPSUserSettings();
            } // if

            // Pass our persistent flag to the GPS UserSettings.
            myGPSUserSettings.Persistence = myPersistence;

            myGPSUserSettings.Start();

            return status;
        }

        /// <summary>
        /// Creates the GPS center only once; each call starts it again with this core.
        /// </summary>
        public void StartGPSCenter()
        {
            // Create GPSCenter?
            if (myGPSCenter == null)
            {
                myGPSCenter = new GPSCenter();
            } // if

            myGPSCenter.Start(this);
        }

        /// <summary>
        /// Only the single path from MessageCenter.FilePath is checked, with no user or common
        /// fallback and no binder. An empty or missing file leaves the center to be created fresh
        /// below.
        /// </summary>
        public void StartMessageCenter()
        {
            // Restore MessageCenter?
            if (myPersistence)
            {
                IFormatter formatter = new BinaryFormatter();
                string filePath = MessageCenter.FilePath;
                if (File.Exists(filePath))
                {
                    Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    if (stream.Length > 0)
                    {
                        Log.Presenter("Core Reading Messages from disk");
                        myMessageCenter = (MessageCenter)formatter.Deserialize(stream);
                    }
                    stream.Close();
                }
            }

            // Startup with empty MessageCenter?
            if (myMessageCenter == null)
            {
                Log.Presenter("Core Starting empty MessageCenter");
                myMessageCenter = new MessageCenter();
            } // if

            Log.Presenter("Starting MessageCenter");
            myMessageCenter.Persistence = myPersistence;
            // The persistence flag is assigned before Start so the center starts with the core's
            // setting.
            myMessageCenter.Start(this);
        }

        

        #endregion StartSettings

        #region Start Presenters
        /// <summary>
        /// This and the other cached Start methods share one pattern: create the presenter on the
        /// first call, keep it in its field, call Start on every call, and return its View. Opening
        /// a view again therefore restarts the same presenter instance.
        /// </summary>
        public ITerminalView StartTerminalPresenter()
        {
            Log.Presenter("StartTerminalPresenter");

            if (myTerminalPresenter == null)
            {
                myTerminalPresenter = new TerminalPresenter(this);
            } // if

            myTerminalPresenter.Start();

            return myTerminalPresenter.View;
        }

        public ILogView StartLogPresenter()
        {
            Log.Presenter("StartLogPresenter");
            if (myLogPresenter == null)
            {
                myLogPresenter = new LogPresenter(this);
            } // if
            myLogPresenter.Start();
            return myLogPresenter.View;
        }

        /// <summary>
        /// Opens the HelpPage topic inside the help file at UserHelp. A new Form is passed as the
        /// owner window and is never shown.
        /// </summary>
        public void DisplyHelp(object sender, string HelpPage)
        {
            HelpNavigator hn;
            hn = HelpNavigator.Topic;
            Form form = new Form();
            Help.ShowHelp(form, UserHelp, hn, HelpPage);

        } // DisplyHelp

        public void DisplyHelpGPS(object sender, string HelpPage)
        {
            HelpNavigator hn;
            hn = HelpNavigator.Topic;
            Form form = new Form();
            
            Help.ShowHelp(form, GPSUserHelp, hn, HelpPage);

        } // DisplyHelpGPS

        public IIoctlView StartIoctlPresenter()
        {
            Log.Presenter("StartIoctlPresenter");
            if (myIoctlPresenter == null)
            {
                myIoctlPresenter = new IoctlPresenter(this);
            } // if
            myIoctlPresenter.Start();
            return myIoctlPresenter.View;
        }

        public IAboutView StartAboutPresenter()
        {
            Log.Presenter("StartAboutPresenter");
            if (myAboutPresenter == null)
            {
                myAboutPresenter = new AboutPresenter(this);
            } // if
            myAboutPresenter.Start();
            return myAboutPresenter.View;
        }

        public IDiagnosticsView StartDiagnosticsPresenter()
        {
            Log.Presenter("StartDiagnosticsPresenter");
            if (myDiagnosticsPresenter == null)
            {
                myDiagnosticsPresenter = new DiagnosticsPresenter(this);
            } // if
            myDiagnosticsPresenter.Start();
            return myDiagnosticsPresenter.View;
        }

        public ISettingsView StartSettingsPresenter()
        {
            Log.Presenter("StartSettingsPresenter");
            if (mySettingsPresenter == null)
            {
                mySettingsPresenter = new SettingsPresenter(this);
            } // if
            mySettingsPresenter.Start();
            return mySettingsPresenter.View;
        }

        internal IPerformanceView StartPerformancePresenter()
        {
            Log.Presenter("StartPerformancePresenter");
            if (myPerformancePresenter == null)
            {
                myPerformancePresenter = new PerformancePresenter(this);
            } // if
            myPerformancePresenter.Start();
            return myPerformancePresenter.View;
        }

        internal IMessagesView StartMessagesPresenter()
        {
            Log.Presenter("StartMessagesPresenter");
            if (myMessagesPresenter == null)
            {
                myMessagesPresenter = new MessagesPresenter(this);
            } // if
            myMessagesPresenter.Start();
            return myMessagesPresenter.View;
        }

        internal IUsageView StartUsagePresenter()
        {
            Log.Presenter("StartUsagePresenter");
            if (usagePresenter == null)
            {
                usagePresenter = new UsagePresenter(this);
            } // if
            usagePresenter.Start();
            return usagePresenter.View;
        }
 
        internal IConnectionPasswordView StartConnectionPasswordPresenter()
        {
            Log.Presenter("StartConnectionPasswordPresenter");
            if (connectionPasswordPresenter == null)
            {
                connectionPasswordPresenter = new ConnectionPasswordPresenter(this);
            } // if
            connectionPasswordPresenter.Start();
            return connectionPasswordPresenter.View;
        }

        /// <summary>
        /// Not cached: each call builds a new write-message presenter for the given phonebook with
        /// an empty initial text.
        /// </summary>
        internal IWriteMessageView StartWriteMessagePresenter(PhonebookCacheCollection book)
        {
            Log.Presenter("StartWriteMessagePresenter");
            WriteMessagePresenter writeMessagePresenter = new WriteMessagePresenter(this, book, string.Empty);
            writeMessagePresenter.Start();
            return writeMessagePresenter.View;
        }

        /// <summary>
        /// Not cached: each call creates a new presenter and starts it with the given parent.
        /// </summary>
        internal IWriteMessageTo_View StartWriteMessageTo_Presenter(IWriteMessagePresenter parent)
        {
            Log.Presenter("StartWriteMessageTo_Presenter");
            WriteMessageTo_Presenter writeMessageTo_Presenter = new WriteMessageTo_Presenter(this);
            writeMessageTo_Presenter.Start(parent);
            return writeMessageTo_Presenter.View;
        }

        /// <summary>
        /// Returns the center itself rather than a view. The constructor calls this, so later
        /// callers get the same started instance.
        /// </summary>
        internal PhonebookCenter StartPhonebookCenter()
        {
            Log.Presenter("StartPhonebookCenter");
            if (myPhonebookCenter == null)
            {
                myPhonebookCenter = new PhonebookCenter(this);
            } // if
            myPhonebookCenter.Start();
            return myPhonebookCenter;
        }

        internal CallListPresenter StartCallListPresenter()
        {
            Log.Presenter("StartCallListPresenter");
            if (myCallListPresenter == null)
            {
                myCallListPresenter = new CallListPresenter(this);
            } // if
            myCallListPresenter.Start();
            return myCallListPresenter;
        }

        internal PukLockPresenter StartPukLockPresenter()
        {
            Log.Presenter("StartPukLockPresenter ");
            if (myPukLockPresenter == null)
            {
                myPukLockPresenter = new PukLockPresenter(this);
            } // if
            myPukLockPresenter.Start();
            return myPukLockPresenter;
        }

        internal IPhonebookView StartPhonebookPresenter()
        {
            Log.Presenter("StartPhonebookPresenter");
            if (myPhonebookPresenter == null)
            {
                myPhonebookPresenter = new PhonebookPresenter(this);
            } // if
            myPhonebookPresenter.Start();
            return myPhonebookPresenter.View;
        } // StartPhonebookPresenter

        /// <summary>
        /// Not cached: a new presenter is created for every call and started with the initial
        /// number, name, type, the owning phonebook presenter and the caller string.
        /// </summary>
        internal IPhonebookAddNewView StartPhonebookAddNewPresenter(string initialNumber, string initialName, string initialType, PhonebookPresenter pbPresenter,string caller)
        {
            Log.Presenter("StartPhonebookAddNewPresenter");
            PhonebookAddNewPresenter presenter
                = new PhonebookAddNewPresenter(this);
            presenter.Start(initialNumber, initialName, initialType, pbPresenter, caller);
            return presenter.View;
        } // StartPhonebookAddNewPresenter

        /// <summary>
        /// Does nothing when there is no main presenter.
        /// </summary>
        public void NotifyNewSMS()
        {
            if (myMainPresenter != null)
            {
                myMainPresenter.synchronizeview();
            } // if
        }
        internal IInformationView StartInformationPresenter()
        {
            Log.Presenter("StartInformationPresenter");
            if (myInformationPresenter == null)
            {
                myInformationPresenter = new InformationPresenter(this);
            } // if
            myInformationPresenter.Start();
            return myInformationPresenter.View;
        }

        /// <summary>
        /// Setting myGPSMainPresenter here is what makes Stop run the GPS shutdown steps.
        /// </summary>
        internal IGPSMainView StartGPSPresenter()
        {
            Log.Presenter("Start GPSPresenter");
            if (myGPSMainPresenter == null)
            {
                myGPSMainPresenter = new GPSMainPresenter(this);
            } // if

            myGPSMainPresenter.Start();
            return myGPSMainPresenter.View;
        }

        /// <summary>
        /// The presenter is created with data and parent only on the first call. Later calls start
        /// the cached instance and ignore the arguments passed to them.
        /// </summary>
        internal ISettingsPreferredAddView StartPreferredAddPresenter(PreferredNetworkData data, SettingsPreferredPresenter parent)
        {
            Log.Presenter("Start SettingsPreferredAddPresenter");
            if (mySettingsPreferredAddPresenter == null)
            {
                mySettingsPreferredAddPresenter = new SettingsPreferredAddPresenter(this, data, parent);
            } // if

            mySettingsPreferredAddPresenter.Start();
            return mySettingsPreferredAddPresenter.View;
        }

        #endregion Start Presenters

        /// <summary>
        /// ApplicationData is the per-user folder and CommonApplicationData is shared by all users.
        /// The same fixed subfolder is appended to either one.
        /// </summary>
        public static string GetFilePath(bool isUserSpecific)
        {
            string folderPath;

            if (isUserSpecific)
            {
                folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            }
            else
            {
                folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            }

            folderPath += @"\Sony Calvalin\Wireless Manager";

            // Calling this creates the folder when it is missing, so even a lookup path from
            // GetSettingsFilePath has this side effect on disk.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            return folderPath;
        }

        #region Private Member Variables

        private ITheme theme;

        #endregion

        #region Theme

        public ITheme Theme
        {
            get
            {
                return theme;
            }
            set
            {
                theme = value;
            }
        }

        /// <summary>
        /// Priority is the user's theme first, then the application default, then the built-in
        /// name. For example, with UserSettings.Theme empty and ApplicationSettings.DefaultTheme
        /// set to "A", the first test fails, the second succeeds, and "A" is passed to the view.
        /// Null and empty strings are both treated as unset.
        /// </summary>
        public void BuildTheme()
        {
            string defaultThemeString = "IXNETRO";
            string imeiThemeString = this.ApplicationSettings.DefaultTheme;
            string wmThemeString = this.UserSettings.Theme;

            if (wmThemeString != null && wmThemeString.Length > 0)
            {
                defaultThemeString = wmThemeString;
            }
            else if (imeiThemeString != null && imeiThemeString.Length > 0)
            {
                defaultThemeString = imeiThemeString;
            }

            // The view turns the chosen name into the theme object that Theme returns.
            theme = myViewCore.Theme(defaultThemeString);

        }
        #endregion
        #endregion Public Methods
    }
    /// <summary>
    /// Serialized as a whole with BinaryFormatter to GPSUserSettings.bin. Serialized field names
    /// and types therefore make up the stored file format, and the NonSerialized fields are rebuilt
    /// by PresenterCore after loading.
    /// </summary>
    [Serializable]
    public class GPSUserSettings
    {

        #region Document
        #endregion Document

        #region Additional properties

        /// <summary>
        /// Explicit values are kept because the enum is stored as its number in the binary file;
        /// renumbering would change how existing files read back.
        /// </summary>
        public enum GPSUnitSettingType
        {
            Imperial = 0,
            Metric = 1
        }

        public enum GPSLocalTimeType
        {
            GPSLocalTime = 0,
            WindowsSystemTime = 1
        }

        #endregion Additional properties

        #region Private Member Variables
        private bool mySecondorMoreTimeLTOStart = true;
        private bool myLTOForHomeOnly = true;
        /// <summary>
        /// Not stored, so a deserialized instance reports false until Start is called.
        /// </summary>
        [NonSerialized]
        private bool myStarted;
        /// <summary>
        /// Not stored; after deserialization it is false until the owner assigns Persistence, so no
        /// writes happen in between.
        /// </summary>
        [NonSerialized]
        private bool myPersistence = true;
        private GPSUnitSettingType myGPSUnitSetting;
        private GPSLocalTimeType myGPSLocalTimeSetting = GPSLocalTimeType.GPSLocalTime;
        private DateTime myLTOFileDownLoadTime;
        private Gardetix.TeldaLor.Pcsw.Card.GPSMode myLastGPSMode;
        private bool myEnableDebugging = false;
        #endregion Private Member Variables

        #region Public Properties
        /// <summary>
        /// Stored with the rest of the object, so a restored instance may already have one; Start
        /// creates it only if it is missing.
        /// </summary>
        private System.Globalization.NumberFormatInfo myNumberFormatProvider;

        public System.Globalization.NumberFormatInfo NumberFormatProvider
        {
            get
            {
                return myNumberFormatProvider;
            }

        } // NumberFormatProvider

        /// <summary>
        /// This setter and every other stored-property setter save the whole object to disk at
        /// once. Setting several properties in a row therefore rewrites the file once per
        /// assignment.
        /// </summary>
        public bool LTOForHomeOnly
        {
            get
            {
                return myLTOForHomeOnly;
            }
            set
            {
                myLTOForHomeOnly = value;
                MakePersistent();
            }

        } // LTOForHomeOnly

        public bool SecondorMoreTimeLTOStart
        {
            get
            {
                return mySecondorMoreTimeLTOStart;
            }
            set
            {
                mySecondorMoreTimeLTOStart = value;
                MakePersistent();
            }

        }

        public bool EnableDebugging
        {
            get
            {
                return myEnableDebugging;
            } // get
            set
            {
                myEnableDebugging = value;
                MakePersistent();
            }
        } // EnableDebugging

        public Gardetix.TeldaLor.Pcsw.Card.GPSMode LastGPSMode
        {
            get
            {
                return myLastGPSMode;
            }
            set
            {
                myLastGPSMode = value;
                MakePersistent();
            }

        }
        public DateTime LTOFileDownLoadTime
        {
            get
            {
                return myLTOFileDownLoadTime;
            }
            set
            {
                myLTOFileDownLoadTime = value;
                MakePersistent();
            }

        } // LTOFileDownLoadTime

        public GPSLocalTimeType GPSLocalTimeSettingType
        {
            get
            {
                return myGPSLocalTimeSetting;
            }
            set
            {
                myGPSLocalTimeSetting = value;
                MakePersistent();
            }

        } // GPSLocalTimeSettingType

        /// <summary>
        /// Read-only; only Start sets it, and nothing here sets it back to false.
        /// </summary>
        public bool Started
        {
            get
            {
                return myStarted;
            }

        } // Started

        /// <summary>
        /// Assigning it does not save the object; it only controls whether later setter calls write
        /// to disk.
        /// </summary>
        public bool Persistence
        {
            get
            {
                return myPersistence;
            }
            set
            {
                myPersistence = value;
            }
        }

        public GPSUnitSettingType GPSUnitSetting
        {
            get
            {
                return myGPSUnitSetting;
            }
            set
            {
                myGPSUnitSetting = value;
                MakePersistent();
            }
        }


        #endregion Public Properties

        #region Public Methods

        #region Start/Stop Services
        /// <summary>
        /// Must run before NumberFormatProvider is used, because the provider is null on a fresh
        /// instance until this creates it.
        /// </summary>
        public void Start()
        {
            // Mark as started up and ready for business...
            myStarted = true;

            if (myNumberFormatProvider == null)
                myNumberFormatProvider = new System.Globalization.NumberFormatInfo();
            //use period as the decimal separator instead of comma for the lat/lon conversion because card driver only accepts "."
            myNumberFormatProvider.NumberDecimalSeparator = ".";

        } // Start


        #endregion Start/Stop Services


        /// <summary>
        /// Always writes to the user-specific path, even when the settings were loaded from the
        /// common file. After the first change, the next startup finds the user file and
        /// StartGPSUserSettings returns 2.
        /// </summary>
        public void MakePersistent()
        {
            if (myPersistence)
            {
                IFormatter formatter = new BinaryFormatter();
                // FileMode.Create truncates any existing file, and FileShare.None keeps other
                // openers out until Close.
                Stream stream = new FileStream(
                   GetSettingsFilePath(true), FileMode.Create,
                   FileAccess.Write, FileShare.None);

                formatter.Serialize(stream, this);
                stream.Close();

            }
        }

        /// <summary>
        /// Builds the path under the folder from PresenterCore.GetFilePath, which also creates that
        /// folder if it is missing.
        /// </summary>
        public static string GetSettingsFilePath(bool isUserSpecific)
        {
            string filePath = Gardetix.TeldaLor.Pcsw.Presenter.PresenterCore.GetFilePath(isUserSpecific)
               + "\\GPSUserSettings.bin";

            if ((filePath != null) && (File.Exists(filePath)))
            {
                // Resets the attributes of an existing file, which clears a read-only flag that
                // would otherwise make the FileMode.Create write in MakePersistent fail.
                File.SetAttributes(filePath, FileAttributes.Normal);
            }

            return filePath;
        }
        #endregion Public Methods

    } // GPSUserSettings

} // namespace Gardetix.TeldaLor.Pcsw.Presenter
