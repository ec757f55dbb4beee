/*
 * Presenter contract behind the main window. Click methods carry user commands; those that open
 * another window return that window's view interface, and those that start external programs or
 * help pages return a Process. Get-only properties expose radio, connection, SIM, messaging and
 * traffic state to the view, while a few settable members such as ForceMainView, ConnectionFailed
 * and STKDisplayFlag let the view write state back. CardCore and PresenterCore expose the shared
 * objects behind the presenter.
 */
using Gardetix.TeldaLor.Pcsw.Card;
using System.Diagnostics;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	public interface IMainPresenter 
	{
		bool IsGPSDisplay { get;}
        bool SetOperatorInProcess { get; set; }
		MainRoot Main { get;}

		void ClickButtonClose();
		void ClickButtonMinimize();

		// only need to return the view
		ITerminalView	ClickMenuDebugTerminal();
		ILogView		ClickMenuDebugLog();
		IIoctlView		ClickMenuDebugIoctl();
		IMessagesView	ClickMenuViewMessages();
		/// <summary>
		/// These answers pair with STKDisplayFlag, STKDisplayResult and STKDisplayMessage declared
		/// below.
		/// </summary>
		void			SendSTKDisplayOK();
		void			SendSTKDisplayCancel();
		IMessagesView	ClickButtonMessages();
		IAboutView		ClickMenuHelpAbout();
		IDiagnosticsView ClickMenuHelpDiagnostics();
		object ClickMenuHelp(object sender, string HelpPage);
		object ClickMenuHelpForThisWindow();
		void ClickButtonConnect();
		void ClickButtonEnableRadio();
		void ClickCheckBoxAlwaysEnableRadio(bool always);
		/// <summary>
		/// Both take a pixel position and return the view to show; IMainView.Restart takes the same
		/// pair.
		/// </summary>
		IMainView ClickButtonMiniView(int pixelX, int pixelY);
		IMainView ClickButtonMainView(int pixelX, int pixelY);
		void ClickMenuDebugSaveLog(string fileName);
		ISettingsView ClickMenuViewSettings();
		IPerformanceView ClickMenuViewPerformance();
		IInformationView ClickMenuViewInformation();
		void ClickMenuViewIncomingCallLog();
		IPhonebookView ClickButtonPhonebook();
		IPhonebookView ClickMenuViewPhonebook();
		IUsageView ClickMenuViewUsageSummary();
		IGPSMainView ClickMenuGPS();

		/// <summary>
		/// Return System.Diagnostics.Process objects instead of view interfaces.
		/// </summary>
		Process ClickButtonVpn();
		Process ClickButtonLaunchBtn1();
		Process ClickButtonLaunchBtn2();
		Process ClickButtonLaunchBtn3();

		Process ClickMenuHelpSystemInformation();
		Process ClickMenuHelpFeedback();
		Process ClickMenuHelpFirmwareUpdates();
		Process ClickMenuHelpManagerUpdates();
		ISettingsView	ClickButtonSettings();

		SignalStrengthImageIdentifier SignalImageIndex { get;}
		/// <summary>
		/// Settable, unlike most state here, so the view can write this flag back.
		/// </summary>
		bool	ForceMainView	{ get;set;}
		bool	ShowPerformanceMeter	{ get;}
		bool	ShowIncomingCallList	{get;}
		bool	NewMessage{ get;}
		bool	NewVoicemail{get;}
		string	ActiveProfile{ get; }
		bool	PlayNotifySound { get; set;}
		string	MessageSoundFile{ get;}
		RadioState		GsmRadioState { get;}
		ConnectButtonState	GsmConnectButtonState { get;}
		bool	GsmConnected {get;}		
		/// <summary>
		/// Settable redraw flag; keep the lowercase name exactly when implementing.
		/// </summary>
		bool	blnRedraw	{ get; set;}
		bool	IsConnecting{ get; }
		
		/// <summary>
		/// Connection failure details are settable together: failure flag, CME error code and SM
		/// cause.
		/// </summary>
		bool	ConnectionFailed{ get; set;}
		CmeeErrorCodes	ConnectionCMEError{ get; set;}
		SMCauses	ConnectionSMCause{ get; set;}
		int		WDisabled {get; }
		ConnectionState	ConnectionState{ get; }


		ServiceType		GsmServiceType { get;}
		bool	GsmHasService{ get;}
		SignalStrength	GsmBars { get; }
		string	GsmOperatorName { get;}
		string	GsmOperatorNameSplit(string source);
		bool	ShowMenuRadioDisable{ get; }
		bool	ShowMenuRadioEnable { get;}
		bool	ShowEnableRadioButton { get;}
		bool	ShowCheckBoxAlways { get;}
		/// <summary>
		/// STK display state: flag and result are settable, while the message text is read-only.
		/// </summary>
		bool	STKDisplayFlag { get; set; }
		bool	STKDisplayResult { get;set;}
		string	STKDisplayMessage { get;}
		
		ulong	TotalSeconds { get;}
		UserSettings GetUserSettings { get; }

		// statistics
		ulong	RxBytes { get;	}
		ulong	TxBytes { get; }
		ulong	RxRate { get; }
		ulong	TxRate { get; }
		/// <summary>
		/// Formatted string counterparts of the raw ulong counters and rates above.
		/// </summary>
		string	RxFormattedBytes { get; } 
		string	TxFormattedBytes { get; } 
		string	RxFormattedRate { get;} 
		string	TxFormattedRate { get; }
 
		bool	CardCommunicating{ get;}
		/// <summary>
		/// SIM lock state as a LockType, with separate PIN-locked, PUK-locked and unlocking flags.
		/// </summary>
		LockType	SimLock { get;}
		bool	IsSimPinLocked{ get;}
		bool	IsSimPukLocked { get;}
		bool	IsSimUnlocking { get;}
		bool	EnableButtonOk{ get;}
		string	Pin { get;}

		// just in case the user has loaded other drivers
		bool	SuppressSplashScreen { get;}

		// allow application names to be changed
		string	ApplicationName{ get; }
		string	CompanyName{ get; }

		// signal to all observers that the application is stopping
		bool	Closing{ get; }

		// enable/disable Debug Tools
		bool AllowDebugMenu { get; }

		// is the SIM card inbox full?
		// signal to user
		bool	SimInboxIsFull { get;}

		bool Autolaunched { get; set; }
 
		// methods
		void	ClickButtonOk();
		/// <summary>
		/// Input side of PIN entry, used alongside Pin, EnableButtonOk and ClickButtonOk.
		/// </summary>
		void	PinChanged(string pin);
		bool PressKey(char key);
		string GetDefaultWebBrowser();
		string GetDefaultEMailClient();
		
		int		GetSimInboxUnreadSimMessageCount();

		string		ApplicationVersion { get;}

		// public properties
		// make all necessary properties available to this class
		ICardCore CardCore { get; }

		// implement public get property of PresenterCore object
		PresenterCore PresenterCore { get;}

		// signals GsmPowerCtrl that the window is closed
		void WDisableWarningClosed();
	}
}
