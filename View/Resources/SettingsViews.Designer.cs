namespace Gardetix.TeldaLor.Pcsw.View.Resources
{
    // Note: StronglyTypedResourceBuilder has been used to generate this class

    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    ///  A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class SettingsViews
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal SettingsViews()
        {
        }

        /// <summary>
        ///  Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    var manager = new ResourceManager("Gardetix.TeldaLor.Pcsw.View.Resources.SettingsViews", typeof(SettingsViews).Assembly);
                    resourceMan = manager;
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///  Overrides the current thread's CurrentUICulture property for all resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }

            set
            {
                resourceCulture = value;
            }
        }

        internal static string AdvancedProfileView_Button_Cancel
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Button_Cancel", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Button_Ok
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Button_Ok", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_CheckBox_AuthenticationCHAP
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_CheckBox_AuthenticationCHAP", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_CheckBox_AuthenticationMSCHAP
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_CheckBox_AuthenticationMSCHAP", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_CheckBox_AuthenticationMSCHAPv2
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_CheckBox_AuthenticationMSCHAPv2", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_CheckBox_AuthenticationNone
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_CheckBox_AuthenticationNone", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_CheckBox_AuthenticationPAP
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_CheckBox_AuthenticationPAP", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_CheckBox_EnableDataCompression
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_CheckBox_EnableDataCompression", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_CheckBox_EnableHeaderCompression
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_CheckBox_EnableHeaderCompression", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_CheckBox_TransparentMode
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_CheckBox_TransparentMode", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Groupbox_DNS
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Groupbox_DNS", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_GroupBox_QosConnectionMode
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_GroupBox_QosConnectionMode", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Label_AuthenticationCaption
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Label_AuthenticationCaption", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Label_DNS
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Label_DNS", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Label_DnsCaption
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Label_DnsCaption", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Label_IpAddress
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Label_IpAddress", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Label_IpCaption
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Label_IpCaption", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Label_QosCaption
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Label_QosCaption", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Label_QosPreferredSpeed
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Label_QosPreferredSpeed", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Label_SecDNS
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Label_SecDNS", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_RadioButton_Analog
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_RadioButton_Analog", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_RadioButton_DnsObtainAutomatically
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_RadioButton_DnsObtainAutomatically", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_RadioButton_DnsUseFollowingAddress
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_RadioButton_DnsUseFollowingAddress", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_RadioButton_IpObtainAutomatically
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_RadioButton_IpObtainAutomatically", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_RadioButton_IpUseFollowingAddress
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_RadioButton_IpUseFollowingAddress", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_RadioButton_ISDNV110
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_RadioButton_ISDNV110", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_RadioButton_ISDNV120
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_RadioButton_ISDNV120", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Tab_Authentication
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Tab_Authentication", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Tab_Compression
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Tab_Compression", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Tab_Dns
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Tab_Dns", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Tab_Ip
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Tab_Ip", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Tab_QOS
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Tab_QOS", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_Title
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_Title", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_ToolTip_CheckBox_EnableDataCompression
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_ToolTip_CheckBox_EnableDataCompression", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_ToolTip_CheckBox_EnableHeaderCompression
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_ToolTip_CheckBox_EnableHeaderCompression", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_ToolTip_RadioButton_AuthenticationCHAP
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_ToolTip_RadioButton_AuthenticationCHAP", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_ToolTip_RadioButton_AuthenticationMSCHAP
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_ToolTip_RadioButton_AuthenticationMSCHAP", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_ToolTip_RadioButton_AuthenticationMSCHAPv2
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_ToolTip_RadioButton_AuthenticationMSCHAPv2", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_ToolTip_RadioButton_AuthenticationNone
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_ToolTip_RadioButton_AuthenticationNone", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_ToolTip_RadioButton_AuthenticationPAP
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_ToolTip_RadioButton_AuthenticationPAP", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_ToolTip_RadioButton_DnsObtainAutomatically
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_ToolTip_RadioButton_DnsObtainAutomatically", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_ToolTip_RadioButton_DnsUseFollowingAddress
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_ToolTip_RadioButton_DnsUseFollowingAddress", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_ToolTip_RadioButton_IpObtainAutomatically
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_ToolTip_RadioButton_IpObtainAutomatically", resourceCulture);
            }
        }

        internal static string AdvancedProfileView_ToolTip_RadioButton_IpUseFollowingAddress
        {
            get
            {
                return ResourceManager.GetString("AdvancedProfileView_ToolTip_RadioButton_IpUseFollowingAddress", resourceCulture);
            }
        }

        internal static string BandView_DropDownItems_SelectBands_1800MHz
        {
            get
            {
                return ResourceManager.GetString("BandView_DropDownItems_SelectBands_1800MHz", resourceCulture);
            }
        }

        internal static string BandView_DropDownItems_SelectBands_1900MHz
        {
            get
            {
                return ResourceManager.GetString("BandView_DropDownItems_SelectBands_1900MHz", resourceCulture);
            }
        }

        internal static string BandView_DropDownItems_SelectBands_850_1900MHz
        {
            get
            {
                return ResourceManager.GetString("BandView_DropDownItems_SelectBands_850_1900MHz", resourceCulture);
            }
        }

        internal static string BandView_DropDownItems_SelectBands_850MHz
        {
            get
            {
                return ResourceManager.GetString("BandView_DropDownItems_SelectBands_850MHz", resourceCulture);
            }
        }

        internal static string BandView_DropDownItems_SelectBands_900_1800MHZ
        {
            get
            {
                return ResourceManager.GetString("BandView_DropDownItems_SelectBands_900_1800MHZ", resourceCulture);
            }
        }

        internal static string BandView_DropDownItems_SelectBands_900MHz
        {
            get
            {
                return ResourceManager.GetString("BandView_DropDownItems_SelectBands_900MHz", resourceCulture);
            }
        }

        internal static string BandView_Label_SelectFrequencyBands
        {
            get
            {
                return ResourceManager.GetString("BandView_Label_SelectFrequencyBands", resourceCulture);
            }
        }

        internal static string BandView_Title
        {
            get
            {
                return ResourceManager.GetString("BandView_Title", resourceCulture);
            }
        }

        internal static string BandView_ToolTip_ComboBox_SelectFrequencyBand
        {
            get
            {
                return ResourceManager.GetString("BandView_ToolTip_ComboBox_SelectFrequencyBand", resourceCulture);
            }
        }

        internal static string BlankPanel_Button_Apply
        {
            get
            {
                return ResourceManager.GetString("BlankPanel_Button_Apply", resourceCulture);
            }
        }

        internal static string BlankPanel_Button_Cancel
        {
            get
            {
                return ResourceManager.GetString("BlankPanel_Button_Cancel", resourceCulture);
            }
        }

        internal static string BlankPanel_Button_Help
        {
            get
            {
                return ResourceManager.GetString("BlankPanel_Button_Help", resourceCulture);
            }
        }

        internal static string BlankPanel_Button_OK
        {
            get
            {
                return ResourceManager.GetString("BlankPanel_Button_OK", resourceCulture);
            }
        }

        internal static string CurrentView_Button_Retrieve
        {
            get
            {
                return ResourceManager.GetString("CurrentView_Button_Retrieve", resourceCulture);
            }
        }

        internal static string CurrentView_Button_Set
        {
            get
            {
                return ResourceManager.GetString("CurrentView_Button_Set", resourceCulture);
            }
        }

        internal static string CurrentView_CheckBox_AutomaticallyChooseNetwork
        {
            get
            {
                return ResourceManager.GetString("CurrentView_CheckBox_AutomaticallyChooseNetwork", resourceCulture);
            }
        }

        internal static string CurrentView_Label_CurrentNetwork
        {
            get
            {
                return ResourceManager.GetString("CurrentView_Label_CurrentNetwork", resourceCulture);
            }
        }

        internal static string CurrentView_Label_SelectNetwork
        {
            get
            {
                return ResourceManager.GetString("CurrentView_Label_SelectNetwork", resourceCulture);
            }
        }

        internal static string CurrentView_Title
        {
            get
            {
                return ResourceManager.GetString("CurrentView_Title", resourceCulture);
            }
        }

        internal static string CurrentView_ToolTip_Button_Retrieve
        {
            get
            {
                return ResourceManager.GetString("CurrentView_ToolTip_Button_Retrieve", resourceCulture);
            }
        }

        internal static string CurrentView_ToolTip_Button_Set
        {
            get
            {
                return ResourceManager.GetString("CurrentView_ToolTip_Button_Set", resourceCulture);
            }
        }

        internal static string CurrentView_ToolTip_CheckBox_AutomaticallyChooseNetwork
        {
            get
            {
                return ResourceManager.GetString("CurrentView_ToolTip_CheckBox_AutomaticallyChooseNetwork", resourceCulture);
            }
        }

        internal static string CurrentView_ToolTip_Label_CurrentNetwork
        {
            get
            {
                return ResourceManager.GetString("CurrentView_ToolTip_Label_CurrentNetwork", resourceCulture);
            }
        }

        internal static string DivertView_Button_Retrieve
        {
            get
            {
                return ResourceManager.GetString("DivertView_Button_Retrieve", resourceCulture);
            }
        }

        internal static string DivertView_CheckBox_Always
        {
            get
            {
                return ResourceManager.GetString("DivertView_CheckBox_Always", resourceCulture);
            }
        }

        internal static string DivertView_CheckBox_Intl
        {
            get
            {
                return ResourceManager.GetString("DivertView_CheckBox_Intl", resourceCulture);
            }
        }

        internal static string DivertView_CheckBox_NoReply
        {
            get
            {
                return ResourceManager.GetString("DivertView_CheckBox_NoReply", resourceCulture);
            }
        }

        internal static string DivertView_CheckBox_NotReachable
        {
            get
            {
                return ResourceManager.GetString("DivertView_CheckBox_NotReachable", resourceCulture);
            }
        }

        internal static string DivertView_CheckBox_WhenBusy
        {
            get
            {
                return ResourceManager.GetString("DivertView_CheckBox_WhenBusy", resourceCulture);
            }
        }

        internal static string DivertView_GroupBox_SelectCallType
        {
            get
            {
                return ResourceManager.GetString("DivertView_GroupBox_SelectCallType", resourceCulture);
            }
        }

        internal static string DivertView_GroupBox_WhenToForwardCalls
        {
            get
            {
                return ResourceManager.GetString("DivertView_GroupBox_WhenToForwardCalls", resourceCulture);
            }
        }

        internal static string DivertView_Label_Retrieve
        {
            get
            {
                return ResourceManager.GetString("DivertView_Label_Retrieve", resourceCulture);
            }
        }

        internal static string DivertView_RadioButton_AllCalls
        {
            get
            {
                return ResourceManager.GetString("DivertView_RadioButton_AllCalls", resourceCulture);
            }
        }

        internal static string DivertView_Title
        {
            get
            {
                return ResourceManager.GetString("DivertView_Title", resourceCulture);
            }
        }

        internal static string DivertView_ToolTip_Button_Retrieve
        {
            get
            {
                return ResourceManager.GetString("DivertView_ToolTip_Button_Retrieve", resourceCulture);
            }
        }

        internal static string DivertView_ToolTip_CheckBox_Always
        {
            get
            {
                return ResourceManager.GetString("DivertView_ToolTip_CheckBox_Always", resourceCulture);
            }
        }

        internal static string DivertView_ToolTip_CheckBox_NoReply
        {
            get
            {
                return ResourceManager.GetString("DivertView_ToolTip_CheckBox_NoReply", resourceCulture);
            }
        }

        internal static string DivertView_ToolTip_CheckBox_NotReachable
        {
            get
            {
                return ResourceManager.GetString("DivertView_ToolTip_CheckBox_NotReachable", resourceCulture);
            }
        }

        internal static string DivertView_ToolTip_CheckBox_WhenBusy
        {
            get
            {
                return ResourceManager.GetString("DivertView_ToolTip_CheckBox_WhenBusy", resourceCulture);
            }
        }

        internal static string DivertView_ToolTip_RadioButton_Data
        {
            get
            {
                return ResourceManager.GetString("DivertView_ToolTip_RadioButton_Data", resourceCulture);
            }
        }

        internal static string DivertView_ToolTip_RadioButton_Fax
        {
            get
            {
                return ResourceManager.GetString("DivertView_ToolTip_RadioButton_Fax", resourceCulture);
            }
        }

        internal static string DivertView_ToolTip_RadioButton_Voice
        {
            get
            {
                return ResourceManager.GetString("DivertView_ToolTip_RadioButton_Voice", resourceCulture);
            }
        }

        internal static string FlashView_Button_FreeMemory
        {
            get
            {
                return ResourceManager.GetString("FlashView_Button_FreeMemory", resourceCulture);
            }
        }

        internal static string FlashView_Button_RestoreInstall
        {
            get
            {
                return ResourceManager.GetString("FlashView_Button_RestoreInstall", resourceCulture);
            }
        }

        internal static string FlashView_Label_FreeMemoryCaption
        {
            get
            {
                return ResourceManager.GetString("FlashView_Label_FreeMemoryCaption", resourceCulture);
            }
        }

        internal static string FlashView_Label_PageCaption
        {
            get
            {
                return ResourceManager.GetString("FlashView_Label_PageCaption", resourceCulture);
            }
        }

        internal static string FlashView_Label_RestoreInstallCaption
        {
            get
            {
                return ResourceManager.GetString("FlashView_Label_RestoreInstallCaption", resourceCulture);
            }
        }

        internal static string FlashView_Title
        {
            get
            {
                return ResourceManager.GetString("FlashView_Title", resourceCulture);
            }
        }

        internal static string FlashView_ToolTip_FreeMemory
        {
            get
            {
                return ResourceManager.GetString("FlashView_ToolTip_FreeMemory", resourceCulture);
            }
        }

        internal static string FlashView_ToolTip_RestoreInstall
        {
            get
            {
                return ResourceManager.GetString("FlashView_ToolTip_RestoreInstall", resourceCulture);
            }
        }

        internal static string LaunchView_Button_Browse
        {
            get
            {
                return ResourceManager.GetString("LaunchView_Button_Browse", resourceCulture);
            }
        }

        internal static string LaunchView_Button_EmailClient
        {
            get
            {
                return ResourceManager.GetString("LaunchView_Button_EmailClient", resourceCulture);
            }
        }

        internal static string LaunchView_Button_WebBrowser
        {
            get
            {
                return ResourceManager.GetString("LaunchView_Button_WebBrowser", resourceCulture);
            }
        }

        internal static string LaunchView_CheckBox_LauchAutomatically
        {
            get
            {
                return ResourceManager.GetString("LaunchView_CheckBox_LauchAutomatically", resourceCulture);
            }
        }

        internal static string LaunchView_Label_CustomIcon
        {
            get
            {
                return ResourceManager.GetString("LaunchView_Label_CustomIcon", resourceCulture);
            }
        }

        internal static string LaunchView_Label_TargetArguments
        {
            get
            {
                return ResourceManager.GetString("LaunchView_Label_TargetArguments", resourceCulture);
            }
        }

        internal static string LaunchView_Label_TargetExecutable
        {
            get
            {
                return ResourceManager.GetString("LaunchView_Label_TargetExecutable", resourceCulture);
            }
        }

        internal static string LaunchView_RadioButton_Button1
        {
            get
            {
                return ResourceManager.GetString("LaunchView_RadioButton_Button1", resourceCulture);
            }
        }

        internal static string LaunchView_RadioButton_Button2
        {
            get
            {
                return ResourceManager.GetString("LaunchView_RadioButton_Button2", resourceCulture);
            }
        }

        internal static string LaunchView_RadioButton_Button3
        {
            get
            {
                return ResourceManager.GetString("LaunchView_RadioButton_Button3", resourceCulture);
            }
        }

        internal static string LaunchView_Title
        {
            get
            {
                return ResourceManager.GetString("LaunchView_Title", resourceCulture);
            }
        }

        internal static string LaunchView_ToolTip_Button_BrowseExecutables
        {
            get
            {
                return ResourceManager.GetString("LaunchView_ToolTip_Button_BrowseExecutables", resourceCulture);
            }
        }

        internal static string LaunchView_ToolTip_Button_BrowseIcons
        {
            get
            {
                return ResourceManager.GetString("LaunchView_ToolTip_Button_BrowseIcons", resourceCulture);
            }
        }

        internal static string LaunchView_ToolTip_Button_EmailClient
        {
            get
            {
                return ResourceManager.GetString("LaunchView_ToolTip_Button_EmailClient", resourceCulture);
            }
        }

        internal static string LaunchView_ToolTip_Button_WebBrowser
        {
            get
            {
                return ResourceManager.GetString("LaunchView_ToolTip_Button_WebBrowser", resourceCulture);
            }
        }

        internal static string LaunchView_ToolTip_CheckBox_LauchAutomatically
        {
            get
            {
                return ResourceManager.GetString("LaunchView_ToolTip_CheckBox_LauchAutomatically", resourceCulture);
            }
        }

        internal static string LaunchView_ToolTip_RadioButton_Button1
        {
            get
            {
                return ResourceManager.GetString("LaunchView_ToolTip_RadioButton_Button1", resourceCulture);
            }
        }

        internal static string LaunchView_ToolTip_RadioButton_Button2
        {
            get
            {
                return ResourceManager.GetString("LaunchView_ToolTip_RadioButton_Button2", resourceCulture);
            }
        }

        internal static string LaunchView_ToolTip_RadioButton_Button3
        {
            get
            {
                return ResourceManager.GetString("LaunchView_ToolTip_RadioButton_Button3", resourceCulture);
            }
        }

        internal static string LaunchView_ToolTip_TextBox_CustomIcon
        {
            get
            {
                return ResourceManager.GetString("LaunchView_ToolTip_TextBox_CustomIcon", resourceCulture);
            }
        }

        internal static string LaunchView_ToolTip_TextBox_TargetArguments
        {
            get
            {
                return ResourceManager.GetString("LaunchView_ToolTip_TextBox_TargetArguments", resourceCulture);
            }
        }

        internal static string LaunchView_ToolTip_TextBox_TargetExecutable
        {
            get
            {
                return ResourceManager.GetString("LaunchView_ToolTip_TextBox_TargetExecutable", resourceCulture);
            }
        }

        internal static string LockView_Button_ChangePhoneLockCode
        {
            get
            {
                return ResourceManager.GetString("LockView_Button_ChangePhoneLockCode", resourceCulture);
            }
        }

        internal static string LockView_Button_ChangePin
        {
            get
            {
                return ResourceManager.GetString("LockView_Button_ChangePin", resourceCulture);
            }
        }

        internal static string LockView_GroupBox_PhoneLock
        {
            get
            {
                return ResourceManager.GetString("LockView_GroupBox_PhoneLock", resourceCulture);
            }
        }

        internal static string LockView_GroupBox_SimLock
        {
            get
            {
                return ResourceManager.GetString("LockView_GroupBox_SimLock", resourceCulture);
            }
        }

        internal static string LockView_Label_ConfirmNewLockCode
        {
            get
            {
                return ResourceManager.GetString("LockView_Label_ConfirmNewLockCode", resourceCulture);
            }
        }

        internal static string LockView_Label_ConfirmSimPin
        {
            get
            {
                return ResourceManager.GetString("LockView_Label_ConfirmSimPin", resourceCulture);
            }
        }

        internal static string LockView_Label_CurrentLockCode
        {
            get
            {
                return ResourceManager.GetString("LockView_Label_CurrentLockCode", resourceCulture);
            }
        }

        internal static string LockView_Label_CurrentPin
        {
            get
            {
                return ResourceManager.GetString("LockView_Label_CurrentPin", resourceCulture);
            }
        }

        internal static string LockView_Label_NewLockCode
        {
            get
            {
                return ResourceManager.GetString("LockView_Label_NewLockCode", resourceCulture);
            }
        }

        internal static string LockView_Label_NewSimPin
        {
            get
            {
                return ResourceManager.GetString("LockView_Label_NewSimPin", resourceCulture);
            }
        }

        internal static string LockView_RadioButton_Auto
        {
            get
            {
                return ResourceManager.GetString("LockView_RadioButton_Auto", resourceCulture);
            }
        }

        internal static string LockView_RadioButton_Off
        {
            get
            {
                return ResourceManager.GetString("LockView_RadioButton_Off", resourceCulture);
            }
        }

        internal static string LockView_RadioButton_On
        {
            get
            {
                return ResourceManager.GetString("LockView_RadioButton_On", resourceCulture);
            }
        }

        internal static string LockView_Title
        {
            get
            {
                return ResourceManager.GetString("LockView_Title", resourceCulture);
            }
        }

        internal static string LockView_ToolTip_Button_ChangePhoneLockCode
        {
            get
            {
                return ResourceManager.GetString("LockView_ToolTip_Button_ChangePhoneLockCode", resourceCulture);
            }
        }

        internal static string LockView_ToolTip_Button_ChangeSimPin
        {
            get
            {
                return ResourceManager.GetString("LockView_ToolTip_Button_ChangeSimPin", resourceCulture);
            }
        }

        internal static string LockView_ToolTip_RadioButton_PhoneAuto
        {
            get
            {
                return ResourceManager.GetString("LockView_ToolTip_RadioButton_PhoneAuto", resourceCulture);
            }
        }

        internal static string LockView_ToolTip_RadioButton_PhoneOff
        {
            get
            {
                return ResourceManager.GetString("LockView_ToolTip_RadioButton_PhoneOff", resourceCulture);
            }
        }

        internal static string LockView_ToolTip_RadioButton_PhoneOn
        {
            get
            {
                return ResourceManager.GetString("LockView_ToolTip_RadioButton_PhoneOn", resourceCulture);
            }
        }

        internal static string LockView_ToolTip_RadioButton_SimOff
        {
            get
            {
                return ResourceManager.GetString("LockView_ToolTip_RadioButton_SimOff", resourceCulture);
            }
        }

        internal static string LockView_ToolTip_RadioButton_SimOn
        {
            get
            {
                return ResourceManager.GetString("LockView_ToolTip_RadioButton_SimOn", resourceCulture);
            }
        }

        internal static string LockView_ToolTip_TextBox_ConfirmNewPhoneLockCode
        {
            get
            {
                return ResourceManager.GetString("LockView_ToolTip_TextBox_ConfirmNewPhoneLockCode", resourceCulture);
            }
        }

        internal static string LockView_ToolTip_TextBox_ConfirmSimPin
        {
            get
            {
                return ResourceManager.GetString("LockView_ToolTip_TextBox_ConfirmSimPin", resourceCulture);
            }
        }

        internal static string LockView_ToolTip_TextBox_CurrentPhoneLockCode
        {
            get
            {
                return ResourceManager.GetString("LockView_ToolTip_TextBox_CurrentPhoneLockCode", resourceCulture);
            }
        }

        internal static string LockView_ToolTip_TextBox_CurrentSimPin
        {
            get
            {
                return ResourceManager.GetString("LockView_ToolTip_TextBox_CurrentSimPin", resourceCulture);
            }
        }

        internal static string LockView_ToolTip_TextBox_NewPhoneLockCode
        {
            get
            {
                return ResourceManager.GetString("LockView_ToolTip_TextBox_NewPhoneLockCode", resourceCulture);
            }
        }

        internal static string LockView_ToolTip_TextBox_NewSimPin
        {
            get
            {
                return ResourceManager.GetString("LockView_ToolTip_TextBox_NewSimPin", resourceCulture);
            }
        }

        internal static string MessagesView_CheckBox_7BitGsm
        {
            get
            {
                return ResourceManager.GetString("MessagesView_CheckBox_7BitGsm", resourceCulture);
            }
        }

        internal static string MessagesView_CheckBox_EnableReception
        {
            get
            {
                return ResourceManager.GetString("MessagesView_CheckBox_EnableReception", resourceCulture);
            }
        }

        internal static string MessagesView_CheckBox_MoveMessages
        {
            get
            {
                return ResourceManager.GetString("MessagesView_CheckBox_MoveMessages", resourceCulture);
            }
        }

        internal static string MessagesView_CheckBox_PlaySound
        {
            get
            {
                return ResourceManager.GetString("MessagesView_CheckBox_PlaySound", resourceCulture);
            }
        }

        internal static string MessagesView_CheckBoxUnicode
        {
            get
            {
                return ResourceManager.GetString("MessagesView_CheckBoxUnicode", resourceCulture);
            }
        }

        internal static string MessagesView_DropDownItems_MessageBearer_CsdOnly
        {
            get
            {
                return ResourceManager.GetString("MessagesView_DropDownItems_MessageBearer_CsdOnly", resourceCulture);
            }
        }

        internal static string MessagesView_DropDownItems_MessageBearer_CsdPreferred
        {
            get
            {
                return ResourceManager.GetString("MessagesView_DropDownItems_MessageBearer_CsdPreferred", resourceCulture);
            }
        }

        internal static string MessagesView_DropDownItems_MessageBearer_GsmOnly
        {
            get
            {
                return ResourceManager.GetString("MessagesView_DropDownItems_MessageBearer_GsmOnly", resourceCulture);
            }
        }

        internal static string MessagesView_DropDownItems_MessageBearer_GsmPreferred
        {
            get
            {
                return ResourceManager.GetString("MessagesView_DropDownItems_MessageBearer_GsmPreferred", resourceCulture);
            }
        }

        internal static string MessagesView_DropDownItems_MessageValidityPeriod_12Hours
        {
            get
            {
                return ResourceManager.GetString("MessagesView_DropDownItems_MessageValidityPeriod_12Hours", resourceCulture);
            }
        }

        internal static string MessagesView_DropDownItems_MessageValidityPeriod_1Day
        {
            get
            {
                return ResourceManager.GetString("MessagesView_DropDownItems_MessageValidityPeriod_1Day", resourceCulture);
            }
        }

        internal static string MessagesView_DropDownItems_MessageValidityPeriod_1Hour
        {
            get
            {
                return ResourceManager.GetString("MessagesView_DropDownItems_MessageValidityPeriod_1Hour", resourceCulture);
            }
        }

        internal static string MessagesView_DropDownItems_MessageValidityPeriod_1Week
        {
            get
            {
                return ResourceManager.GetString("MessagesView_DropDownItems_MessageValidityPeriod_1Week", resourceCulture);
            }
        }

        internal static string MessagesView_DropDownItems_MessageValidityPeriod_Maximum
        {
            get
            {
                return ResourceManager.GetString("MessagesView_DropDownItems_MessageValidityPeriod_Maximum", resourceCulture);
            }
        }

        internal static string MessagesView_GroupBox_SmsCharacterSet
        {
            get
            {
                return ResourceManager.GetString("MessagesView_GroupBox_SmsCharacterSet", resourceCulture);
            }
        }

        internal static string MessagesView_Label_BroadcastMessageClasses
        {
            get
            {
                return ResourceManager.GetString("MessagesView_Label_BroadcastMessageClasses", resourceCulture);
            }
        }

        internal static string MessagesView_Label_MessageBearer
        {
            get
            {
                return ResourceManager.GetString("MessagesView_Label_MessageBearer", resourceCulture);
            }
        }

        internal static string MessagesView_Label_MessageValidityPeriod
        {
            get
            {
                return ResourceManager.GetString("MessagesView_Label_MessageValidityPeriod", resourceCulture);
            }
        }

        internal static string MessagesView_Title
        {
            get
            {
                return ResourceManager.GetString("MessagesView_Title", resourceCulture);
            }
        }

        internal static string MessagesView_ToolTip_CheckBox_7BitGsm
        {
            get
            {
                return ResourceManager.GetString("MessagesView_ToolTip_CheckBox_7BitGsm", resourceCulture);
            }
        }

        internal static string MessagesView_ToolTip_CheckBox_EnableReception
        {
            get
            {
                return ResourceManager.GetString("MessagesView_ToolTip_CheckBox_EnableReception", resourceCulture);
            }
        }

        internal static string MessagesView_ToolTip_CheckBox_MoveMessages
        {
            get
            {
                return ResourceManager.GetString("MessagesView_ToolTip_CheckBox_MoveMessages", resourceCulture);
            }
        }

        internal static string MessagesView_ToolTip_CheckBox_PlaySound
        {
            get
            {
                return ResourceManager.GetString("MessagesView_ToolTip_CheckBox_PlaySound", resourceCulture);
            }
        }

        internal static string MessagesView_ToolTip_CheckBox_Unicode
        {
            get
            {
                return ResourceManager.GetString("MessagesView_ToolTip_CheckBox_Unicode", resourceCulture);
            }
        }

        internal static string MessagesView_ToolTip_ComboBox_MessageBearer
        {
            get
            {
                return ResourceManager.GetString("MessagesView_ToolTip_ComboBox_MessageBearer", resourceCulture);
            }
        }

        internal static string MessagesView_ToolTip_ComboBox_MessageValidityPeriod
        {
            get
            {
                return ResourceManager.GetString("MessagesView_ToolTip_ComboBox_MessageValidityPeriod", resourceCulture);
            }
        }

        internal static string MessagesView_ToolTip_TextBox_BroadcastMessageClasses
        {
            get
            {
                return ResourceManager.GetString("MessagesView_ToolTip_TextBox_BroadcastMessageClasses", resourceCulture);
            }
        }

        internal static string PreferencesView_CheckBox_AutoStart
        {
            get
            {
                return ResourceManager.GetString("PreferencesView_CheckBox_AutoStart", resourceCulture);
            }
        }

        internal static string PreferencesView_CheckBox_ConfirmExit
        {
            get
            {
                return ResourceManager.GetString("PreferencesView_CheckBox_ConfirmExit", resourceCulture);
            }
        }

        internal static string PreferencesView_CheckBox_EnableIncomingCallNotification
        {
            get
            {
                return ResourceManager.GetString("PreferencesView_CheckBox_EnableIncomingCallNotification", resourceCulture);
            }
        }

        internal static string PreferencesView_CheckBox_EstablishConnectionAtStartup
        {
            get
            {
                return ResourceManager.GetString("PreferencesView_CheckBox_EstablishConnectionAtStartup", resourceCulture);
            }
        }

        internal static string PreferencesView_CheckBox_HideToTray
        {
            get
            {
                return ResourceManager.GetString("PreferencesView_CheckBox_HideToTray", resourceCulture);
            }
        }

        internal static string PreferencesView_Label_Theme
        {
            get
            {
                return ResourceManager.GetString("PreferencesView_Label_Theme", resourceCulture);
            }
        }

        internal static string PreferencesView_Title
        {
            get
            {
                return ResourceManager.GetString("PreferencesView_Title", resourceCulture);
            }
        }

        internal static string PreferencesView_ToolTip_CheckBox_AutoStart
        {
            get
            {
                return ResourceManager.GetString("PreferencesView_ToolTip_CheckBox_AutoStart", resourceCulture);
            }
        }

        internal static string PreferencesView_ToolTip_CheckBox_ConfirmExit
        {
            get
            {
                return ResourceManager.GetString("PreferencesView_ToolTip_CheckBox_ConfirmExit", resourceCulture);
            }
        }

        internal static string PreferencesView_ToolTip_CheckBox_EnableIncomingCallNotification
        {
            get
            {
                return ResourceManager.GetString("PreferencesView_ToolTip_CheckBox_EnableIncomingCallNotification", resourceCulture);
            }
        }

        internal static string PreferencesView_ToolTip_CheckBox_EstablishConnectionAtStartup
        {
            get
            {
                return ResourceManager.GetString("PreferencesView_ToolTip_CheckBox_EstablishConnectionAtStartup", resourceCulture);
            }
        }

        internal static string PreferencesView_ToolTip_CheckBox_HideToTray
        {
            get
            {
                return ResourceManager.GetString("PreferencesView_ToolTip_CheckBox_HideToTray", resourceCulture);
            }
        }

        internal static string PreferredAddView_Title
        {
            get
            {
                return ResourceManager.GetString("PreferredAddView_Title", resourceCulture);
            }
        }

        internal static string PreferredAddView_ToolTip_Apply
        {
            get
            {
                return ResourceManager.GetString("PreferredAddView_ToolTip_Apply", resourceCulture);
            }
        }

        internal static string PreferredAddView_ToolTip_Cancel
        {
            get
            {
                return ResourceManager.GetString("PreferredAddView_ToolTip_Cancel", resourceCulture);
            }
        }

        internal static string PreferredAddView_ToolTip_OK
        {
            get
            {
                return ResourceManager.GetString("PreferredAddView_ToolTip_OK", resourceCulture);
            }
        }

        internal static string PreferredView_ButtonAdd
        {
            get
            {
                return ResourceManager.GetString("PreferredView_ButtonAdd", resourceCulture);
            }
        }

        internal static string PreferredView_ButtonMoveDown
        {
            get
            {
                return ResourceManager.GetString("PreferredView_ButtonMoveDown", resourceCulture);
            }
        }

        internal static string PreferredView_ButtonMoveUp
        {
            get
            {
                return ResourceManager.GetString("PreferredView_ButtonMoveUp", resourceCulture);
            }
        }

        internal static string PreferredView_ButtonRemove
        {
            get
            {
                return ResourceManager.GetString("PreferredView_ButtonRemove", resourceCulture);
            }
        }

        internal static string PreferredView_ColumnHeader_Mccmnc
        {
            get
            {
                return ResourceManager.GetString("PreferredView_ColumnHeader_Mccmnc", resourceCulture);
            }
        }

        internal static string PreferredView_ColumnHeader_Network
        {
            get
            {
                return ResourceManager.GetString("PreferredView_ColumnHeader_Network", resourceCulture);
            }
        }

        internal static string PreferredView_Label_ListOfNetworks
        {
            get
            {
                return ResourceManager.GetString("PreferredView_Label_ListOfNetworks", resourceCulture);
            }
        }

        internal static string PreferredView_Label_TemporaryList
        {
            get
            {
                return ResourceManager.GetString("PreferredView_Label_TemporaryList", resourceCulture);
            }
        }

        internal static string PreferredView_Title
        {
            get
            {
                return ResourceManager.GetString("PreferredView_Title", resourceCulture);
            }
        }

        internal static string PreferredView_ToolTip_Add
        {
            get
            {
                return ResourceManager.GetString("PreferredView_ToolTip_Add", resourceCulture);
            }
        }

        internal static string PreferredView_ToolTip_Apply
        {
            get
            {
                return ResourceManager.GetString("PreferredView_ToolTip_Apply", resourceCulture);
            }
        }

        internal static string PreferredView_ToolTip_Cancel
        {
            get
            {
                return ResourceManager.GetString("PreferredView_ToolTip_Cancel", resourceCulture);
            }
        }

        internal static string PreferredView_ToolTip_MoveDown
        {
            get
            {
                return ResourceManager.GetString("PreferredView_ToolTip_MoveDown", resourceCulture);
            }
        }

        internal static string PreferredView_ToolTip_MoveUp
        {
            get
            {
                return ResourceManager.GetString("PreferredView_ToolTip_MoveUp", resourceCulture);
            }
        }

        internal static string PreferredView_ToolTip_OK
        {
            get
            {
                return ResourceManager.GetString("PreferredView_ToolTip_OK", resourceCulture);
            }
        }

        internal static string PreferredView_ToolTip_Remove
        {
            get
            {
                return ResourceManager.GetString("PreferredView_ToolTip_Remove", resourceCulture);
            }
        }

        internal static string ProfileView_Button_Advanced
        {
            get
            {
                return ResourceManager.GetString("ProfileView_Button_Advanced", resourceCulture);
            }
        }

        internal static string ProfileView_Button_Delete
        {
            get
            {
                return ResourceManager.GetString("ProfileView_Button_Delete", resourceCulture);
            }
        }

        internal static string ProfileView_Button_Edit
        {
            get
            {
                return ResourceManager.GetString("ProfileView_Button_Edit", resourceCulture);
            }
        }

        internal static string ProfileView_Button_New
        {
            get
            {
                return ResourceManager.GetString("ProfileView_Button_New", resourceCulture);
            }
        }

        internal static string ProfileView_CheckBox_LetWirelessManagerChooseProfile
        {
            get
            {
                return ResourceManager.GetString("ProfileView_CheckBox_LetWirelessManagerChooseProfile", resourceCulture);
            }
        }

        internal static string ProfileView_CheckBox_SavePassword
        {
            get
            {
                return ResourceManager.GetString("ProfileView_CheckBox_SavePassword", resourceCulture);
            }
        }

        internal static string ProfileView_GroupBox_ActiveProfile
        {
            get
            {
                return ResourceManager.GetString("ProfileView_GroupBox_ActiveProfile", resourceCulture);
            }
        }

        internal static string ProfileView_GroupBox_ProfileSettings
        {
            get
            {
                return ResourceManager.GetString("ProfileView_GroupBox_ProfileSettings", resourceCulture);
            }
        }

        internal static string ProfileView_Label_AccessPointName
        {
            get
            {
                return ResourceManager.GetString("ProfileView_Label_AccessPointName", resourceCulture);
            }
        }

        internal static string ProfileView_Label_CopyExistingProfile
        {
            get
            {
                return ResourceManager.GetString("ProfileView_Label_CopyExistingProfile", resourceCulture);
            }
        }

        internal static string ProfileView_Label_Password
        {
            get
            {
                return ResourceManager.GetString("ProfileView_Label_Password", resourceCulture);
            }
        }

        internal static string ProfileView_Label_ProfileName
        {
            get
            {
                return ResourceManager.GetString("ProfileView_Label_ProfileName", resourceCulture);
            }
        }

        internal static string ProfileView_Label_Username
        {
            get
            {
                return ResourceManager.GetString("ProfileView_Label_Username", resourceCulture);
            }
        }

        internal static string ProfileView_Title
        {
            get
            {
                return ResourceManager.GetString("ProfileView_Title", resourceCulture);
            }
        }

        internal static string ProfileView_ToolTip_Button_Advanced
        {
            get
            {
                return ResourceManager.GetString("ProfileView_ToolTip_Button_Advanced", resourceCulture);
            }
        }

        internal static string ProfileView_ToolTip_Button_Delete
        {
            get
            {
                return ResourceManager.GetString("ProfileView_ToolTip_Button_Delete", resourceCulture);
            }
        }

        internal static string ProfileView_ToolTip_Button_Edit
        {
            get
            {
                return ResourceManager.GetString("ProfileView_ToolTip_Button_Edit", resourceCulture);
            }
        }

        internal static string ProfileView_ToolTip_Button_New
        {
            get
            {
                return ResourceManager.GetString("ProfileView_ToolTip_Button_New", resourceCulture);
            }
        }

        internal static string ProfileView_ToolTip_CheckBox_LetWirelessManagerChooseProfile
        {
            get
            {
                return ResourceManager.GetString("ProfileView_ToolTip_CheckBox_LetWirelessManagerChooseProfile", resourceCulture);
            }
        }

        internal static string ProfileView_ToolTip_CheckBox_SavePassword
        {
            get
            {
                return ResourceManager.GetString("ProfileView_ToolTip_CheckBox_SavePassword", resourceCulture);
            }
        }

        internal static string ProfileView_ToolTip_CombBox_ActiveProfile
        {
            get
            {
                return ResourceManager.GetString("ProfileView_ToolTip_CombBox_ActiveProfile", resourceCulture);
            }
        }

        internal static string ProfileView_ToolTip_CombBox_CopyExistingProfile
        {
            get
            {
                return ResourceManager.GetString("ProfileView_ToolTip_CombBox_CopyExistingProfile", resourceCulture);
            }
        }

        internal static string ProfileView_ToolTip_TextBox_AccessPointName
        {
            get
            {
                return ResourceManager.GetString("ProfileView_ToolTip_TextBox_AccessPointName", resourceCulture);
            }
        }

        internal static string ProfileView_ToolTip_TextBox_Password
        {
            get
            {
                return ResourceManager.GetString("ProfileView_ToolTip_TextBox_Password", resourceCulture);
            }
        }

        internal static string ProfileView_ToolTip_TextBox_ProfileName
        {
            get
            {
                return ResourceManager.GetString("ProfileView_ToolTip_TextBox_ProfileName", resourceCulture);
            }
        }

        internal static string ProfileView_ToolTip_TextBox_Username
        {
            get
            {
                return ResourceManager.GetString("ProfileView_ToolTip_TextBox_Username", resourceCulture);
            }
        }

        internal static string RadioView_CheckBox_EnableGsmRadioImmediately
        {
            get
            {
                return ResourceManager.GetString("RadioView_CheckBox_EnableGsmRadioImmediately", resourceCulture);
            }
        }

        internal static string RadioView_DropDownItems_OnApplicationShutdown_LeaveRadioAsIs
        {
            get
            {
                return ResourceManager.GetString("RadioView_DropDownItems_OnApplicationShutdown_LeaveRadioAsIs", resourceCulture);
            }
        }

        internal static string RadioView_DropDownItems_OnApplicationShutdown_TurnRadioOff
        {
            get
            {
                return ResourceManager.GetString("RadioView_DropDownItems_OnApplicationShutdown_TurnRadioOff", resourceCulture);
            }
        }

        internal static string RadioView_DropDownItems_OnApplicationStartup_LeaveRadioAsIs
        {
            get
            {
                return ResourceManager.GetString("RadioView_DropDownItems_OnApplicationStartup_LeaveRadioAsIs", resourceCulture);
            }
        }

        internal static string RadioView_DropDownItems_OnApplicationStartup_TurnGsmRadioOff
        {
            get
            {
                return ResourceManager.GetString("RadioView_DropDownItems_OnApplicationStartup_TurnGsmRadioOff", resourceCulture);
            }
        }

        internal static string RadioView_DropDownItems_OnApplicationStartup_TurnGsmRadioOn
        {
            get
            {
                return ResourceManager.GetString("RadioView_DropDownItems_OnApplicationStartup_TurnGsmRadioOn", resourceCulture);
            }
        }

        internal static string RadioView_Label_OnApplicationShutdown
        {
            get
            {
                return ResourceManager.GetString("RadioView_Label_OnApplicationShutdown", resourceCulture);
            }
        }

        internal static string RadioView_Label_OnApplicationStartup
        {
            get
            {
                return ResourceManager.GetString("RadioView_Label_OnApplicationStartup", resourceCulture);
            }
        }

        internal static string RadioView_Title
        {
            get
            {
                return ResourceManager.GetString("RadioView_Title", resourceCulture);
            }
        }

        internal static string RadioView_ToolTip_CheckBox_EnableGsmRadioImmediately
        {
            get
            {
                return ResourceManager.GetString("RadioView_ToolTip_CheckBox_EnableGsmRadioImmediately", resourceCulture);
            }
        }

        internal static string RadioView_ToolTip_ComboBox_OnApplicationShutdown
        {
            get
            {
                return ResourceManager.GetString("RadioView_ToolTip_ComboBox_OnApplicationShutdown", resourceCulture);
            }
        }

        internal static string RadioView_ToolTip_ComboBox_OnApplicationStartup
        {
            get
            {
                return ResourceManager.GetString("RadioView_ToolTip_ComboBox_OnApplicationStartup", resourceCulture);
            }
        }

        internal static string RatView_Label_SelectAccessTechnologies
        {
            get
            {
                return ResourceManager.GetString("RatView_Label_SelectAccessTechnologies", resourceCulture);
            }
        }

        internal static string RatView_Title
        {
            get
            {
                return ResourceManager.GetString("RatView_Title", resourceCulture);
            }
        }

        internal static string RatView_ToolTip_ComboBox_SelectAccessTechnologies
        {
            get
            {
                return ResourceManager.GetString("RatView_ToolTip_ComboBox_SelectAccessTechnologies", resourceCulture);
            }
        }

        internal static string RestrictView_GroupBox_RestrictIncomingDataCalls
        {
            get
            {
                return ResourceManager.GetString("RestrictView_GroupBox_RestrictIncomingDataCalls", resourceCulture);
            }
        }

        internal static string RestrictView_GroupBox_RestrictOutgoingDataCalls
        {
            get
            {
                return ResourceManager.GetString("RestrictView_GroupBox_RestrictOutgoingDataCalls", resourceCulture);
            }
        }

        internal static string RestrictView_RadioButton_All
        {
            get
            {
                return ResourceManager.GetString("RestrictView_RadioButton_All", resourceCulture);
            }
        }

        internal static string RestrictView_RadioButton_InternationalCalls
        {
            get
            {
                return ResourceManager.GetString("RestrictView_RadioButton_InternationalCalls", resourceCulture);
            }
        }

        internal static string RestrictView_RadioButton_InternationalCallsExceptHomeCountry
        {
            get
            {
                return ResourceManager.GetString("RestrictView_RadioButton_InternationalCallsExceptHomeCountry", resourceCulture);
            }
        }

        internal static string RestrictView_RadioButton_None
        {
            get
            {
                return ResourceManager.GetString("RestrictView_RadioButton_None", resourceCulture);
            }
        }

        internal static string RestrictView_RadioButton_WhenAbroad
        {
            get
            {
                return ResourceManager.GetString("RestrictView_RadioButton_WhenAbroad", resourceCulture);
            }
        }

        internal static string RestrictView_Title
        {
            get
            {
                return ResourceManager.GetString("RestrictView_Title", resourceCulture);
            }
        }

        internal static string RestrictView_ToolTip_RadioButton_IncomingAll
        {
            get
            {
                return ResourceManager.GetString("RestrictView_ToolTip_RadioButton_IncomingAll", resourceCulture);
            }
        }

        internal static string RestrictView_ToolTip_RadioButton_IncomingNone
        {
            get
            {
                return ResourceManager.GetString("RestrictView_ToolTip_RadioButton_IncomingNone", resourceCulture);
            }
        }

        internal static string RestrictView_ToolTip_RadioButton_IncomingWhenAbroad
        {
            get
            {
                return ResourceManager.GetString("RestrictView_ToolTip_RadioButton_IncomingWhenAbroad", resourceCulture);
            }
        }

        internal static string RestrictView_ToolTip_RadioButton_OutgoingAll
        {
            get
            {
                return ResourceManager.GetString("RestrictView_ToolTip_RadioButton_OutgoingAll", resourceCulture);
            }
        }

        internal static string RestrictView_ToolTip_RadioButton_OutgoingInternationalCalls
        {
            get
            {
                return ResourceManager.GetString("RestrictView_ToolTip_RadioButton_OutgoingInternationalCalls", resourceCulture);
            }
        }

        internal static string RestrictView_ToolTip_RadioButton_OutgoingInternationalCallsExceptHomeCountry
        {
            get
            {
                return ResourceManager.GetString("RestrictView_ToolTip_RadioButton_OutgoingInternationalCallsExceptHomeCountry", resourceCulture);
            }
        }

        internal static string RestrictView_ToolTip_RadioButton_OutgoingNone
        {
            get
            {
                return ResourceManager.GetString("RestrictView_ToolTip_RadioButton_OutgoingNone", resourceCulture);
            }
        }

        internal static string SettingsView_Title
        {
            get
            {
                return ResourceManager.GetString("SettingsView_Title", resourceCulture);
            }
        }

        internal static string SettingsView_TreeViewNode_CurrentNetworks
        {
            get
            {
                return ResourceManager.GetString("SettingsView_TreeViewNode_CurrentNetworks", resourceCulture);
            }
        }

        internal static string SettingsView_TreeViewNode_FlashMemory
        {
            get
            {
                return ResourceManager.GetString("SettingsView_TreeViewNode_FlashMemory", resourceCulture);
            }
        }

        internal static string SettingsView_TreeViewNode_ForwardCalls
        {
            get
            {
                return ResourceManager.GetString("SettingsView_TreeViewNode_ForwardCalls", resourceCulture);
            }
        }

        internal static string SettingsView_TreeViewNode_GsmUmts
        {
            get
            {
                return ResourceManager.GetString("SettingsView_TreeViewNode_GsmUmts", resourceCulture);
            }
        }

        internal static string SettingsView_TreeViewNode_LaunchButtons
        {
            get
            {
                return ResourceManager.GetString("SettingsView_TreeViewNode_LaunchButtons", resourceCulture);
            }
        }

        internal static string SettingsView_TreeViewNode_Locks
        {
            get
            {
                return ResourceManager.GetString("SettingsView_TreeViewNode_Locks", resourceCulture);
            }
        }

        internal static string SettingsView_TreeViewNode_Preferences
        {
            get
            {
                return ResourceManager.GetString("SettingsView_TreeViewNode_Preferences", resourceCulture);
            }
        }

        internal static string SettingsView_TreeViewNode_PreferredNetworks
        {
            get
            {
                return ResourceManager.GetString("SettingsView_TreeViewNode_PreferredNetworks", resourceCulture);
            }
        }

        internal static string SettingsView_TreeViewNode_Profiles
        {
            get
            {
                return ResourceManager.GetString("SettingsView_TreeViewNode_Profiles", resourceCulture);
            }
        }

        internal static string SettingsView_TreeViewNode_RadioPower
        {
            get
            {
                return ResourceManager.GetString("SettingsView_TreeViewNode_RadioPower", resourceCulture);
            }
        }

        internal static string SettingsView_TreeViewNode_RestrictCalls
        {
            get
            {
                return ResourceManager.GetString("SettingsView_TreeViewNode_RestrictCalls", resourceCulture);
            }
        }

        internal static string SettingsView_TreeViewNode_TextMessages
        {
            get
            {
                return ResourceManager.GetString("SettingsView_TreeViewNode_TextMessages", resourceCulture);
            }
        }
    }
}
