/*
 * Factory for every window and settings page. Each method takes the presenter a view will work
 * with and returns that view as an interface, so a presenter gets its view without naming a form
 * class. It also returns themes by name and centres a given form over the main, phonebook,
 * messages, new message, settings or read message window.
 */
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface IViewCore
    {
        ITrayView TrayView(ITrayPresenter pres);
        IMainView MainView(IMainPresenter pres);
        /// <summary>
        /// The main and mini views are both IMainView built from an IMainPresenter, so one
        /// presenter type can drive either layout.
        /// </summary>
        IMainView MiniView(IMainPresenter pres);
        ITerminalView TerminalView(ITerminalPresenter pres);
        IIoctlView IoctlView(IIoctlPresenter pres);
        ILogView LogView(ILogPresenter pres);
        IAboutView AboutView(IAboutPresenter pres);
        IDiagnosticsView DiagnosticsView(IDiagnosticsPresenter pres);
        IInformationView InformationView(IInformationPresenter pres);
        IPerformanceView PerformanceView(IPerformancePresenter pres);
        IHistogramView HistogramView(IHistogramPresenter pres);
        IMessagesView MessagesView(IMessagesPresenter pres);
        IWriteMessageView WriteMessageView(IWriteMessagePresenter pres);
        IWriteMessageTo_View WriteMessageTo_View(IWriteMessageTo_Presenter pres);  
        IReadMessageView ReadMessageView(IReadMessagePresenter pres);
        /// <summary>
        /// SettingsView returns the container window. The page views shown here, such as the
        /// profile and RAT views, extend ISettingsSubView, which is the type
        /// ISettingsView.SetSubView accepts.
        /// </summary>
        ISettingsView SettingsView(ISettingsPresenter pres);
        ISettingsProfileView SettingsProfileView(ISettingsProfilePresenter pres);
        ISettingsLockView SettingsLockView(ISettingsLockPresenter pres);
        ISettingsMessagesView SettingsMessagesView(ISettingsMessagesPresenter pres);
        ISettingsPreferencesView SettingsPreferencesView(ISettingsPreferencesPresenter pres);
        ISettingsCurrentView SettingsCurrentView(ISettingsCurrentPresenter pres);
        ISettingsPreferredView SettingsPreferredView(ISettingsPreferredPresenter pres);
        ISettingsPreferredAddView NewSettingsPreferredAddView(ISettingsPreferredAddPresenter pres);
        ISettingsRadioView SettingsRadioView(ISettingsRadioPresenter pres);
        ISettingsRatView SettingsRatView(ISettingsRatPresenter pres);
        ISettingsRestrictView SettingsRestrictView(ISettingsRestrictPresenter pres);
        ISettingsLaunchView SettingsLaunchView(ISettingsLaunchPresenter pres);
        ISettingsDivertView SettingsDivertView(ISettingsDivertPresenter pres);
        ISettingsBandView SettingsBandView(ISettingsBandPresenter pres);
        ISettingsFlashView SettingsFlashView(ISettingsFlashPresenter pres);
        IPhonebookView NewPhonebookView(IPhonebookPresenter pres);
        IPhonebookAddNewView NewPhonebookAddNewView(IPhonebookAddNewPresenter pres);
        ICallListView NewCallListView(ICallListPresenter pres);
        IPukLockView NewPukLockView(IPukLockPresenter pres);
        ISettingAdvancedProfileView SettingAdvancedProfileView(ISettingAdvancedProfilePresenter pres);
        IUsageView UsageView(IUsagePresenter pres);
        IConnectionPasswordView ConnectionPasswordView(IConnectionPasswordPresenter pres);
        IGPSMainView GPSMainView(IGPSMainPresenter pres);

        /// <summary>
        /// The name passed in is the value ITheme.ThemeName reports.
        /// </summary>
        ITheme Theme(string themeName);

        /// <summary>
        /// The CenterOn methods position the given form relative to another window. Presenters
        /// expose matching calls, such as IUsagePresenter.CenterOnMainView and
        /// IWriteMessagePresenter.CenterOnMessagesView.
        /// </summary>
        void CenterOnMainView(Form form);
        void CenterOnPhonebookView(Form form);
        void CenterOnMessagesView(Form form);
        void CenterOnNewMessageView(Form form);
        
        
        void CenterOnSettingsView(Form form);
        void CenterOnReadMessageView(Form form);
    }
}
