/*
 * Supplies a named visual theme: the images and icons every window draws, the colours it uses, and
 * helpers that apply those colours to standard WinForms controls. IViewCore.Theme returns one for
 * a given name, and ThemeName reports that name back. All members can only be read, so a theme is
 * fixed once it is obtained. The images are grouped by where they appear: banner and control box,
 * splash screen, main view, enable button, mini view and tray icon.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ITheme 
    {
        string ThemeName { get; }

        /// <summary>
        /// The banner is split into left, center and right images, so a view can place the center
        /// piece between the two ends.
        /// </summary>
        Image BannerLeft { get; }
        Image BannerCenter { get; }
        Image BannerRight { get; }
        /// <summary>
        /// The application icon comes as an Icon, the type Form.Icon and NotifyIcon.Icon take, and
        /// also as an Image for drawing inside controls.
        /// </summary>
        Icon ApplicationIconIcon { get; }
        Image ApplicationIconImage { get; }

        /// <summary>
        /// Control box images cover minimize, miniview and close only.
        /// </summary>
        Image ControlBoxMinimizeStrip { get; }
        Image ControlBoxMiniviewStrip { get; }

        Image ControlBoxCloseStrip { get; }
        Image LogoCompanyAbout { get; }

        //Splash Screen 
        Image BackgroundSplash { get; }
        Image LogoCompanySplash { get; }

        //Main View
        Image ArrowDownloadStrip { get; }
        Image ArrowUploadStrip { get; }
        Image BackgroundMain { get; }
        Image ConnectButtonMainStrip { get; }
        Image LaunchButtonMainBackgroundLeftStrip { get; }
        Image LaunchButtonMainBackgroundCenterStrip { get; }
        Image LaunchButtonMainBackgroundRightStrip { get; }
        Image LaunchButtonMainMessages { get; }
        Image LaunchButtonMainPhonebook { get; }
        Image LaunchButtonMainSettings { get; }
        Image LogoCompanyMain { get; }
        Image LogoApplicationMain { get; }
        Image LogoOperatorMain { get; }
        Image SessionTimerStrip { get; }
        /// <summary>
        /// Signal strength images come in connected and disconnected forms for the main view, the
        /// mini view and the tray, matching the connected and disconnected split in
        /// SignalStrengthImageIdentifier.
        /// </summary>
        Image SignalStrengthConnectedMainStrip { get; }
        Image SignalStrengthDisconnectedMainStrip { get; }
        /// <summary>
        /// The main view has a separate image for each of three status phases, plus a combined
        /// StatusIconsMainStrip.
        /// </summary>
        Image StatusEstablishingCommunicationsStrip { get; }
        Image StatusInitializingStrip { get; }
        Image StatusSearchingStrip { get; }
        Image StatusIconsMainStrip { get; }

        //Enable Button
        Image EnableButtonStrip { get; }

        //Mini View
        Image BackgroundMini { get; }
        Image ConnectButtonMiniStrip { get; }
        Image LaunchButtonLeftMiniStrip { get; }
        Image LaunchButtonRightMiniStrip { get; }
        Image LogoCompanyMini { get; }
        Image SignalStrengthConnectedMiniStrip { get; }
        Image SignalStrengthDisconnectedMiniStrip { get; }


        //Tray Icon
        Image SignalStrengthConnectedTrayStrip { get; }
        Image SignalStrengthDisconnectedTrayStrip { get; }
        Image StatusIconsTrayStrip { get; }

        /// <summary>
        /// Colours are given per area (status, tool and menu strips, view background, grids, text
        /// boxes, buttons and the left panels), so each area can be recoloured on its own.
        /// </summary>
        Color ColorNull { get; }
        Color ColorStatusStrip { get; }
        Color ColorToolStrip { get; }
        Color ColorMenuStrip { get; }
        Color ColorAllViewBackground { get; }
        Color ColorPhonebookLeftPanel { get; }
        Color ColorGridHeaders { get; }
        Color ColorGridRows { get; }
        Color ColorTextMessagesLeftPanel { get; }
        Color ColorGridBackground { get; }
        Color ColorTextBox { get; }
        Color ColorButton { get; }
        Color ColorSettingsLeftPanel { get; }
    
        /// <summary>
        /// Each AddColorTo method takes the control to style, so the caller must use the one that
        /// matches the control's type. For example, the messages and settings left panels are
        /// TreeView controls, but the phonebook left panel is a ToolStrip.
        /// </summary>
        void AddColorToTextBox(TextBox textBox);
        void AddColorToMaskedTextBox(MaskedTextBox maskedTextBox);
        void AddColorToButton(Button button);
        void AddColorToForm(Form form);
        void AddColorToDataGridView(DataGridView dataGridView);
        void AddColorToMenuStrip(MenuStrip menuStrip);
        void AddColorToToolStrip(ToolStrip toolStrip);
        void AddColorToStatusStrip(StatusStrip statusStrip);
        void AddColorToToolStripStatusLabel(ToolStripStatusLabel toolStripStatusLabel);
        void AddColorToTextMessagesLeftPanel(TreeView textMessagesLeftPanel);
        void AddColorToPhonebookLeftPanel(ToolStrip phonebookLeftPanel);
        void AddColorToSettingsLeftPanel(TreeView settingsLeftPanel);
        void AddColorToComboBox(ComboBox comboBox);
        void AddColorToTabPage(TabPage tabPage); 
        void AddColorToListBox(ListBox listBox);
        void AddColorToToolStripTextBox(ToolStripTextBox toolStripTextBox); 
    }
}
