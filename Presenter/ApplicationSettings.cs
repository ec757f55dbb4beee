/*
 * Loads the program's fixed configuration once from an INI-style file, using the Win32
 * GetPrivateProfileString call, and exposes it as read-only properties. The constructor only
 * stores the file path; nothing is read until Start runs, so every property returns its type's
 * default value before then. Start fills each field from the "Default" section through ReadBoolean
 * or ReadString, and each read falls back to its own default when the key or the file is absent.
 * The SMS character set text is then turned into a small set of bit flags.
 */
using System;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	internal class ApplicationSettings
	{
		private string myApplicationName;
		/// <summary>
		/// Path given to the constructor and passed to every GetPrivateProfileString call; Start
		/// only logs when this file is missing and still reads, so every value then comes from its
		/// default.
		/// </summary>
		private string myFilename;
        private bool myEditSmsServiceCenter;
        private bool myPerformanceMeter;
        private bool myPreferredNetworks;
        private bool myRestrictCalls;
        private bool myRATAccess;
		private bool myCellBroadcast;
		private bool myMessageBearer;
		private bool myMessageValidity;
		private bool suppressSplashScreen;
        private bool allowDebugMenu;
        private bool useUcs2;
        private string helpAboutUrl;
        private string companyName;
        private string applicationVersion;
        private bool myConnectionTypeNdis;
        private bool show3GforUMTS;
        private bool showIncomingCallNotificationPreference;
        /// <summary>
        /// Bit flags built in Start from the SMSCharacterSet text: 1 when it mentions "7 bit gsm",
        /// 4 when it mentions "unicode". Start only ORs bits in and never clears this field.
        /// </summary>
        private int smsCharacterSet;
        private bool allowUserDefinedSMSCharacterSets;
        private bool voiceMailAlert;
        private string tcpWindowSize;
        private string mcciTcpWindowSizeOverride;
		private bool supportAutoConnect;
		private bool supportCallManagement;
		private string defaultTheme;
		private bool allowUserThemeSelection;
		private string googleMapsUrl;
		/// <summary>
		/// Holds the raw SMSCharacterSet text between the read and the two Contains checks in
		/// Start.
		/// </summary>
		private string temp;

		/// <summary>
		/// Win32 INI reader. It copies the value, or the given default when the key or file is
		/// missing, into retVal, truncated to fit size characters including the terminator.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        
        internal bool EditSmsServiceCenter
        {
            get { return myEditSmsServiceCenter; }
        }

        internal bool RATAccess
        {
            get { return myRATAccess; }
        }
		
		internal bool CellBroadcast
		{
			get { return myCellBroadcast; }
		}

		internal bool MessageBearer
		{
			get { return myMessageBearer; }
		}

		internal bool MessageValidity
		{
			get { return myMessageValidity; }
		}

        internal bool PerformanceMeter
        {
            get { return myPerformanceMeter; }
        }

        internal bool PreferredNetworks
        {
            get { return myPreferredNetworks; }
        }

        internal bool RestrictCalls
        {
            get { return myRestrictCalls; }
        }

        internal string ApplicationName
		{
			get { return myApplicationName; }
        }

        internal bool SuppressSplashScreen
		{
			get { return suppressSplashScreen; }
        }

        internal bool AllowDebugMenu
        {
            get { return allowDebugMenu; }
        }

        internal bool UseUcs2
        {
            get { return useUcs2; }
        }

        internal string HelpAboutUrl
        {
            get { return helpAboutUrl; }
        }

        internal string CompanyName
        {
            get { return companyName; }
        }

        internal string ApplicationVersion
        {
            get { return applicationVersion; }
        }

        internal bool ConnectionTypeNdis
        {
            get { return myConnectionTypeNdis; }
        }

        internal bool Show3GforUMTS
        {
            get { return show3GforUMTS; }
        }

        internal bool ShowIncomingCallNotificationPreference
        {
            get { return showIncomingCallNotificationPreference; }
        }

        internal int SMSCharacterSet
        {
            get { return smsCharacterSet; }
        }

        internal bool AllowUserDefinedSMSCharacterSets
        {
            get { return allowUserDefinedSMSCharacterSets; }
        }

        internal bool VoiceMailAlert
        {
            get { return voiceMailAlert; }
        }

        internal string TCPWindowSize
        {
            get { return tcpWindowSize; }
        }

        internal string MCCITcpWindowSizeOverride
        {
            get { return mcciTcpWindowSizeOverride; }
        }

		internal bool SupportAutoConnect
		{
			get { return supportAutoConnect; }
		}

		internal bool SupportCallManagement
		{
			get { return supportCallManagement; }
		}

		internal string DefaultTheme
		{
			get { return defaultTheme; }
		}

		internal bool AllowUserThemeSelection
		{
			get { return allowUserThemeSelection; }
		}

		internal string GoogleMapsURL
		{
			get { return googleMapsUrl; }
		}

		/// <summary>
		/// Only records the path; call Start before reading any property.
		/// </summary>
		internal ApplicationSettings(string filename)
        {
            myFilename = filename;
        }

        internal void Start()
        {
            // A missing file is logged but not fatal: the reads below still run and every field
            // receives its default.
            if (!File.Exists(myFilename))
            {
                Log.Error("ApplicationSettings cannot open " + myFilename);
            }

            // Every key lives in the "Default" section. A false default here means the feature
            // stays off unless the file sets the key to something other than "0".
            myEditSmsServiceCenter		  = ReadBoolean("Default", "EditSmsServiceCenter", false);
            myPerformanceMeter			  = ReadBoolean("Default", "PerformanceMeter", false);
            myPreferredNetworks			  = ReadBoolean("Default", "PreferredNetworks", true);
            myRestrictCalls				  = ReadBoolean("Default", "RestrictCalls", false);
            myRATAccess					  = ReadBoolean("Default", "RATAccess", true);
			myCellBroadcast				  = ReadBoolean("Default", "CellBroadcast", false);
			myMessageBearer				  = ReadBoolean("Default", "MessageBearer", false);
			myMessageValidity			  = ReadBoolean("Default", "MessageValidity", false);
			suppressSplashScreen		  = ReadBoolean("Default", "SuppressSplashScreen", false);
            allowDebugMenu				  = ReadBoolean("Default", "AllowDebugMenu", false);
            useUcs2						  = ReadBoolean("Default", "UseUCS2", true);
            myConnectionTypeNdis		  = ReadBoolean("Default", "ConnectionTypeNdis", true);
            show3GforUMTS				  = ReadBoolean("Default", "Show3GforUMTS", false);
            showIncomingCallNotificationPreference = ReadBoolean("Default", "ShowIncomingCallNotificationPreference", true);
            allowUserDefinedSMSCharacterSets       = ReadBoolean("Default", "AllowUserDefinedSMSCharacterSets", false);
            voiceMailAlert							= ReadBoolean("Default", "VoiceMailAlert", false);
			supportAutoConnect						= ReadBoolean("Default", "SupportAutoConnect", false);
			supportCallManagement					= ReadBoolean("Default", "SupportCallManagement", false);
			allowUserThemeSelection                 = ReadBoolean("Default", "AllowUserThemeSelection", true);

			myApplicationName			= ReadString("Default", "ApplicationName", "Wireless Manager 5");
            helpAboutUrl                = ReadString("Default", "HelpAboutUrl", "http://www.vendor.example");
            companyName                 = ReadString("Default", "CompanyName", "Contoso Mobile");
            // With no ApplicationVersion key, the version of the executing assembly is used,
            // formatted by Version.ToString.
            applicationVersion			= ReadString("Default", "ApplicationVersion", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // These keys default to empty strings, so callers must handle an empty value as "not
            // configured".
            tcpWindowSize				= ReadString("Default", "TCPWindowSize", string.Empty);
			mcciTcpWindowSizeOverride	= ReadString("Default", "MCCITcpWindowSizeOverride", string.Empty);
			defaultTheme				= ReadString("Default", "DefaultTheme", string.Empty);
			googleMapsUrl				= ReadString("Default", "GoogleMapsURL", string.Empty);

			// The default "7 Bit GSM & Unicode" matches both checks below: 1 | 4 gives 5. A value
			// such as "Unicode" gives 4. Text matching neither leaves the field at 0. Lower-casing
			// makes the match case-insensitive.
			temp = ReadString("Default", "SMSCharacterSet", "7 Bit GSM & Unicode");
            if(temp.ToLower().Contains("7 bit gsm"))
            {
                smsCharacterSet |= 1;
            }
            if (temp.ToLower().Contains("unicode"))
            {
                smsCharacterSet |= 4;
            }
        }

        /// <summary>
        /// Reads one key with a 255-character buffer, so longer values come back cut to at most 254
        /// characters.
        /// </summary>
        private string ReadString(string section, string key, string defaultString)
        {
            StringBuilder retVal = new StringBuilder(255);
            GetPrivateProfileString(section, key, defaultString, retVal, 255, myFilename);
            return retVal.ToString();
        }

        /// <summary>
        /// Converts the bool default to "1" or "0" so the API can return it as text when the key is
        /// missing, then parses the result.
        /// </summary>
        private bool ReadBoolean(string section, string key, bool defaultBoolean)
        {
            StringBuilder retVal = new StringBuilder(255);
            string defaultString;
            if (defaultBoolean)
            {
                defaultString = "1";
            }
            else
            {
                defaultString = "0";
            }
            GetPrivateProfileString(section, key, defaultString, retVal, 255, myFilename);
            string returnValue = retVal.ToString();
            bool returnBoolean;
            // Only the exact text "0" yields false. Any other value, such as "false", "no" or "
            // 0", yields true.
            if (returnValue == "0")
            {
                returnBoolean = false;
            }
            else
            {
                returnBoolean = true;
            }
            return returnBoolean;
        }
	}
}
