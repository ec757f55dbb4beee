using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;

using Gardetix.TeldaLor.Pcsw.Presenter;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// The Theme class is used to obtain graphics and color settings that are to be used by a user interface.
    /// </summary>
    public class Theme : ITheme
    {
        #region global variables

        /// <summary>
        /// Define the default theme directory path.
        /// </summary>
        private string themePath = Path.Combine(System.Windows.Forms.Application.StartupPath,
                                                "Themes");
        /// <summary>
        /// Define the customized theme directory path.
        /// </summary>
        private string customGraphicsPath = Path.Combine(System.Windows.Forms.Application.StartupPath,
                                                "Custom Graphics");

        /// <summary>
        /// Name of the theme being used.
        /// </summary>
        private string themeName = string.Empty;

        /// <summary>
        /// Define a collection of color definitions with keyword and color RGB values.
        /// </summary>
        private Dictionary<string, Color> colorDefinitions = new Dictionary<string, Color>(); 

        /// <summary>
        /// Specifies the color used when a user interface element does not have a defined color.
        /// </summary>
        private Color colorNull = Color.PeachPuff;
        /// <summary>
        /// Define default color to be used for the StatusStrip user interface element.
        /// </summary>
        private Color colorStatusStrip = Color.PeachPuff;
        /// <summary>
        /// Define default color to be used for the ToolStrip user interface element.
        /// </summary>
        private Color colorToolStrip = Color.PeachPuff;
        /// <summary>
        /// Define default color to be used for the MenuStrip user interface element.
        /// </summary>
        private Color colorMenuStrip = Color.PeachPuff;
        /// <summary>
        /// Define default color to be used for the Main, Phonebook, Messages, and Settings window backgrounds.
        /// </summary>
        private Color colorAllViewBackground = Color.PeachPuff;
        /// <summary>
        /// Define default color to be used for the left panel of the Phonebook window.
        /// </summary>
        private Color colorPhonebookLeftPanel = Color.PeachPuff;
        /// <summary>
        /// Define default color to be used for the DataGridView headers.
        /// </summary>
        private Color colorGridHeaders = Color.PeachPuff;
        /// <summary>
        /// Define default color to be used for the DataGridView rows.
        /// </summary>
        private Color colorGridRows = Color.PeachPuff;
        /// <summary>
        /// Define default color to be used for the left panel of the Messages window.
        /// </summary>
        private Color colorTextMessagesLeftPanel = Color.PeachPuff;
        /// <summary>
        /// Define default color to be used for the DataGridView background.
        /// </summary>
        private Color colorGridBackground = Color.PeachPuff;
        /// <summary>
        /// Define default color to be used for TextBoxes and ComboBoxes.
        /// </summary>
        private Color colorTextBox = Color.PeachPuff;
        /// <summary>
        /// Define default color to be used for Buttons.
        /// </summary>
        private Color colorButton = Color.PeachPuff;
        /// <summary>
        /// Define default color to be used for the left panel of the Settings window.
        /// </summary>
        private Color colorSettingsLeftPanel = Color.PeachPuff;
        #endregion
        #region import shell function

        /// <summary>
        /// Function allows for reading section key name values from a configuration file.
        /// </summary>
        /// <param name="section">Configuration matching section heading.</param>
        /// <param name="key">Configuration matching key name.</param>
        /// <param name="def">Value returned if matching section and key name are not found.</param>
        /// <param name="retVal">Pointer to receive matching value retrieved.</param>
        /// <param name="size">Size of the returned value.</param>
        /// <param name="filePath">Path and file name of configuration file.</param>
        /// <returns>Size of the returned value.</returns>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        static extern int GetPrivateProfileString(string section,
          string key, string def, StringBuilder retVal,
           int size, string filePath);
        #endregion

        /// <summary>
        /// Name of the theme.
        /// </summary>
        public string ThemeName { get { return themeName; } private set { themeName = value; } }
        /// <summary>
        /// Path to the theme directory.
        /// </summary>
        private string ThemePath { get { return themePath; } set { themePath = value; } }
        /// <summary>
        /// Path to the customized theme directory.
        /// </summary>
        private string CustomGraphicsPath { get { return customGraphicsPath; } set { customGraphicsPath = value; } }

        /// <summary>
        /// Left banner along top of user interface window.
        /// </summary>
        public Image BannerLeft { get; private set; }
        /// <summary>
        /// Center banner along top of user interface window.
        /// </summary>
        public Image BannerCenter { get; private set; }
        /// <summary>
        /// Right banner along top of user interface window.
        /// </summary>
        public Image BannerRight { get; private set; }
        /// <summary>
        /// Application icon.
        /// </summary>
        public Icon ApplicationIconIcon { get; private set; }
        /// <summary>
        /// Application icon.
        /// </summary>
        public Image ApplicationIconImage { get; private set; }
        /// <summary>
        /// Minimize button on titlebar.
        /// </summary>
        public Image ControlBoxMinimizeStrip { get; private set; }
        /// <summary>
        /// Mini-view button on titlebar.
        /// </summary>
        public Image ControlBoxMiniviewStrip { get; private set; }
        /// <summary>
        /// Close button on titlebar.
        /// </summary>
        public Image ControlBoxCloseStrip { get; private set; }
        /// <summary>
        /// Company logo to be displayed in the About class.
        /// </summary>
        public Image LogoCompanyAbout { get; private set; }

        /// <summary>
        /// Background to be displayed in the Splash screen.
        /// </summary>
        public Image BackgroundSplash { get; private set; }
        /// <summary>
        /// Company logo to be displayed in the Splash class.
        /// </summary>
        public Image LogoCompanySplash { get; private set; }

        /// <summary>
        /// Arrow used to indicate downloading.
        /// </summary>
        public Image ArrowDownloadStrip { get; private set; }
        /// <summary>
        /// Arrow used to indicate uploading.
        /// </summary>
        public Image ArrowUploadStrip { get; private set; }
        /// <summary>
        /// Background used in the Main window.
        /// </summary>
        public Image BackgroundMain { get; private set; }
        /// <summary>
        /// ConnectButton used in the Main window.
        /// </summary>
        public Image ConnectButtonMainStrip { get; private set; }
        /// <summary>
        /// Background left used in LaunchButton of the Main window.
        /// </summary>
        public Image LaunchButtonMainBackgroundLeftStrip { get; private set; }
        /// <summary>
        /// Background center used in LaunchButton of the Main window.
        /// </summary>
        public Image LaunchButtonMainBackgroundCenterStrip { get; private set; }
        /// <summary>
        /// Background right used in LaunchButton of the Main window.
        /// </summary>
        public Image LaunchButtonMainBackgroundRightStrip { get; private set; }
        /// <summary>
        /// Messages logo used in LaunchButton of the Main window.
        /// </summary>
        public Image LaunchButtonMainMessages { get; private set; }
        /// <summary>
        /// Phonebook logo used in LaunchButton of the Main window.
        /// </summary>
        public Image LaunchButtonMainPhonebook { get; private set; }
        /// <summary>
        /// Settings logo used in LaunchButton of the Main window.
        /// </summary>
        public Image LaunchButtonMainSettings { get; private set; }
        /// <summary>
        /// Company logo displayed in the Main window.
        /// </summary>
        public Image LogoCompanyMain { get; private set; }
        /// <summary>
        /// Application logo displayed in the Main window.
        /// </summary>
        public Image LogoApplicationMain { get; private set; }
        /// <summary>
        /// Operator logo displayed in the Main window.
        /// </summary>
        public Image LogoOperatorMain { get; private set; }
        /// <summary>
        /// Session timer strip displayed in the Main window.
        /// </summary>
        public Image SessionTimerStrip { get; private set; }
        /// <summary>
        /// Signal strength strip when connected in the Main window.
        /// </summary>
        public Image SignalStrengthConnectedMainStrip { get; private set; }
        /// <summary>
        /// Signal strength strip when disconnected in the Main window.
        /// </summary>
        public Image SignalStrengthDisconnectedMainStrip { get; private set; }
        /// <summary>
        /// Establishing communications strip displayed in the Main window.
        /// </summary>
        public Image StatusEstablishingCommunicationsStrip { get; private set; }
        /// <summary>
        /// Initializing strip displayed in the Main window.
        /// </summary>
        public Image StatusInitializingStrip { get; private set; }
        /// <summary>
        /// Searching strip displayed in the Main window.
        /// </summary>
        public Image StatusSearchingStrip { get; private set; }
        /// <summary>
        /// Transfer and signal strip icons displayed in the Main window.
        /// </summary>
        public Image StatusIconsMainStrip { get; private set; }
        /// <summary>
        /// Enable button signal strip.
        /// </summary>
        public Image EnableButtonStrip { get; private set; }

        /// <summary>
        /// Background used in the Mini view window.
        /// </summary>
        public Image BackgroundMini { get; private set; }
        /// <summary>
        /// ConnectButton used in the Mini view window.
        /// </summary>
        public Image ConnectButtonMiniStrip { get; private set; }
        /// <summary>
        /// Background used in the Launch button (Messaging) of the Mini view window.
        /// </summary>
        public Image LaunchButtonLeftMiniStrip { get; private set; }
        /// <summary>
        /// Background used in the Launch button (Phonebook) of the Mini view window.
        /// </summary>
        public Image LaunchButtonRightMiniStrip { get; private set; }
        /// <summary>
        /// Company logo displayed in the Mini view window.
        /// </summary>
        public Image LogoCompanyMini { get; private set; }
        /// <summary>
        /// Signal strength strip when connected in the Mini view window.
        /// </summary>
        public Image SignalStrengthConnectedMiniStrip { get; private set; }
        /// <summary>
        /// Signal strength strip when disconnected in the Mini view window.
        /// </summary>
        public Image SignalStrengthDisconnectedMiniStrip { get; private set; }

        /// <summary>
        /// Signal strength strip when connected in the tray icon.
        /// </summary>
        public Image SignalStrengthConnectedTrayStrip { get; private set; }
        /// <summary>
        /// Signal strength strip when disconnected in the tray icon.
        /// </summary>
        public Image SignalStrengthDisconnectedTrayStrip { get; private set; }
        /// <summary>
        /// Transfer and signal strip icon displayed in the tray icon.
        /// </summary>
        public Image StatusIconsTrayStrip { get; private set; }

        /// <summary>
        /// Color defintions loaded from the selected Theme->Colors.ini file.
        /// </summary>
        internal Dictionary<string, Color> ColorDefinitions { get { return colorDefinitions; } private set { colorDefinitions = value; } }

        /// <summary>
        /// Color used when a user interface element does not have a color defined.
        /// </summary>
        public Color ColorNull { get { return colorNull; } }
        /// <summary>
        /// Color used for StatusStrip objects.
        /// </summary>
        public Color ColorStatusStrip { get { return colorStatusStrip; } private set { colorStatusStrip = value; } }
        /// <summary>
        /// Color used for ToolStrip objects.
        /// </summary>
        public Color ColorToolStrip { get { return colorToolStrip; } private set { colorToolStrip = value; } }
        /// <summary>
        /// Color used for MenuStrip objects.
        /// </summary>
        public Color ColorMenuStrip { get { return colorMenuStrip; } private set { colorMenuStrip = value; } }
        /// <summary>
        /// Color used for the Main, Phonebook, Messages, and Settings form backgrounds.
        /// </summary>
        public Color ColorAllViewBackground { get { return colorAllViewBackground; } private set { colorAllViewBackground = value; } }
        /// <summary>
        /// Color used for the left panel of the Phonebook form.
        /// </summary>
        public Color ColorPhonebookLeftPanel { get { return colorPhonebookLeftPanel; } private set { colorPhonebookLeftPanel = value; } }
        /// <summary>
        /// Color used for DataGridView headers.
        /// </summary>
        public Color ColorGridHeaders { get { return colorGridHeaders; } private set { colorGridHeaders = value; } }
        /// <summary>
        /// Color used for DataGridView rows.
        /// </summary>
        public Color ColorGridRows { get { return colorGridRows; } private set { colorGridRows = value; } }
        /// <summary>
        /// Color used for the left panel of the Messages form.
        /// </summary>
        public Color ColorTextMessagesLeftPanel { get { return colorTextMessagesLeftPanel; } private set { colorTextMessagesLeftPanel = value; } }
        /// <summary>
        /// Color used for DataGridView background.
        /// </summary>
        public Color ColorGridBackground { get { return colorGridBackground; } private set { colorGridBackground = value; } }
        /// <summary>
        /// Color used for TextBox and ComboBox objects.
        /// </summary>
        public Color ColorTextBox { get { return colorTextBox; } private set { colorTextBox = value; } }
        /// <summary>
        /// Color used for Button objects.
        /// </summary>
        public Color ColorButton { get { return colorButton; } private set { colorButton = value; } }
        /// <summary>
        /// Color used for the left panel of the Settings form.
        /// </summary>
        public Color ColorSettingsLeftPanel { get { return colorSettingsLeftPanel; } private set { colorSettingsLeftPanel = value; } }

        /// <summary>
        /// Class Theme constructor.
        /// </summary>
        /// <param name="themeName">Name of the theme to be used.</param>
        public Theme(string themeName)
        {
            // All file loading happens in this constructor, and BuildTheme is called nowhere else.
            // Switching themes means creating a new Theme.
            this.ThemeName = themeName;
            // ThemePath starts as the Themes folder under the startup path and becomes
            // Themes\<themeName> here. This must happen before BuildTheme, since every loader and
            // ReadString resolve files under it. A rooted themeName makes Path.Combine return it
            // unchanged, and a null one throws ArgumentNullException.
            this.ThemePath = Path.Combine(this.ThemePath, this.ThemeName);
            this.BuildTheme();
        }

        /// <summary>
        /// Load the theme data from graphics files.
        /// </summary>
        private void BuildTheme()
        {
            // attempt to load theme data only if the directory exists
            if (Directory.Exists(this.ThemePath))
            {
                // GetColorDefinitions must run before GetElementColors, because element colors are
                // resolved by name against the dictionary it fills. When the theme directory is
                // absent, none of these run. Every image then stays null and every color stays
                // colorNull, so the AddColorTo* methods change nothing and callers must cope with
                // null images.
                this.GetColorDefinitions();
                this.GetElementColors();
                this.GetGeneralGraphics();
                this.GetSplashGraphics();
                this.GetMainGraphics();
                this.GetMiniGraphics();
                this.GetTrayGraphics();
            }

            // attempt to load custom graphic data
            if (Directory.Exists(this.CustomGraphicsPath))
            {
                // This runs after the theme loaders, so any file found in Custom Graphics replaces
                // the theme's image. It runs even when the theme directory is missing. The custom
                // folder is flat, with no General, Main, Mini or Tray subfolders, and it overrides
                // images only; colors come solely from the theme's Colors.ini.
                this.GetCustomGraphics();
            }
        }

        /// <summary>
        /// Returns a collection of color definitions from the define colors file.
        /// </summary>
        private void GetColorDefinitions()
        {
            string filePath = Path.Combine(this.ThemePath, "Colors.ini");

            // attempt to read color definitions only if a color file exists
            if (File.Exists(filePath))
            {
                // This is reached only when Colors.ini exists. Without the file the dictionary
                // stays empty, and every element lookup later returns colorNull.
                this.ColorDefinitions.Clear();

                // Colors.ini is read twice: line by line here for [ColorDefinitions], and through
                // GetPrivateProfileString in ReadString for [ControlColors].
                FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(stream);
                string line = string.Empty;
                // Once set, this flag never resets. A blank line must therefore separate
                // [ColorDefinitions] from any following section. Without it the next header, such
                // as [ControlColors], is parsed as a definition, and its missing '=' throws.
                bool isColorDefinitionsSection = false;

                string[] splitData = null;
                string[] colorData = null;
                string keyName = string.Empty;

                Color color = Color.PeachPuff;
                int colorRed = -1;
                int colorGreen = -1;
                int colorBlue = -1;
                int colorAlpha = -1;
                while ((line = reader.ReadLine()) != null)
                {
                    // parse the section title
                    if (line == "[ColorDefinitions]")
                    {
                        isColorDefinitionsSection = true;
                    }
                    else if (isColorDefinitionsSection)
                    {
                        // parse the color definitions
                        if (line.Length > 0)
                        {
                            // Each non-empty line in the section must read Key=R,G,B,A. A line
                            // without '=' makes splitData[1] throw, and fewer than four comma
                            // fields make colorData[3] throw; either exception leaves the
                            // constructor. INI comment lines (";...") are parsed the same way.
                            // Definitions must be contiguous, because the first blank line ends
                            // the section, and a blank line right after the header leaves the
                            // dictionary empty.
                            splitData = line.Split('=');
                            // The key is everything before '=', including spaces, and lookups are
                            // exact and case-sensitive. A line "Accent =..." is stored as "Accent
                            // " and will not match a ControlColors value of "Accent".
                            keyName = splitData[0];
                            colorData = splitData[1].Split(',');

                            // Convert.ToInt32 accepts spaces around each number but throws
                            // FormatException on other text. Color.FromArgb then throws
                            // ArgumentException for any component outside 0 to 255.
                            colorRed = Convert.ToInt32(colorData[0]);
                            colorGreen = Convert.ToInt32(colorData[1]);
                            colorBlue = Convert.ToInt32(colorData[2]);
                            colorAlpha = Convert.ToInt32(colorData[3]);

                            // The file lists red, green, blue, alpha, but FromArgb takes alpha
                            // first. For example, "Accent=0,128,255,255" gives an opaque color
                            // with R=0, G=128, B=255, while "Accent=0,128,255,0" is fully
                            // transparent.
                            color = Color.FromArgb(colorAlpha, colorRed, colorGreen, colorBlue);
                            // Add throws ArgumentException on a repeated key, so each name may
                            // appear only once in the section.
                            this.ColorDefinitions.Add(keyName, color);
                        }
                        else
                        {
                            // if a zero length line is found, leave loop
                            // so parsing of any other sections ignored
                            break;
                        }
                    }
                }

                // Closing the reader also closes the FileStream it wraps.
                reader.Close();
            }
        }

        /// <summary>
        /// Returns user interface element colors from the define colors file.
        /// </summary>
        private void GetElementColors()
        {
            // Each [ControlColors] value names an entry from [ColorDefinitions] rather than
            // holding RGB numbers. For example, "TextBox=Accent" sets ColorTextBox to the Accent
            // definition. A missing key, an empty value or an unknown name leaves that element at
            // colorNull. Four INI keys differ from the property names: StatusBar, ToolBar, MenuBar
            // and CommandButton feed ColorStatusStrip, ColorToolStrip, ColorMenuStrip and
            // ColorButton.
            const string section = "ControlColors";
            string colorData = string.Empty;
            Color color = this.colorNull;

            colorData = this.ReadString(section, "AllViewBackground", string.Empty);
            if (colorData.Length > 0)
            {
                color = this.GetColorFromDefinition(colorData);
                // PeachPuff doubles as the "not defined" marker. Every color field starts at it, a
                // failed lookup returns it, and each AddColorTo* method leaves the control
                // untouched while its color still equals colorNull. Color equality also compares
                // known-color identity and name, so a definition built by FromArgb with
                // PeachPuff's channel values is not equal to colorNull and is still applied.
                if (color != this.colorNull)
                {
                    this.ColorAllViewBackground = color;
                }
            }

            colorData = this.ReadString(section, "StatusBar", string.Empty);
            if (colorData.Length > 0)
            {
                color = this.GetColorFromDefinition(colorData);
                if (color != this.colorNull)
                {
                    this.ColorStatusStrip = color;
                }
            }

            colorData = this.ReadString(section, "ToolBar", string.Empty);
            if (colorData.Length > 0)
            {
                color = this.GetColorFromDefinition(colorData);
                if (color != this.colorNull)
                {
                    this.ColorToolStrip = color;
                }
            }

            colorData = this.ReadString(section, "MenuBar", string.Empty);
            if (colorData.Length > 0)
            {
                color = this.GetColorFromDefinition(colorData);
                if (color != this.colorNull)
                {
                    this.ColorMenuStrip = color;
                }
            }

            colorData = this.ReadString(section, "PhonebookLeftPanel", string.Empty);
            if (colorData.Length > 0)
            {
                color = this.GetColorFromDefinition(colorData);
                if (color != this.colorNull)
                {
                    this.ColorPhonebookLeftPanel = color;
                }
            }

            colorData = this.ReadString(section, "GridHeaders", string.Empty);
            if (colorData.Length > 0)
            {
                color = this.GetColorFromDefinition(colorData);
                if (color != this.colorNull)
                {
                    this.ColorGridHeaders = color;
                }
            }

            colorData = this.ReadString(section, "GridRows", string.Empty);
            if (colorData.Length > 0)
            {
                color = this.GetColorFromDefinition(colorData);
                if (color != this.colorNull)
                {
                    this.ColorGridRows = color;
                }
            }

            colorData = this.ReadString(section, "TextMessagesLeftPanel", string.Empty);
            if (colorData.Length > 0)
            {
                color = this.GetColorFromDefinition(colorData);
                if (color != this.colorNull)
                {
                    this.ColorTextMessagesLeftPanel = color;
                }
            }

            colorData = this.ReadString(section, "GridBackground", string.Empty);
            if (colorData.Length > 0)
            {
                color = this.GetColorFromDefinition(colorData);
                if (color != this.colorNull)
                {
                    this.ColorGridBackground = color;
                }
            }

            colorData = this.ReadString(section, "TextBox", string.Empty);
            if (colorData.Length > 0)
            {
                color = this.GetColorFromDefinition(colorData);
                if (color != this.colorNull)
                {
                    this.ColorTextBox = color;
                }
            }

            colorData = this.ReadString(section, "CommandButton", string.Empty);
            if (colorData.Length > 0)
            {
                color = this.GetColorFromDefinition(colorData);
                if (color != this.colorNull)
                {
                    this.ColorButton = color;
                }
            }

            colorData = this.ReadString(section, "SettingsLeftPanel", string.Empty);
            if (colorData.Length > 0)
            {
                color = this.GetColorFromDefinition(colorData);
                if (color != this.colorNull)
                {
                    this.ColorSettingsLeftPanel = color;
                }
            }
        }

        /// <summary>
        /// Gets a color value from the color defintiion.
        /// </summary>
        /// <param name="key">Define color type to retrieve.</param>
        /// <returns>Color from the color list.</returns>
        private Color GetColorFromDefinition(string key)
        {
            // The result is colorNull for any name that is not defined, and callers read that as
            // "leave this element unchanged". ContainsKey throws on a null key, and the catch
            // turns that into colorNull as well.
            Color color = this.colorNull;
            try
            {
                if (this.ColorDefinitions.ContainsKey(key))
                {
                    color = this.ColorDefinitions[key];
                }
            }
            catch
            {
                color = this.colorNull;
            }

            return color;
        }

        /// <summary>
        /// Gets the general graphics from the general directory.
        /// </summary>
        private void GetGeneralGraphics()
        {
            // Theme images live in the General, Splash, Main, Mini and Tray subfolders of the
            // theme directory. A missing file leaves the matching property null rather than
            // failing the whole theme.
            string generalPath = Path.Combine(this.ThemePath, "General");
            this.ApplicationIconIcon = Theme.GetIconFromFile(generalPath, "Application.ico");
            // Application.ico is loaded twice, once as an Icon and once as an Image. Each loader
            // swallows its own failure, so one of the two may be null while the other is set.
            this.ApplicationIconImage = Theme.GetImageFromFile(generalPath, "Application.ico");
            this.BannerLeft = Theme.GetImageFromFile(generalPath, "Banner_Left.png");
            this.BannerCenter = Theme.GetImageFromFile(generalPath, "Banner_Center.png");
            this.BannerRight = Theme.GetImageFromFile(generalPath, "Banner_Right.png");
            this.ControlBoxMinimizeStrip = Theme.GetImageFromFile(generalPath, "ControlBox_Minimize_Strip.png");
            this.ControlBoxMiniviewStrip = Theme.GetImageFromFile(generalPath, "ControlBox_MiniView_Strip.png");
            this.ControlBoxCloseStrip = Theme.GetImageFromFile(generalPath, "ControlBox_Close_Strip.png");
            this.LogoCompanyAbout = Theme.GetImageFromFile(generalPath, "Logo_Company_About.png");
        }

        /// <summary>
        /// Gets the splash graphics from the splash directory.
        /// </summary>
        private void GetSplashGraphics()
        {
            string splashPath = Path.Combine(this.ThemePath, "Splash");
            this.BackgroundSplash = Theme.GetImageFromFile(splashPath, "Background_Splash.png");
            this.LogoCompanySplash = Theme.GetImageFromFile(splashPath, "Logo_Company_Splash.png");
        }

        /// <summary>
        /// Gets the main graphics from the main directory.
        /// </summary>
        private void GetMainGraphics()
        {
            string mainPath = Path.Combine(this.ThemePath, "Main");
            this.ArrowDownloadStrip = Theme.GetImageFromFile(mainPath, "Arrow_Download_Strip.png");
            this.ArrowUploadStrip = Theme.GetImageFromFile(mainPath, "Arrow_Upload_Strip.png");
            this.BackgroundMain = Theme.GetImageFromFile(mainPath, "Background_Main.png");
            this.ConnectButtonMainStrip = Theme.GetImageFromFile(mainPath, "ConnectButton_Main_Strip.png");
            this.LaunchButtonMainBackgroundLeftStrip = Theme.GetImageFromFile(mainPath, "LaunchButton_Background_Left_Main_Strip.png");
            this.LaunchButtonMainBackgroundCenterStrip = Theme.GetImageFromFile(mainPath, "LaunchButton_Background_Center_Main_Strip.png");
            this.LaunchButtonMainBackgroundRightStrip = Theme.GetImageFromFile(mainPath, "LaunchButton_Background_Right_Main_Strip.png");
            this.LaunchButtonMainMessages = Theme.GetImageFromFile(mainPath, "LaunchButton_Messages_Main.png");
            this.LaunchButtonMainPhonebook = Theme.GetImageFromFile(mainPath, "LaunchButton_Phonebook_Main.png");
            this.LaunchButtonMainSettings = Theme.GetImageFromFile(mainPath, "LaunchButton_Settings_Main.png");
            this.LogoCompanyMain = Theme.GetImageFromFile(mainPath, "Logo_Company_Main.png");
            this.LogoApplicationMain = Theme.GetImageFromFile(mainPath, "Logo_Application_Main.png");
            this.LogoOperatorMain = Theme.GetImageFromFile(mainPath, "Logo_Operator_Main.png");
            this.SessionTimerStrip = Theme.GetImageFromFile(mainPath, "Session_Timer_Strip.png");
            this.SignalStrengthConnectedMainStrip = Theme.GetImageFromFile(mainPath, "SignalStrength_Connected_Main_Strip.png");
            this.SignalStrengthDisconnectedMainStrip = Theme.GetImageFromFile(mainPath, "SignalStrength_Disconnected_Main_Strip.png");
            this.StatusEstablishingCommunicationsStrip = Theme.GetImageFromFile(mainPath, "Status_Establishing_Communications_Strip.png");
            this.StatusInitializingStrip = Theme.GetImageFromFile(mainPath, "Status_Initializing_Strip.png");
            this.StatusSearchingStrip = Theme.GetImageFromFile(mainPath, "Status_Searching_Strip.png");
            this.StatusIconsMainStrip = Theme.GetImageFromFile(mainPath, "Status_Icons_Main_Strip.png");
            this.EnableButtonStrip = Theme.GetImageFromFile(mainPath, "EnableButton_Strip.png");
        }

        /// <summary>
        /// Gets the mini graphics from the mini directory.
        /// </summary>
        private void GetMiniGraphics()
        {
            string miniPath = Path.Combine(this.ThemePath, "Mini");
            this.BackgroundMini = Theme.GetImageFromFile(miniPath, "Background_Mini.png");
            this.ConnectButtonMiniStrip = Theme.GetImageFromFile(miniPath, "ConnectButton_Mini_Strip.png");
            this.LaunchButtonLeftMiniStrip = Theme.GetImageFromFile(miniPath, "LaunchButton_Left_Mini_Strip.png");
            this.LaunchButtonRightMiniStrip = Theme.GetImageFromFile(miniPath, "LaunchButton_Right_Mini_Strip.png");
            this.LogoCompanyMini = Theme.GetImageFromFile(miniPath, "Logo_Company_Mini.png");
            this.SignalStrengthConnectedMiniStrip = Theme.GetImageFromFile(miniPath, "SignalStrength_Connected_Mini_Strip.png");
            this.SignalStrengthDisconnectedMiniStrip = Theme.GetImageFromFile(miniPath, "SignalStrength_Disconnected_Mini_Strip.png");
        }

        /// <summary>
        /// Gets the tray graphics from the tray directory.
        /// </summary>
        private void GetTrayGraphics()
        {
            string trayPath = Path.Combine(this.ThemePath, "Tray");
            this.SignalStrengthConnectedTrayStrip = Theme.GetImageFromFile(trayPath, "SignalStrength_Connected_Tray_Strip.png");
            this.SignalStrengthDisconnectedTrayStrip = Theme.GetImageFromFile(trayPath, "SignalStrength_Disconnected_Tray_Strip.png");
            this.StatusIconsTrayStrip = Theme.GetImageFromFile(trayPath, "Status_Icons_Tray_Strip.png");
        }

        /// <summary>
        /// Gets the custom graphics if custom files exist.
        /// </summary>
        private void GetCustomGraphics()
        {
            Icon iconData = null;
            Image imageData = null;

            // A null result keeps whatever the theme loaded, so a missing or unreadable custom
            // file never blanks out a theme graphic. Application.ico feeds both
            // ApplicationIconIcon and ApplicationIconImage, and either can succeed without the
            // other.
            iconData = Theme.GetIconFromFile(this.CustomGraphicsPath, "Application.ico");
            if (iconData != null)
            {
                this.ApplicationIconIcon = iconData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Application.ico");
            if (imageData != null)
            {
                this.ApplicationIconImage = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Banner_Left.png");
            if (imageData != null)
            {
                this.BannerLeft = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Banner_Center.png");
            if (imageData != null)
            {
                this.BannerCenter = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Banner_Right.png");
            if (imageData != null)
            {
                this.BannerRight = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "ControlBox_Minimize_Strip.png");
            if (imageData != null)
            {
                this.ControlBoxMinimizeStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "ControlBox_MiniView_Strip.png");
            if (imageData != null)
            {
                this.ControlBoxMiniviewStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "ControlBox_Close_Strip.png");
            if (imageData != null)
            {
                this.ControlBoxCloseStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Logo_Company_About.png");
            if (imageData != null)
            {
                this.LogoCompanyAbout = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Background_Splash.png");
            if (imageData != null)
            {
                this.BackgroundSplash = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Logo_Company_Splash.png");
            if (imageData != null)
            {
                this.LogoCompanySplash = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Arrow_Download_Strip.png");
            if (imageData != null)
            {
                this.ArrowDownloadStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Arrow_Upload_Strip.png");
            if (imageData != null)
            {
                this.ArrowUploadStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Background_Main.png");
            if (imageData != null)
            {
                this.BackgroundMain = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "ConnectButton_Main_Strip.png");
            if (imageData != null)
            {
                this.ConnectButtonMainStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "LaunchButton_Background_Left_Main_Strip.png");
            if (imageData != null)
            {
                this.LaunchButtonMainBackgroundLeftStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "LaunchButton_Background_Center_Main_Strip.png");
            if (imageData != null)
            {
                this.LaunchButtonMainBackgroundCenterStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "LaunchButton_Background_Right_Main_Strip.png");
            if (imageData != null)
            {
                this.LaunchButtonMainBackgroundRightStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "LaunchButton_Messages_Main.png");
            if (imageData != null)
            {
                this.LaunchButtonMainMessages = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "LaunchButton_Phonebook_Main.png");
            if (imageData != null)
            {
                this.LaunchButtonMainPhonebook = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "LaunchButton_Settings_Main.png");
            if (imageData != null)
            {
                this.LaunchButtonMainSettings = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Logo_Company_Main.png");
            if (imageData != null)
            {
                this.LogoCompanyMain = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Logo_Application_Main.png");
            if (imageData != null)
            {
                this.LogoApplicationMain = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Session_Timer_Strip.png");
            if (imageData != null)
            {
                this.SessionTimerStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "SignalStrength_Connected_Main_Strip.png");
            if (imageData != null)
            {
                this.SignalStrengthConnectedMainStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "SignalStrength_Disconnected_Main_Strip.png");
            if (imageData != null)
            {
                this.SignalStrengthDisconnectedMainStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Status_Establishing_Communications_Strip.png");
            if (imageData != null)
            {
                this.StatusEstablishingCommunicationsStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Status_Initializing_Strip.png");
            if (imageData != null)
            {
                this.StatusInitializingStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Status_Searching_Strip.png");
            if (imageData != null)
            {
                this.StatusSearchingStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Status_Icons_Main_Strip.png");
            if (imageData != null)
            {
                this.StatusIconsMainStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Background_Mini.png");
            if (imageData != null)
            {
                this.BackgroundMini = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "ConnectButton_Mini_Strip.png");
            if (imageData != null)
            {
                this.ConnectButtonMiniStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "LaunchButton_Left_Mini_Strip.png");
            if (imageData != null)
            {
                this.LaunchButtonLeftMiniStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "LaunchButton_Right_Mini_Strip.png");
            if (imageData != null)
            {
                this.LaunchButtonRightMiniStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Logo_Company_Mini.png");
            if (imageData != null)
            {
                this.LogoCompanyMini = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "SignalStrength_Connected_Mini_Strip.png");
            if (imageData != null)
            {
                this.SignalStrengthConnectedMiniStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "SignalStrength_Disconnected_Mini_Strip.png");
            if (imageData != null)
            {
                this.SignalStrengthDisconnectedMiniStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "SignalStrength_Connected_Tray_Strip.png");
            if (imageData != null)
            {
                this.SignalStrengthConnectedTrayStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "SignalStrength_Disconnected_Tray_Strip.png");
            if (imageData != null)
            {
                this.SignalStrengthDisconnectedTrayStrip = imageData;
            }

            imageData = Theme.GetImageFromFile(this.CustomGraphicsPath, "Status_Icons_Tray_Strip.png");
            if (imageData != null)
            {
                this.StatusIconsTrayStrip = imageData;
            }
        }

        /// <summary>
        /// Reads a specific section key name in a file and returns value as a string.
        /// </summary>
        /// <param name="section">Configuration file section to read.</param>
        /// <param name="key">Configuration file key to read.</param>
        /// <param name="defaultString">String to return if read data is not found.</param>
        /// <returns>String read from configuration file.</returns>
        private string ReadString(string section, string key, string defaultString)
        {
            // GetPrivateProfileString counts the terminating null within size, so at most 254
            // characters come back and longer values are cut. When the file, section or key is
            // missing, defaultString is copied instead; it is empty here, which callers detect
            // through Length.
            StringBuilder retVal = new StringBuilder(255);
            // The path is absolute because it derives from Application.StartupPath. Given a bare
            // file name, GetPrivateProfileString would look in the Windows directory instead.
            Theme.GetPrivateProfileString(section, key, defaultString, retVal, 255,
                                    Path.Combine(this.ThemePath, "Colors.ini"));
            return retVal.ToString();
        }

        /// <summary>
        /// User interface elements used to change color of TextBoxes.
        /// </summary>
        /// <param name="textBox">System.Windows.Forms.TextBox object.</param>
        public void AddColorToTextBox(System.Windows.Forms.TextBox textBox)
        {
            if (this.ColorTextBox != this.colorNull)
            {
                textBox.BackColor = this.ColorTextBox;
            }
        }

        /// <summary>
        /// User interface elements used to change color of MaskedTextBoxes.
        /// </summary>
        /// <param name="maskedTextBox">System.Windows.Forms.MaskedTextBox object.</param>
        public void AddColorToMaskedTextBox(System.Windows.Forms.MaskedTextBox maskedTextBox)
        {
            if (this.ColorTextBox != this.colorNull)
            {
                maskedTextBox.BackColor = this.ColorTextBox;
            }
        }

        /// <summary>
        /// User interface elements used to change color of Buttons.
        /// </summary>
        /// <param name="button">System.Windows.Forms.Button object.</param>
        public void AddColorToButton(System.Windows.Forms.Button button)
        {
            // ColorButton is read from the CommandButton key in [ControlColors].
            if (this.ColorButton != this.colorNull)
            {
                button.BackColor = this.ColorButton;
                // if button is to keep a different theme or custom color after
                // keyboard use, the following should be changed from standard to flat
                button.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            }
        }

        /// <summary>
        /// User interface elements used to change color of Forms.
        /// </summary>
        /// <param name="form">System.Windows.Forms.Form object.</param>
        public void AddColorToForm(System.Windows.Forms.Form form)
        {
            if (this.ColorAllViewBackground != this.colorNull)
            {
                // A BackgroundImage is painted over BackColor and would hide the theme color, so
                // it is cleared first. The same color also drives AddColorToTabPage.
                form.BackgroundImage = null;
                form.BackColor = this.ColorAllViewBackground;
            }
        }

        /// <summary>
        /// User interface elements used to change color of DataGridView.
        /// </summary>
        /// <param name="dataGridView">System.Windows.Forms.DataGridView object.</param>
        public void AddColorToDataGridView(System.Windows.Forms.DataGridView dataGridView)
        {
            if (this.ColorGridBackground != this.colorNull)
            {
                dataGridView.BackgroundColor = this.ColorGridBackground;
            }

            if (this.ColorGridHeaders != this.colorNull)
            {
                // Header visual styles must be turned off first. While they are on, the grid draws
                // column headers from the OS theme and ignores
                // ColumnHeadersDefaultCellStyle.BackColor.
                dataGridView.EnableHeadersVisualStyles = false;
                dataGridView.ColumnHeadersDefaultCellStyle.BackColor = this.ColorGridHeaders;
            }

            if (this.ColorGridRows != this.colorNull)
            {
                dataGridView.DefaultCellStyle.BackColor = this.ColorGridRows;
            }
        }

        /// <summary>
        /// User interface elements used to change color of MenuStrip.
        /// </summary>
        /// <param name="menuStrip">System.Windows.Forms.MenuStrip object.</param>
        public void AddColorToMenuStrip(System.Windows.Forms.MenuStrip menuStrip)
        {
            if (this.ColorMenuStrip != this.colorNull)
            {
                menuStrip.BackColor = this.ColorMenuStrip;
            }
        }

        /// <summary>
        /// User interface elements used to change color of ToolStrip.
        /// </summary>
        /// <param name="toolStrip">System.Windows.Forms.ToolStrip object.</param>
        public void AddColorToToolStrip(System.Windows.Forms.ToolStrip toolStrip)
        {
            if (this.ColorToolStrip != this.colorNull)
            {
                // With the default professional renderer, a ToolStrip paints its own gradient and
                // BackColor does not show. Switching to the System renderer lets the theme color
                // appear.
                toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
                toolStrip.BackColor = this.ColorToolStrip;
            }
        }

        /// <summary>
        /// User interface elements used to change color of StatusStrip.
        /// </summary>
        /// <param name="statusStrip">System.Windows.Forms.StatusStrip object.</param>
        public void AddColorToStatusStrip(System.Windows.Forms.StatusStrip statusStrip)
        {
            if (this.ColorStatusStrip != this.colorNull)
            {
                statusStrip.BackColor = this.ColorStatusStrip;
            }
        }

        /// <summary>
        /// User interface elements used to change color of ToolStripStatusLabel.
        /// </summary>
        /// <param name="toolStripStatusLabel">System.Windows.Forms.ToolStripStatusLabel object.</param>
        public void AddColorToToolStripStatusLabel(System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel)
        {
            // Status labels reuse ColorStatusStrip, read from the StatusBar key; no separate key
            // exists for them.
            if (this.ColorStatusStrip != this.colorNull)
            {
                toolStripStatusLabel.BackColor = this.ColorStatusStrip;
            }
        }

        /// <summary>
        /// User interface elements used to change color of TreeView for Messages left panel.
        /// </summary>
        /// <param name="textMessagesLeftPanel">System.Windows.Forms.TreeView object.</param>
        public void AddColorToTextMessagesLeftPanel(System.Windows.Forms.TreeView textMessagesLeftPanel)
        {
            if (this.ColorTextMessagesLeftPanel != this.colorNull)
            {
                textMessagesLeftPanel.BackColor = this.ColorTextMessagesLeftPanel;
            }
        }

        /// <summary>
        /// User interface elements used to change color of ToolStrip for Phonebook left panel.
        /// </summary>
        /// <param name="phonebookLeftPanel">System.Windows.Forms.ToolStrip object.</param>
        public void AddColorToPhonebookLeftPanel(System.Windows.Forms.ToolStrip phonebookLeftPanel)
        {
            // This uses the same renderer switch as AddColorToToolStrip. Under the professional
            // renderer, the panel's BackColor would not be visible.
            if (this.ColorPhonebookLeftPanel != this.colorNull)
            {
                // notice ToolStrip renderer is set to system, not managed
                phonebookLeftPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
                phonebookLeftPanel.BackColor = this.ColorPhonebookLeftPanel;
            }
        }

        /// <summary>
        /// User interface elements used to change color of TreeView for Settings left panel.
        /// </summary>
        /// <param name="settingsLeftPanel">System.Windows.Forms.TreeView object.</param>
        public void AddColorToSettingsLeftPanel(System.Windows.Forms.TreeView settingsLeftPanel)
        {
            if (this.ColorSettingsLeftPanel != this.colorNull)
            {
                settingsLeftPanel.BackColor = this.ColorSettingsLeftPanel;
                // Nodes holds only the root nodes, so child nodes keep their own BackColor. Nodes
                // added after this call are not colored either, so call it once the tree is
                // populated.
                for (int i = 0; i < settingsLeftPanel.Nodes.Count; i++)
                {
                    settingsLeftPanel.Nodes[i].BackColor = this.ColorSettingsLeftPanel;
                }
            }
        }

        /// <summary>
        /// User interface elements used to change color of ComboBox.
        /// </summary>
        /// <param name="comboBox">System.Windows.Forms.ComboBox object.</param>
        public void AddColorToComboBox(System.Windows.Forms.ComboBox comboBox)
        {
            // ColorTextBox, from the single TextBox key, is shared by TextBox, MaskedTextBox,
            // ComboBox, ListBox and ToolStripTextBox.
            if (this.ColorTextBox != this.colorNull)
            {
                comboBox.BackColor = this.ColorTextBox;
            }
        }

        /// <summary>
        /// User interface elements used to change color of TabPage.
        /// </summary>
        /// <param name="tabPage">System.Windows.Forms.TabPage object.</param>
        public void AddColorToTabPage(System.Windows.Forms.TabPage tabPage)
        {
            if (this.ColorAllViewBackground != this.colorNull)
            {
                // The page's BackgroundImage is cleared for the same reason as in AddColorToForm;
                // otherwise it would cover the theme color.
                tabPage.BackgroundImage = null;
                tabPage.BackColor = this.ColorAllViewBackground;
            }
        }

        /// <summary>
        /// User interface elements used to change color of ListBox.
        /// </summary>
        /// <param name="listBox">System.Windows.Forms.ListBox object.</param>
        public void AddColorToListBox(System.Windows.Forms.ListBox listBox)
        {
            if (this.ColorTextBox != this.colorNull)
            {
                listBox.BackColor = this.ColorTextBox;
            }
        }

        /// <summary>
        /// User interface elements used to change color of ToolStripTextBox.
        /// </summary>
        /// <param name="toolStripTextBox">System.Windows.Forms.ToolStripTextBox object.</param>
        public void AddColorToToolStripTextBox(System.Windows.Forms.ToolStripTextBox toolStripTextBox)
        {
            if (this.ColorTextBox != this.colorNull)
            {
                toolStripTextBox.BackColor = this.ColorTextBox;
            }
        }

        /// <summary>
        /// Gets the graphics image from the requested file.
        /// </summary>
        /// <param name="filePath">Path to the file.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>System.Drawing.Image object.</returns>
        private static Image GetImageFromFile(string filePath, string fileName)
        {
            string fileData = string.Empty;
            Image imageData = null;
            try
            {
                fileData = Path.Combine(filePath, fileName);

                if (File.Exists(fileData))
                {
                    // Image.FromFile keeps the file locked until the Image is disposed, so theme
                    // files cannot be replaced on disk while these images are held. Any load
                    // failure, including a file GDI+ cannot decode, is swallowed and yields null,
                    // exactly like a missing file.
                    imageData = Image.FromFile(fileData);
                }
            }
            catch
            {
                imageData = null;
            }

            return imageData;
        }

        /// <summary>
        /// Gets the icon image from the requested file.
        /// </summary>
        /// <param name="filePath">Path to the file.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>System.Drawing.Icon object.</returns>
        private static Icon GetIconFromFile(string filePath, string fileName)
        {
            string fileData = string.Empty;
            Icon iconData = null;
            try
            {
                fileData = Path.Combine(filePath, fileName);

                if (File.Exists(fileData))
                {
                    // This follows the same contract as GetImageFromFile: a missing or unreadable
                    // icon yields null and no exception reaches the caller.
                    iconData = new Icon(fileData);
                }
            }
            catch
            {
                iconData = null;
            }

            return iconData;
        }
    }
}
