/*
 * Drives the settings dialog. SettingsPresenter owns the window and a single shared PageIsDirty
 * flag, and swaps between sub-presenters when a tree node is clicked. Each sub-presenter is
 * created on first use and cached, so returning to a page reuses the same object.
 * SettingsRadioPresenter is one such page: Start copies three radio values from UserSettings into
 * fields, the view edits them through the properties, and SaveSettings asks for confirmation
 * before turning the radio on. It then writes the values back and switches the card hardware
 * between full and minimal function.
 */
using System;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// The access point for the network related presenter functionality
    /// </summary>
	public class SettingsRadioPresenter : 	SettingsSubPresenter,
											Gardetix.TeldaLor.Pcsw.Presenter.ISettingsRadioPresenter
	{	
		private SettingsPresenter myPresenter;
    	private ISettingsRadioView myView;
		/// <summary>
		/// Working copies of the UserSettings values; they reach UserSettings only through
		/// SaveSettings.
		/// </summary>
		private bool myCardInsertOn;
		private int myRadioStartup;
		private int myRadioShutdown;
		/// <summary>
		/// Set once the user accepts the warning for turning the radio on, so later saves with the
		/// radio on skip the dialog; a save with the radio off clears it again.
		/// </summary>
		private bool myWarn;
		/// <summary>
		/// True only inside Start, so values pushed while the view initialises don't mark the page
		/// dirty.
		/// </summary>
		private bool startingUp;

		#region properties

		// --- Properties
		public override ISettingsSubView View
		{
		    get
		    {
				return myView;
		    }
        }
		/// <summary>
		/// Each setter marks the parent's shared page dirty, except during Start, then stores the
		/// value locally.
		/// </summary>
		public bool CardInsertOn
		{
            set
            {
				if (! startingUp)
				{
	                myPresenter.PageIsDirty = true;
				}
                myCardInsertOn = value;
            }
            get
            {
				return myCardInsertOn;
            }
		}
		public int RadioStartup
		{
            set
            {
				if (! startingUp)
				{
	                myPresenter.PageIsDirty = true;
				}
                myRadioStartup = value;
            }
            get
            {
				return myRadioStartup;
            }
		}
		public int RadioShutdown
		{
            set
            {
				if (! startingUp)
				{
	                myPresenter.PageIsDirty = true;
				}
                myRadioShutdown = value;
            }
            get
            {
				return myRadioShutdown;
            }
		}
		public bool PageIsDirty
		{
			get
			{
				return myPresenter.PageIsDirty;
			}
		}
        public override PresenterCore PresenterCore
        {
            get { return myPresenter.PresenterCore; }
        }
		#endregion properties


		#region constructor/destructor

		// --- Constructor
        public SettingsRadioPresenter(SettingsPresenter presenter)
        {
			myPresenter = presenter;
        }

		#endregion constructor/destructor

		#region control________________________________________________________
		/// <summary>
		/// Reloads the three fields from UserSettings each time the page is shown, discarding any
		/// unsaved edits. The view is created only when Stop has cleared it.
		/// </summary>
		public override void Start()
        {
			startingUp = true;
            if (myView == null)
            {
				myView = myPresenter.PresenterCore.ViewCore.SettingsRadioView(this);
            }
			myCardInsertOn = myPresenter.PresenterCore.UserSettings.EnableRadio;
			myRadioShutdown =  myPresenter.PresenterCore.UserSettings.RadioShutdown;
			myRadioStartup=  myPresenter.PresenterCore.UserSettings.RadioStartup;

			// These calls run while startingUp is still true, so any property writes they trigger
			// don't mark the page dirty.
			myView.Start();
			myView.Synchronize();
			startingUp = false;
        }
		public override void AfterViewLoad()
		{
		}
		/// <summary>
		/// Dropping the view makes the next Start ask ViewCore for a new one.
		/// </summary>
		public override void Stop()
        {
			myView.Stop();
            myView = null;
            
		}
		#endregion control

		#region events____________________________________________________________
		public void ClickButtonHelp(object sender, string HelpPage)
		{
            myPresenter.PresenterCore.DisplyHelp(sender, HelpPage);
        }
        /// <summary>
        /// Clears the dirty flag before closing so no unsaved-changes prompt is needed; the local
        /// edits are lost on the next Start.
        /// </summary>
        public void ClickButtonCancel()
        {
			myPresenter.PageIsDirty = false;
            myPresenter.Stop();
        }
		/// <summary>
		/// The dialog closes only when SaveSettings succeeds, so declining the radio warning keeps
		/// it open.
		/// </summary>
		public void ClickButtonOk()
		{
			// alternative; to be able to verify input before applying
			if (SaveSettings())
			{
	            myPresenter.Stop();
			}
        }
		/// <summary>
		/// The result of SaveSettings is ignored; the view is resynchronised either way.
		/// </summary>
		public void ClickButtonApply()
        {
			// alternative; to be able to verify input before applying
            SaveSettings();
			myView.Synchronize();
		}

		// alternative; to be able to verify input before applying
		public bool SaveSettings()
        {
			// Warn the user once before the radio is switched on
			if (myCardInsertOn)
			{
				// The warning appears only when the radio is being switched on and hasn't already
				// been confirmed.
				if (!myWarn)
				{
					string strMessageBox = Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.RadioView_Msgbox_YesNo1
						+ "\r\n\r\n" + Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.RadioView_Msgbox_YesNo2
						+ "\r\n\r\n" + Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.RadioView_Msgbox_YesNo3;
					DialogResult diaRes = MessageBox.Show(strMessageBox, Gardetix.TeldaLor.Pcsw.Card.Resources.MiscStrings.MessageBoxCaption_ConfirmAction, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
					if (diaRes == DialogResult.Yes)
					{
						myWarn = true;
					}
					else
					{
						// On "No", nothing is written to UserSettings and the hardware is
						// untouched; the view is only resynchronised.
						myView.Synchronize();
						return false;
					}
				}
			}
			else
			{
				myWarn = false;
			}

			// From here the save always succeeds: the three values go to UserSettings and the card
			// is set to match EnableRadio.
			myPresenter.PageIsDirty = false;
			myPresenter.PresenterCore.UserSettings.RadioStartup =  myRadioStartup;
			myPresenter.PresenterCore.UserSettings.RadioShutdown = myRadioShutdown;
			myPresenter.PresenterCore.UserSettings.EnableRadio = myCardInsertOn;	       
			if (myCardInsertOn)
			{	
				myPresenter.PresenterCore.CardCore.Hardware.SetFunctionFull();
			}
			else
			{	        
				myPresenter.PresenterCore.CardCore.Hardware.SetFuncMinimal();
			}

			return true;
        }
		#endregion events
	}

	/// <summary>
	/// The main settings presenter
	/// </summary>
	public class SettingsPresenter : Gardetix.TeldaLor.Pcsw.Presenter.ISettingsPresenter
	{
		private PresenterCore myCore;
		private ISettingsView myView;
		private SettingsSubPresenter mySubPresenter;
		// instances of the sub presenters
		private SettingsSubPresenter mySubCurrentPresenter;
		private SettingsSubPresenter mySubProfilePresenter;
		private SettingsSubPresenter mySubPreferencePresenter;
		private SettingsSubPresenter mySubPreferredPresenter;
		private SettingsSubPresenter mySubBandPresenter;
		private SettingsSubPresenter mySubRatPresenter;
		private SettingsSubPresenter mySubLockPresenter;
		private SettingsSubPresenter mySubMessagesPresenter;
		private SettingsSubPresenter mySubDivertPresenter;
		private SettingsSubPresenter mySubRestrictPresenter;
		private SettingsSubPresenter mySubRadioPresenter;
		private SettingsSubPresenter mySubLaunchPresenter;
		private SettingsSubPresenter mySubFlashPresenter;
		/// <summary>
		/// Shared dirty flag for whichever sub-presenter is active; sub-presenters set it through
		/// PageIsDirty and ClickTreeNode clears it on every switch.
		/// </summary>
		private bool pageIsDirty;

		#region Properties
        public PresenterCore PresenterCore
        {
            get { return myCore; }
        }
		public bool blnRedraw
		{
			set
			{
                myCore.blnRedraw = value;
			}
		}
		public bool ShowRestrictCalls
		{
			get{ return myCore.ApplicationSettings.RestrictCalls; }
		}

		public bool ShowRATAccess
		{
			get { return myCore.ApplicationSettings.RATAccess; }
		}

        public bool ShowPreferredNetworks
        {
            get
            {
                return myCore.ApplicationSettings.PreferredNetworks;
            }
        }
   
		/// <summary>
		/// Always false, whatever the application settings say.
		/// </summary>
		public bool ShowFlashMemory
        {
			// Not yet supported from card
			get{ return false; }
        }

		public bool ShowCallForwarding
        {
            get { return myCore.ApplicationSettings.SupportCallManagement; }
        }

		public bool PageIsDirty
		{
			get{ return pageIsDirty; }
			set{ pageIsDirty = value; }
		}
		// used by all sub-presenters
        internal SettingsSubPresenter SubPresenter
        {
            get { return mySubPresenter; }
            set { mySubPresenter = value; }
        }
		internal ISettingsView View
		{
			get { return myView; }
		}
		#endregion Properties
		#region constructor/destructor
		public SettingsPresenter(PresenterCore core)
		{
			myCore = core;
		}
		#endregion constructor/destructor

		#region control
		public void Start()
		{
			// A view that was closed and disposed by the form is replaced with a new one from
			// ViewCore.
			if (myView == null || (myView as Form).IsDisposed)
			{
				myView = myCore.ViewCore.SettingsView(this);
			}
			myView.Start();
		}
		public void Stop()
		{
			if (myView != null)
			{
                myView.Stop();
			}
		}
		public void CenterOnMainView()
		{
			myCore.ViewCore.CenterOnMainView(myView as Form);
		}

		#endregion control

		#region events
		public void ClickButtonHelp(object sender, string HelpPage)
		{
            myCore.DisplyHelp(sender, HelpPage);
		}

		/// <summary>
		/// Read from view to if treeview change is approved
		/// A User can decide against the change if there are unsaved changes
		/// </summary>
		/// <returns>true if OK</returns>
		public bool AllowNodeSwitch()
		{		
			// Prompts only when the active page has unsaved changes; answering No keeps the
			// current page.
			if (pageIsDirty)
			{
				DialogResult diaRes = MessageBox.Show(Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Settings_Message_ChangePage, Gardetix.TeldaLor.Pcsw.Card.Resources.MiscStrings.MessageBoxCaption_ConfirmAction, MessageBoxButtons.YesNo);
				if (diaRes == DialogResult.No)
					return false;
			}
			return true;
		}

		/// <summary>
		/// A user has clicked on any node in TreeView. 
		/// AllowNodeSwitch has been called by the view OK
		/// </summary>
		/// <param name="name">name of the sub-presenter to start</param>
		public void ClickTreeNode(string name)
		{
			Log.Presenter("SettingsPresenter ClickTreeNode " + name);
			// The dirty flag is cleared before the old page stops, so its edits are abandoned;
			// callers are expected to have passed AllowNodeSwitch first.
			pageIsDirty = false;
			if (mySubPresenter != null)
			{
                mySubPresenter.Stop();               
			}
			// Names are compared exactly and case-sensitively. For example, "RadioPower" reuses or
			// creates the SettingsRadioPresenter.
			if (string.Equals(name, "Profiles"))
			{
				if (mySubProfilePresenter == null)
				{
					mySubProfilePresenter = new SettingsProfilePresenter(myCore, this);
				}
				mySubPresenter = mySubProfilePresenter;
			}
			else if (string.Equals(name, "Preferences"))
			{
				if (mySubPreferencePresenter == null)
				{
					mySubPreferencePresenter = new SettingsPreferencesPresenter(this);
				}
				mySubPresenter = mySubPreferencePresenter;
			}
			else if (string.Equals(name, "CurrentNetworks"))
			{
				if (mySubCurrentPresenter == null)
				{
					mySubCurrentPresenter = new SettingsCurrentPresenter(this);
				}
				mySubPresenter = mySubCurrentPresenter;
			}
			else if (string.Equals(name, "PreferredNetworks"))
			{
				if (mySubPreferredPresenter == null)
				{
					mySubPreferredPresenter = new SettingsPreferredPresenter(this);
				}
				mySubPresenter = mySubPreferredPresenter;
			}
			else if (string.Equals(name, "Bands"))
			{
				if (mySubBandPresenter == null)
				{
					mySubBandPresenter = new SettingsBandPresenter(this);
				}
				mySubPresenter = mySubBandPresenter;
			}
			else if (string.Equals(name, "RAT"))
			{
				if (mySubRatPresenter == null)
				{
					mySubRatPresenter = new SettingsRatPresenter(this);
				}
				mySubPresenter = mySubRatPresenter;
			}
			else if (string.Equals(name, "Locks"))
			{
				if (mySubLockPresenter == null)
				{
					mySubLockPresenter = new SettingsLockPresenter(this);
				}
				mySubPresenter = mySubLockPresenter;
			}
			else if (string.Equals(name, "Messages"))
			{
				if (mySubMessagesPresenter == null)
				{
					mySubMessagesPresenter = new SettingsMessagesPresenter(this);
				}
				mySubPresenter = mySubMessagesPresenter;
			}
			else if (string.Equals(name, "DivertCalls"))
			{
				if (mySubDivertPresenter == null)
				{
					mySubDivertPresenter = new SettingsDivertPresenter(this);
				}
				mySubPresenter = mySubDivertPresenter;
			}
			else if (string.Equals(name, "RestrictCalls"))
			{
				if (mySubRestrictPresenter == null)
				{
					mySubRestrictPresenter = new SettingsRestrictPresenter(this);
				}
				mySubPresenter = mySubRestrictPresenter;
			}
			else if (string.Equals(name, "RadioPower"))
			{
				if (mySubRadioPresenter == null)
				{
					mySubRadioPresenter = new SettingsRadioPresenter(this);
				}
				mySubPresenter = mySubRadioPresenter;
			}
			else if (string.Equals(name, "LaunchButtons"))
			{
				if (mySubLaunchPresenter == null)
				{
					mySubLaunchPresenter = new SettingsLaunchPresenter(this);
				}
				mySubPresenter = mySubLaunchPresenter;
			}
			else if (string.Equals(name, "FlashMemory"))
			{
				if (mySubFlashPresenter == null)
				{
					mySubFlashPresenter = new SettingsFlashPresenter(this);
				}
				mySubPresenter = mySubFlashPresenter;
			}
			else
			{
				// An unknown name falls back to a new, uncached profile page, so repeated bad
				// names each build a fresh instance.
				Log.Error("Invalid Settings Panel: " + name);
				mySubPresenter = new SettingsProfilePresenter(myCore, this);
			}
            // Start has to come first because some sub-presenters, such as the radio page, create
            // their View inside Start; SetSubView would otherwise receive null.
            mySubPresenter.Start();
			myView.SetSubView(mySubPresenter.View);
			// The first status strip item is expected to be a ToolStripStatusLabel; its text is
			// cleared for the new page.
			MessageDisplay.ClearStatusBar(myView.SettingsViewStatusStrip.Items[0] as ToolStripStatusLabel);
			mySubPresenter.AfterViewLoad();
		}
		/// <summary>
		/// A user has clicked on Close
		/// </summary>
		public void ClickButtonClose()
		{
			// Stops and forgets the active page; the cached sub-presenters themselves are kept.
			if (mySubPresenter != null)
			{
                mySubPresenter.Stop();
				mySubPresenter = null;
				pageIsDirty = false;
			}
			// Dropping the view makes the next Start build a new window.
			myView = null;
		}

		#endregion events

	}
}
