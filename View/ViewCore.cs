namespace Gardetix.TeldaLor.Pcsw.View
{
    using System;
    using System.Windows.Forms;
    using Gardetix.TeldaLor.Pcsw.Presenter;

    /// <summary>
    /// This factory builds every view from its presenter. The views it also stores in fields can
    /// later serve as parents for centring other forms. Most factory methods build a new object on
    /// every call and keep nothing.
    /// </summary>
    public class ViewCore : IViewCore
    {
        /// <summary>
        /// These fields hold the most recently created instance of each view that can act as a
        /// centring parent. Each is set only by its factory method and read only by the matching
        /// CenterOn method. Creating a second view of the same kind replaces the stored reference.
        /// Any later centring then targets the newer form, even if it is closed.
        /// </summary>
        private MainView mainView;
        private PhonebookView phonebookView;
        private MessagesView messagesView;
        private WriteMessageView newMessageView;
        private SettingsView settingsView;
        private ReadMessageView readMessagesView;

        /// <summary>
        /// A hidden control made on the UI thread, as in MainViewBase: the PUK dialog is asked for
        /// from card threads and is made through it.
        /// </summary>
        private readonly Control myInvoker = new Control();

        /// <summary>
        /// Constructs a new ViewCore on the UI thread.
        /// </summary>
        public ViewCore()
        {
            IntPtr handle = myInvoker.Handle;
        }

        /// <summary>
        /// Creates a new ITrayView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ITrayPresenter.
        /// </param>
        public ITrayView TrayView(ITrayPresenter presenter)
        {
            // A new tray view is created on every call. Nothing keeps it, so the caller owns its
            // lifetime.
            return new TrayView(presenter);
        }

        /// <summary>
        /// Creates a new IMainView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IMainPresenter.
        /// </param>
        public IMainView MainView(IMainPresenter presenter)
        {
            // Keep this assignment. CenterOnMainView and AboutView both read this field, and
            // without it neither has a main form to use. MiniView also returns an IMainView but is
            // never stored. Forms centred on the main view therefore follow this view and never
            // the mini view.
            this.mainView = new MainView(presenter);

            return this.mainView;
        }

        /// <summary>
        /// Creates a new IPhonebookView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IPhonebookPresenter.
        /// </param>
        public IPhonebookView NewPhonebookView(IPhonebookPresenter presenter)
        {
            // The stored phonebook view is the parent that CenterOnPhonebookView uses.
            this.phonebookView = new PhonebookView(presenter);

            return this.phonebookView;
        }

        /// <summary>
        /// Creates a new IPhonebookAddNewView
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IPhonebookAddNewPresenter.
        /// </param>
        public IPhonebookAddNewView NewPhonebookAddNewView(IPhonebookAddNewPresenter presenter)
        {
            // This returns a new, unstored instance on every call. It cannot serve as a centring
            // parent.
            return new PhonebookAddNewView(presenter);
        }

        /// <summary>
        /// Creates a new ICallListView
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ICallListPresenter.
        /// </param>
        /// <returns> A new instance of the ICallListView
        /// </returns>
        public ICallListView NewCallListView(ICallListPresenter presenter)
        {
            // This returns a new, unstored instance on every call.
            return new CallListView(presenter);
        }

        /// <summary>
        /// Creates a new IMainView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IMainPresenter.
        /// </param>
        public IMainView MiniView(IMainPresenter presenter)
        {
            // The mini view is created fresh on every call and is not stored. CenterOnMainView
            // never uses it as a parent.
            return new MiniView(presenter);
        }

        /// <summary>
        /// Creates a new IMessagesView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IMessagesPresenter.
        /// </param>
        public IMessagesView MessagesView(IMessagesPresenter presenter)
        {
            // The stored messages view is the parent that CenterOnMessagesView uses.
            this.messagesView = new MessagesView(presenter);

            return this.messagesView;
        }

        /// <summary>
        /// Creates a new IWriteMessageView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IWriteMessagePresenter.
        /// </param>
        public IWriteMessageView WriteMessageView(IWriteMessagePresenter presenter)
        {
            // This instance is stored as the parent for CenterOnNewMessageView.
            // WriteMessageTo_View and ReadMessageView results are not centred on it automatically.
            this.newMessageView = new WriteMessageView(presenter);

            return this.newMessageView;
        }
        
        /// <summary>
        /// Creates a new IWriteMessageToView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IWriteMessageToPresenter.
        /// </param>
        public IWriteMessageTo_View WriteMessageTo_View(IWriteMessageTo_Presenter presenter)
        {
            // This returns a new, unstored instance on every call. It cannot serve as a centring
            // parent.
            return new WriteMessageTo_View(presenter);
        }

        /// <summary>
        /// Creates a new IReadMessageView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IReadMessagePresenter.
        /// </param>
        public IReadMessageView ReadMessageView(IReadMessagePresenter presenter)
        {
            // The stored read-message view is the parent that CenterOnReadMessageView uses.
            this.readMessagesView = new ReadMessageView(presenter);

            return this.readMessagesView;
        }
        
        /// <summary>
        /// Creates a new ITerminalView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ITerminalPresenter.
        /// </param>
        public ITerminalView TerminalView(ITerminalPresenter presenter)
        {
            return new TerminalView(presenter);
        }

        /// <summary>
        /// Creates a new IAboutView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IAboutPresenter.
        /// </param>
        public IAboutView AboutView(IAboutPresenter presenter)
        {
            // This is the only factory that passes an extra argument, the stored main view. Before
            // MainView has been called, that argument is null.
            return new AboutView(presenter, this.mainView);
        }
        
        /// <summary>
        /// Creates a new IDiagnosticsView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IDiagnosticsPresenter.
        /// </param>
        public IDiagnosticsView DiagnosticsView(IDiagnosticsPresenter presenter)
        {
            return new DiagnosticsView(presenter);
        }

        /// <summary>
        /// Creates a new IIoctlView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IIoctlPresenter.
        /// </param>
        public IIoctlView IoctlView(IIoctlPresenter presenter)
        {
            return new IoctlView(presenter);
        }

        /// <summary>
        /// Creates a new ILogView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ILogPresenter.
        /// </param>
        public ILogView LogView(ILogPresenter presenter)
        {
            return new LogView(presenter);
        }

        /// <summary>
        /// Creates a new IInformationView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IInformationPresenter.
        /// </param>
        public IInformationView InformationView(IInformationPresenter presenter)
        {
            return new InformationView(presenter);
        }

        /// <summary>
        /// Creates a new IPerformanceView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IPerformancePresenter.
        /// </param>
        public IPerformanceView PerformanceView(IPerformancePresenter presenter)
        {
            return new PerformanceView(presenter);
        }

        /// <summary>
        /// Creates a new IHistogramView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IHistogramPresenter.
        /// </param>
        public IHistogramView HistogramView(IHistogramPresenter presenter)
        {
            return new HistogramView(presenter);
        }

        /// <summary>
        /// Creates a new ISettingsView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ISettingsPresenter.
        /// </param>
        public ISettingsView SettingsView(ISettingsPresenter presenter)
        {
            // The stored settings view is the parent that CenterOnSettingsView uses. The
            // individual settings page views below are created per call and never stored.
            this.settingsView = new SettingsView(presenter);

            return this.settingsView;
        }

        /// <summary>
        /// Creates a new ISettingsProfileView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ISettingsProfilePresenter.
        /// </param>
        public ISettingsProfileView SettingsProfileView(ISettingsProfilePresenter presenter)
        {
            return new SettingsProfileView(presenter);
        }

        /// <summary>
        /// This creates a new ISettingsLockView from its presenter on every call and does not store
        /// it.
        /// </summary>
        public ISettingsLockView SettingsLockView(ISettingsLockPresenter presenter)
        {
            return new SettingsLockView(presenter);
        }

        /// <summary>
        /// Creates a new ISettingsLaunchView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ISettingsLaunchPresenter.
        /// </param>
        public ISettingsLaunchView SettingsLaunchView(ISettingsLaunchPresenter presenter)
        {
            return new SettingsLaunchView(presenter);
        }

        /// <summary>
        /// Creates a new ISettingsMessagesView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ISettingsMessagesPresenter.
        /// </param>
        public ISettingsMessagesView SettingsMessagesView(ISettingsMessagesPresenter presenter)
        {
            return new SettingsMessagesView(presenter);
        }

        /// <summary>
        /// Creates a new ISettingsCurrentView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ISettingsCurrentPresenter.
        /// </param>
        public ISettingsCurrentView SettingsCurrentView(ISettingsCurrentPresenter presenter)
        {
            return new SettingsCurrentView(presenter);
        }

        /// <summary>
        /// Creates a new ISettingsDivertView
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ISettingsDivertPresenter
        /// </param>
        public ISettingsDivertView SettingsDivertView(ISettingsDivertPresenter presenter)
        {
            return new SettingsDivertView(presenter);
        }

        /// <summary>
        /// Creates a new ISettingsBandView
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ISettingsBandPresenter
        /// </param>
        public ISettingsBandView SettingsBandView(ISettingsBandPresenter presenter)
        {
            return new SettingsBandView(presenter);
        }

        /// <summary>
        /// Creates a new ISettingsPreferencesView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ISettingsPreferencesPresenter.
        /// </param>
        public ISettingsPreferencesView SettingsPreferencesView(ISettingsPreferencesPresenter presenter)
        {
            return new SettingsPreferencesView(presenter);
        }

        /// <summary>
        /// Creates a new ISettingsPreferredView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ISettingsPreferredPresenter.
        /// </param>
        public ISettingsPreferredView SettingsPreferredView(ISettingsPreferredPresenter presenter)
        {
            return new SettingsPreferredView(presenter);
        }
        /// <summary>
        /// Creates a new ISettingsRadioView
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ISettingsRadioPresenter
        /// </param>
        public ISettingsRadioView SettingsRadioView(ISettingsRadioPresenter presenter)
        {
            return new SettingsRadioView(presenter);
        }

        /// <summary>
        /// Creates a new ISettingsRatView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ISettingsRatPresenter.
        /// </param>
        public ISettingsRatView SettingsRatView(ISettingsRatPresenter presenter)
        {
            return new SettingsRatView(presenter);
        }

        /// <summary>
        /// Creates a new ISettingsFlashView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ISettingsFlashPresenter.
        /// </param>
        public ISettingsFlashView SettingsFlashView(ISettingsFlashPresenter presenter)
        {
            return new SettingsFlashView(presenter);
        }

        /// <summary>
        /// Creates a new ISettingsRestrictView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the ISettingsRestrictPresenter.
        /// </param>
        public ISettingsRestrictView SettingsRestrictView(ISettingsRestrictPresenter presenter)
        {
            return new SettingsRestrictView(presenter);
        }

        /// <summary>
        /// This creates a new IPukLockView from its presenter on every call and does not store it.
        /// </summary>
        public IPukLockView NewPukLockView(IPukLockPresenter presenter)
        {
            if (myInvoker.InvokeRequired)
            {
                return (IPukLockView)myInvoker.Invoke(new Func<IPukLockPresenter, IPukLockView>(NewPukLockView), presenter);
            }
            PukLockView view = new PukLockView(presenter);
            IntPtr handle = view.Handle;
            return view;
        }

        /// <summary>
        /// This creates a new ISettingsPreferredAddView from the given presenter on every call and
        /// does not store it.
        /// </summary>
        public ISettingsPreferredAddView NewSettingsPreferredAddView(ISettingsPreferredAddPresenter pres)
        {
            return new SettingsPreferredAddView(pres);
        }

        /// <summary>
        /// This creates a new ISettingAdvancedProfileView from its presenter on every call and does
        /// not store it.
        /// </summary>
        public ISettingAdvancedProfileView SettingAdvancedProfileView(ISettingAdvancedProfilePresenter presenter)
        {
            return new SettingAdvancedProfileView(presenter);
        }

        /// <summary>
        /// Creates a new IUsageView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IUsagePresenter.
        /// </param>
        public IUsageView UsageView(IUsagePresenter presenter)
        {
            return new UsageView(presenter);
        }

        /// <summary>
        /// Creates a new IConnectionPasswordView.
        /// </summary>
        /// <param name="presenter">
        /// A reference to the IConnectionPasswordPresenter.
        /// </param>
        public IConnectionPasswordView ConnectionPasswordView(IConnectionPasswordPresenter presenter)
        {
            return new ConnectionPasswordView(presenter);
        }
		
		/// <summary>
		/// This creates a new IGPSMainView from its presenter on every call and does not store it.
		/// </summary>
		public IGPSMainView GPSMainView(IGPSMainPresenter presenter)
        {
            return new GPSMainView(presenter);
        }

        /// <summary>
        /// Creates a new ITheme.
        /// </summary>
        public ITheme Theme(string themeName)
        {
            // The theme name is passed to the Theme constructor unchanged. Any check for an empty
            // or unknown name happens there, not here.
            return new Theme(themeName);
        }

        /// <summary>
        /// This method centers the desired form on another form.
        /// </summary>
        /// <param name="parent">
        /// The form you want to display child on.
        /// </param>
        /// <param name="child">
        /// The form you want to center on parent.
        /// </param>
        private void CenterFormOnForm(Form parent, Form child)
        {
            // These locals are overwritten before use. The zero starting values only matter for
            // width, which is built up as a running total.
            int left = 0;
            int top = 0;
            int width = 0;

            // The right-hand limit is the sum of the working-area widths of every attached screen.
            // For two 1920-pixel screens that gives 3840, so a child may be placed anywhere up to
            // x = 3840 minus its own width. Screen positions and heights play no part in this sum.
            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                width += Screen.AllScreens[i].WorkingArea.Width;
            }

            // Center to parent. We assume parent.Show() prior to calling us.
            left = parent.Left - (child.Width - parent.Width) / 2;
            // This centres the child on the parent by moving it half the size difference. Parent
            // at Left 100 and Width 400 with a child of Width 200 gives 100 - (-200 / 2) = 200.
            // Integer division truncates toward zero, so an odd difference such as -201 moves the
            // child by 100, not 101. The vertical value is worked out the same way from Top and
            // Height.
            top = parent.Top - (child.Height - parent.Height) / 2;

            // Clamping on the left runs before the right edge check and excludes it. A child wider
            // than the summed width therefore stays at 0 and spills off the right side instead of
            // getting a negative Left.
            if (left < 0)
            {
                // Position should not be hidden.
                left = 0;
            }
            else if ((left + child.Width) > width)
            {
                // Position should not be beyond right screen border.
                left = width - child.Width;
            }

            // The top edge is clamped to 0. The bottom limit uses only the primary screen's
            // working-area height, never the other screens, even when the parent sits elsewhere. A
            // child taller than that height gets a negative Top from the else branch.
            if (top < 0)
            {
                top = 0;
            }
            else if ((top + child.Height) > Screen.PrimaryScreen.WorkingArea.Height)
            {
                // Position should not be below bottom screen border.
                top = Screen.PrimaryScreen.WorkingArea.Height - child.Height;
            }

            // Left and Top are assigned as two separate steps. On a form that is already visible,
            // each assignment moves it on its own.
            child.Left = left;
            child.Top = top;
        }

        /// <summary>
        /// This method will center parameter form on IMainView.
        /// </summary>
        /// <param name="form">
        /// The form you want to center on IMainView.
        /// </param>
        public void CenterOnMainView(Form form)
        {
            // If no main view has been created yet, the form is left where it is. No exception is
            // raised and no default position is applied. The other CenterOn methods follow the
            // same rule for their own stored view.
            if (this.mainView != null)
            {
                this.CenterFormOnForm(this.mainView, form);
            }
        }

        /// <summary>
        /// This method will center parameter form on IPhonebookView.
        /// </summary>
        /// <param name="form">
        /// The form you want to center on IPhonebookView.
        /// </param>
        public void CenterOnPhonebookView(Form form)
        {
            if (this.phonebookView != null)
            {
                this.CenterFormOnForm(this.phonebookView, form);
            }
        }

        /// <summary>
        /// This method will center parameter form on IMessagesView.
        /// </summary>
        /// <param name="form">
        /// The form you want to center on IMessagesView.
        /// </param>
        public void CenterOnMessagesView(Form form)
        {
            if (this.messagesView != null)
            {
                this.CenterFormOnForm(this.messagesView, form);
            }
        }

        /// <summary>
        /// This method will center parameter form on INewMessageView.
        /// </summary>
        /// <param name="form">
        /// The form you want to center on INewMessageView.
        /// </param>
        public void CenterOnNewMessageView(Form form)
        {
            if (this.newMessageView != null)
            {
                this.CenterFormOnForm(this.newMessageView, form);
            }
        }

        /// <summary>
        /// This method will center parameter form on ISettingsView.
        /// </summary>
        /// <param name="form">
        /// The form you want to center on ISettingView.
        /// </param>
        public void CenterOnSettingsView(Form form)
        {
            if (this.settingsView != null)
            {
                this.CenterFormOnForm(this.settingsView, form);
            }
        }

        /// <summary>
        /// This method will center parameter form on IReadMessageView.
        /// </summary>
        /// <param name="form">
        /// The form you want to center on IReadMessageView.
        /// </param>
        public void CenterOnReadMessageView(Form form)
        {
            if (this.readMessagesView != null)
            {
                this.CenterFormOnForm(this.readMessagesView, form);
            }
        }
       
    }
}
