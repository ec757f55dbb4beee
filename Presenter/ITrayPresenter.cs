/*
 * Presenter contract for the tray icon. It handles a double-click and the tray menu commands, and
 * it exposes the state the tray draws: whether the main view is hidden, which radio menu item to
 * show, the signal image, the radio state and the connect button state.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ITrayPresenter 
    {
        void DoubleClick();
        void ClickMenuHide();

        void ClickMenuExit();

        void ClickMenuHelp(); 
        IAboutView ClickMenuHelpAbout();

        void ClickMenuConnect();
        void ClickMenuSms();
        void ClickMenuEnableRadio();

        bool MainViewHidden { get; }

        bool ShowMenuRadioDisable { get; }
        bool ShowMenuRadioEnable { get; }

        SignalStrengthImageIdentifier SignalImageIndex { get; }

        RadioState GsmRadioState { get; }

        ConnectButtonState GsmConnectButtonState { get; }

        PresenterCore PresenterCore { get; }
    }
}
