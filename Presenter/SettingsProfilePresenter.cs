/*
 * Runs the profile page of the settings dialog. It keeps a working copy of a connection profile,
 * lets the view edit that copy, and commits it to the ConnectionProfileManager as the primary user
 * profile. Start builds the name lists from UserSettings and the manager's Reader, reads the
 * current primary profile and refreshes the view. Most handlers change presenter state and then
 * call SynchronizeView, so the view pulls the new values back through the public properties. The
 * advanced dialog is a second presenter that receives the same edit profile object and writes its
 * fields into it on OK, and ClickButtonAdvance then reads them back.
 */
using System;
using System.Collections.ObjectModel;
using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public class SettingsProfilePresenter: SettingsSubPresenter, ISettingsProfilePresenter
    {
        private SettingsPresenter myPresenter;
        private ISettingsProfileView myView = null;
        private bool myAutoConfigure;
        private bool myAutoConfigureEnabled;
        /// <summary>
        /// Profile chosen in the user-profile list; null when nothing is selected or a selected
        /// name was not found in UserSettings.
        /// </summary>
        private ConnectionProfile myPrimaryUserProfile;
        /// <summary>
        /// Working copy the view edits. It is replaced with a fresh ConnectionProfile whenever
        /// editing starts, is cancelled or is committed.
        /// </summary>
        private ConnectionProfile myEditProfile;
        /// <summary>
        /// Network profile whose values were last copied into myEditProfile; SelectNetworkProfile
        /// compares against its name to skip reloading the same entry.
        /// </summary>
        private ConnectionProfile myNetworkProfile;
        private String[] myUserProfileList;
        private String[] myNetworkProfileList;
        /// <summary>
        /// Advanced-page values held between ClickButtonAdvance calls; ClickButtonEdit loads them
        /// from the edit profile, mapping null to an empty string.
        /// </summary>
        private String myDNSString = string.Empty;
        private String myAltDNSString = string.Empty;
        private bool myObtainDnsAutomatically = true;
        private bool myObtainIpAddressAutomatically = true;
        private string myIpAddress = string.Empty;
        private string myPreferredConnectionSpeed = string.Empty;
        /// <summary>
        /// True between New/Edit and a commit or reset; while set, SaveSettings makes the edit
        /// profile the primary profile.
        /// </summary>
        private bool myEditing;
        /// <summary>
        /// Set by ClickButtonNew so that SaveSettings checks the new name against existing user
        /// profiles even when myEditProfileName is empty.
        /// </summary>
        private bool myClickedBtnNew;
        /// <summary>
        /// Name the profile had when editing began. SaveSettings runs the duplicate-name check only
        /// when this differs from the current name, so saving an unchanged profile does not clash
        /// with itself.
        /// </summary>
        private string myEditProfileName;
        private PresenterCore myCore;
        private ConnectionMode myRadioConnectionMode;
        private bool myEnableDataCompression;
        private bool myEnableHeaderCompression;
        /// <summary>
        /// True only inside Start; handlers that run during it leave PageIsDirty untouched.
        /// </summary>
        private bool startingUp;
        private bool myStarted = false;

        public string DNSString 
        {
            get { return myDNSString; }
            internal set { myDNSString = value; }
        }
        public string AltDNSString
        {
            get { return myAltDNSString; }
            internal set { myAltDNSString = value; }
        }

        /// <summary>
        /// Returns false whenever auto configuration is not enabled, whatever the checkbox holds.
        /// Example: checkbox ticked but AutoConfigureEnabled false gives false.
        /// </summary>
        public bool AutoConfigure
        {
            get
            {
                if (!myAutoConfigureEnabled)
                {
                    return false;
                }
                else
                {
                    return myAutoConfigure;
                }
            }
        }

        public bool AutoConfigureEnabled
        {
            get
            {
                return myAutoConfigureEnabled;
            }
            internal set
            {
                myAutoConfigureEnabled = value;
            }
        }

        public String PrimaryUserProfileName
        {
            get
            {
                if (myPrimaryUserProfile == null)
                {
                    return String.Empty;
                }
                else
                {
                    return myPrimaryUserProfile.Name;
                }
            }
        }

        /// <summary>
        /// Falls back to a display message when there is no active profile, so callers passing this
        /// to SelectNetworkProfile load nothing unless a network profile carries that exact text as
        /// its name.
        /// </summary>
        public String ActiveProfile
        {
            get 
            {
                ConnectionProfile activeProfile = myPresenter.PresenterCore.ConnectionProfileManager.ActiveProfile;
                if (activeProfile != null)
                {
                    return activeProfile.Name;
                } 
                else
                {
                    return Messages.SettingsProfile_Message_NoProfile;
                }
            }
        }

        public ConnectionProfile EditProfile
        {
            get
            {
                return myEditProfile;
            }
        }

        /// <summary>
        /// Valid when not editing at all, or when the edit profile has a non-empty name.
        /// </summary>
        public bool IsEditProfileValid
        {
            get
            {
                return !myEditing || !String.IsNullOrEmpty(myEditProfile.Name);
            }
        }

        public bool IsPrimaryUserProfileValid
        {
            get
            {
                return myPrimaryUserProfile != null;
            }
        }

        public ConnectionProfile NetworkProfile
        {
            get
            {
                return myNetworkProfile;
            }
        }

        public bool Editing
        {
            get
            {
                return myEditing;
            }
        }

        public String[] UserProfileList
        {
            get
            {
                return myUserProfileList;
            }
        }

        public String[] NetworkProfileList
        {
            get
            {
                return myNetworkProfileList;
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

        internal SettingsProfilePresenter(PresenterCore core, SettingsPresenter presenter)
        {
            myCore = core;
            myPresenter = presenter;
        }

        /// <summary>
        /// The view is created and the profile event subscribed only when myView is null; Stop
        /// nulls the view after unsubscribing, so each Start/Stop pair subscribes exactly once.
        /// </summary>
        public override void Start()
        {

            myStarted = true;
            startingUp = true;

            Log.Presenter("SettingsProfile Start");

            if (myView == null)
            {
                myView = myPresenter.PresenterCore.ViewCore.SettingsProfileView(this);

                // Subscribe events
                    myPresenter.PresenterCore.ConnectionProfileManager.ProfileEventHandler += OnProfileEvent;
            }

            // Start subviews
            myView.Start();

            PopulateUserProfileList();
            PopulateNetworkProfileList();

            // When the active profile differs from the stored primary profile, the manager's
            // primary profile is cleared. Any exception, such as when either profile is null,
            // leaves it as it was.
            try
            {
                if (myPresenter.PresenterCore.ConnectionProfileManager.ActiveProfile.Name
                    != myPresenter.PresenterCore.ConnectionProfileManager.PrimaryUserProfile.Name)
                {
                    myPresenter.PresenterCore.ConnectionProfileManager.PrimaryUserProfile = null;
                }
            }
            catch { }

            myAutoConfigure = !myPresenter.PresenterCore.ConnectionProfileManager.ProfileManualOverride;

            // Read after the clearing step above, so a primary profile that is no longer active is
            // not shown as selected.
            myPrimaryUserProfile = myPresenter.PresenterCore.ConnectionProfileManager.PrimaryUserProfile;
            myNetworkProfile = new ConnectionProfile();
            myEditProfile = new ConnectionProfile();
            // Called directly to compute AutoConfigureEnabled and refresh the list before the
            // first synchronize, because the event may not fire on its own.
            OnProfileEvent(null, null);
            SynchronizeView();

            startingUp = false;
        }

        public override void AfterViewLoad()
        {
        }

        public override void Stop()
        {
            myStarted = false;

            // Unsubscribe events
            myPresenter.PresenterCore.ConnectionProfileManager.ProfileEventHandler -= OnProfileEvent;

            // Stop subviews
            if (myView != null)
            {
                myView.Stop();
            }

            // Terminate subviews
            myView = null;
        }

        public void SetTextName(String text)
        {
            Log.Presenter("SettingsProfile Text Name");
            myEditProfile.Name = text;
            SynchronizeView();
        }

        public void SetTextApn(String text)
        {
            Log.Presenter("SettingsProfile Text APN");
            myEditProfile.Apn = text;
            SynchronizeView();
        }


        public void SetTextUserName(String text)
        {
            Log.Presenter("SettingsProfile Text username");
            myEditProfile.UserName = text;
            SynchronizeView();
        }

        public void SetTextPassword(String text)
        {
            Log.Presenter("SettingsProfile Text password");
            myEditProfile.Password = text;
            SynchronizeView();
        }
          
        /// <summary>
        /// The dirty flag is set before the checks below, so even an empty or unchanged selection
        /// marks the page dirty outside Start. A name not found among the UserSettings profiles
        /// clears the selection without a view refresh.
        /// </summary>
        public void SelectPrimaryUserProfile(String text)
        {

            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }

            if (String.IsNullOrEmpty(text))
            {
                return;
            }

            if ((myPrimaryUserProfile != null) && (myPrimaryUserProfile.Name.Equals(text)))
            {
                return;
            }

            Log.Presenter("SettingsProfile SelectUserProfile " + text);
            for (int i = 0; i < myPresenter.PresenterCore.UserSettings.ProfileCount; ++i)
            {
                ConnectionProfile cp = myPresenter.PresenterCore.UserSettings.GetProfile(i);
                if (cp.Name == text)
                {
                    // The stored profile object itself is kept, not a copy; any edit goes through
                    // ClickButtonEdit, which copies it.
                    myPrimaryUserProfile = cp;
                    Log.Presenter("Using Custom Status GetProfile: " + cp.Name);
                    myEditProfile = new ConnectionProfile();
                    myEditing = false;
                    SynchronizeView();
                    return;
                }
            }

            myPrimaryUserProfile = null;
        }

        /// <summary>
        /// Only network profiles are searched, and myEditProfile receives a copy, so edits never
        /// touch the reader's profile. A name with no match leaves both fields unchanged.
        /// </summary>
        public void SelectNetworkProfile(String text)
        {
            if (text == null)
            {
                return;
            }

            if (myNetworkProfile != null)
            {
                if (text == myNetworkProfile.Name)
                {
                    return;
                }
            }

            Log.Presenter("SettingsProfile SelectNetworkProfile " + text);
            ReadOnlyCollection<ConnectionProfile> cpc = myPresenter.PresenterCore.ConnectionProfileManager.Reader.Profiles;
            foreach (ConnectionProfile cp in cpc)
            {
                if (cp.Name == text)
                {
                    Log.Presenter("Loading Network Profile: " + cp.Name);
                    myEditProfile = new ConnectionProfile(cp);
                    myNetworkProfile = cp;
                    SynchronizeView();
                    break;
                }
            }
        }
          
        /// <summary>
        /// Returns false only when a new or renamed profile would duplicate an existing
        /// user-profile name; the caller then keeps the page open. Example: editing "Work",
        /// renaming it to "Home" while "Home" exists shows the error and returns false.
        /// </summary>
        private bool SaveSettings()
        {

            Log.Presenter("SettingsProfile SaveSettings");
                 
            if (AutoConfigure == false)
            {
                try
                {
                    if (myClickedBtnNew || ((myEditProfileName != null) && (myEditProfileName.Trim() != "") 
                        && (myEditProfileName != myEditProfile.Name)))
                    {
                        for (int i = 0; i < myPresenter.PresenterCore.UserSettings.ProfileCount; ++i)
                        {
                            ConnectionProfile cp = myPresenter.PresenterCore.UserSettings.GetProfile(i);
                            if (cp.Name == myEditProfile.Name)
                            {
                                String text = Messages.SettingsProfile_Message_ProfileExist;
                                String textHead = MiscStrings.ApplicationName;
                                MessageDisplay.ShowStatusMessage(text, textHead, MessageDisplay.Severity.Error);
                                return false;
                            }
                        }
                    }
                }
                catch {}

                // Committing an edit makes the working copy the primary profile; a profile with a
                // blank or whitespace name is then skipped rather than added.
                if (myEditing)
                {
                    myPrimaryUserProfile = myEditProfile;
                }

                if (myPrimaryUserProfile != null && myPrimaryUserProfile.Name.Trim() != "")
                {
                    myPresenter.PresenterCore.ConnectionProfileManager.AddPrimaryUserProfile(myPrimaryUserProfile);
                }
            }
            else
            {

                myPresenter.PresenterCore.ConnectionProfileManager.PrimaryUserProfile = null;
                myPrimaryUserProfile = null;
            }

            // Uses the stored checkbox value rather than the AutoConfigure property, so this flag
            // is not masked by AutoConfigureEnabled.
            myPresenter.PresenterCore.ConnectionProfileManager.ProfileManualOverride = !myAutoConfigure;
            return true;
        }

        /// <summary>
        /// Rebuilds the name array from scratch; indices match UserSettings.GetProfile order, and
        /// zero profiles give an empty array, not null.
        /// </summary>
        protected void PopulateUserProfileList()
        {
            Log.Presenter("SettingsProfile PopulateUserProfileList");
            int profileCount = myPresenter.PresenterCore.UserSettings.ProfileCount;
            String[] profileList = new String[profileCount];
            for (int i = 0; i < profileCount; ++i)
            {
                profileList[i] = myPresenter.PresenterCore.UserSettings.GetProfile(i).Name;
            }
            
            myUserProfileList = profileList;
        }

        private void PopulateNetworkProfileList()
        {

            Log.Presenter("SettingsProfile PopulateNetworkProfileList");
            ReadOnlyCollection<ConnectionProfile> cpc = myPresenter.PresenterCore.ConnectionProfileManager.Reader.Profiles;
            String[] profileNames = new String[cpc.Count];

            int i = 0;
            foreach (ConnectionProfile cp in cpc)
            {
                profileNames[i++] = cp.Name;
            }

            myNetworkProfileList = profileNames;
        }

        private void SynchronizeView()
        {
            if (myView != null)
            {
                myView.Synchronize();
            }
        }

        /// <summary>
        /// Toggling the mode discards any edit in progress and resets the new/rename tracking so a
        /// later save does not run the duplicate check.
        /// </summary>
        public void ClickCheckboxAutoConfigure(bool auto)
        {
            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }

            Log.Presenter("SettingsProfile ClickCheckboxAutoConfigure " + auto);
            myAutoConfigure = auto;
            
            myEditProfile = new ConnectionProfile();
            myEditing = false;
            myClickedBtnNew = false;
            myEditProfileName = "";
            SynchronizeView();
        }

        public void ClickButtonHelp(Object sender, string HelpPage)
        {
            myPresenter.PresenterCore.DisplyHelp(sender, HelpPage);

        }

        //When user has no user profile but clicks edit, the created profile info = active profile info 
        public void ClickedWithNoProfile()
        {
            Log.Presenter("SettingsProfile ClickedWithNoProfile");

            myEditProfile = new ConnectionProfile();
            myNetworkProfile = new ConnectionProfile();

            myAltDNSString = "";
            myDNSString = "";
            myEditProfileName = "";
            SelectNetworkProfile(ActiveProfile);
        }

        /// <summary>
        /// View synchronization runs before the advanced-page fields are reset below, so the view
        /// refresh sees the previous DNS strings.
        /// </summary>
        public void ClickButtonNew()
        {
            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }

            Log.Presenter("SettingsProfile Click New");
            
            myEditProfile = new ConnectionProfile();
            myNetworkProfile = new ConnectionProfile();

            myEditing = true;
            SynchronizeView();
            
            // These literals, not empty strings, become the DNS defaults carried into the advanced
            // page for a new profile.
            myAltDNSString = "0.0.0.0";
            myDNSString = "0.0.0.0";
            myClickedBtnNew = true;
            myEditProfileName = "";
        }

        /// <summary>
        /// With a usable primary profile its copy is edited; otherwise a new profile is seeded from
        /// the active network profile. Either way the advanced-page fields are then reloaded from
        /// the edit profile, with null strings mapped to empty.
        /// </summary>
        public void ClickButtonEdit()
        {
            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }

            // Edit a user profile
            if ((myPrimaryUserProfile != null) && (myPrimaryUserProfile.Name.Trim() != ""))
            {
                Log.Presenter("SettingsProfile Click Edit");
                myEditProfile = new ConnectionProfile(myPrimaryUserProfile);
                myNetworkProfile = new ConnectionProfile();
                myEditing = true;
                SynchronizeView();
            } 
            // Create a new profile based on an existing network profile
            else
            {
                Log.Presenter("SettingsProfile Click Edit");
                myEditProfile = new ConnectionProfile();
                myNetworkProfile = new ConnectionProfile();
                myEditing = true;
                SelectNetworkProfile(ActiveProfile);
                SynchronizeView();
            }
            
            if (myEditProfile.DnsAddress != null)
            {
                myDNSString = myEditProfile.DnsAddress;
            }
            else
            {
                myDNSString = "";
            }

            if (myEditProfile.AlternateDnsAddress != null)
            {
                myAltDNSString = myEditProfile.AlternateDnsAddress;
            }
            else
            {
                myAltDNSString = "";
            }
            myObtainDnsAutomatically = myEditProfile.ObtainDnsAutomatically;
            myObtainIpAddressAutomatically = myEditProfile.ObtainIpAddressAutomatically;
            if (myEditProfile.IpAddress != null)
            {
                myIpAddress = myEditProfile.IpAddress;
            }
            else
            {
                myIpAddress = "";
            }
            if (myEditProfile.PreferredConnectionSpeed != null)
            {
                myPreferredConnectionSpeed = myEditProfile.PreferredConnectionSpeed;
            }
            else
            {
                myPreferredConnectionSpeed = "";
            }
            myRadioConnectionMode = myEditProfile.RadioConnectionMode;
            myEnableDataCompression = myEditProfile.EnableDataCompression;
            myEnableHeaderCompression = myEditProfile.EnableHeaderCompression;
            myClickedBtnNew = false;
            // Recorded so that SaveSettings can tell a rename from a plain edit.
            myEditProfileName = myEditProfile.Name;
        }

        public void ClickButtonCancel()
        {
            Log.Presenter("SettingsProfile Click Cancel");

            myPresenter.PageIsDirty = false;

            myPresenter.Stop();
        }

        /// <summary>
        /// PageIsDirty is cleared before saving, so a failed save keeps the page open with the flag
        /// already false.
        /// </summary>
        public void ClickButtonOk()
        {
            Log.Presenter("SettingsProfile Click OK");
            myPresenter.PageIsDirty = false;
            if (SaveSettings())
            {
                myPresenter.Stop();
            }
        }

        /// <summary>
        /// Edit state is reset and the list rebuilt only on success; on a duplicate name the edit
        /// stays open for correction, but the dirty flag is cleared in both cases.
        /// </summary>
        public void ClickButtonApply()
        {
            Log.Presenter("SettingsProfile Click Apply");
            if (SaveSettings())
            {
                myEditProfile = new ConnectionProfile();
                myEditing = false;
                PopulateUserProfileList();
                myClickedBtnNew = false;
                myEditProfileName = "";
            }
            myPresenter.PageIsDirty = false;
            SynchronizeView();
        }

        /// <summary>
        /// Nothing happens without a selected profile, and declining the confirmation returns
        /// before any change besides the dirty flag.
        /// </summary>
        public void ClickButtonDelete()
        {
            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }

            Log.Presenter("SettingsProfile Click Delete");

            if (myPrimaryUserProfile != null)
            {
                String confirmText = String.Format(Messages.SettingsProfile_Message_DeleteSelectedProfile, myPrimaryUserProfile.Name);
                System.Windows.Forms.DialogResult dr = myView.PopupConfirmDeleteMessage(confirmText);

                if (dr != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
                
                // The delete call takes no argument; the selected profile is handed to
                // AddPrimaryUserProfile just before it, and the primary profile is then re-read
                // from the manager.
                myPresenter.PresenterCore.ConnectionProfileManager.AddPrimaryUserProfile(myPrimaryUserProfile);
                myPresenter.PresenterCore.ConnectionProfileManager.DeletePrimaryUserProfile();

                myPrimaryUserProfile = myPresenter.PresenterCore.ConnectionProfileManager.PrimaryUserProfile;
                myEditProfile = new ConnectionProfile();
                myEditing = false;
                PopulateUserProfileList();
                myClickedBtnNew = false;
                myEditProfileName = "";
                SynchronizeView();
            }
        }

        /// <summary>
        /// Pushes the held advanced values into the shared edit profile, runs the advanced
        /// presenter on that same object, then reads the fields back, so whatever its OK handler
        /// wrote reaches this page's state.
        /// </summary>
        public void ClickButtonAdvance()
        {
            
            myEditProfile.ObtainDnsAutomatically = myObtainDnsAutomatically;
            myEditProfile.DnsAddress = myDNSString;
            myEditProfile.AlternateDnsAddress = myAltDNSString;
            myEditProfile.ObtainIpAddressAutomatically = myObtainIpAddressAutomatically;
            myEditProfile.IpAddress = myIpAddress;
            myEditProfile.PreferredConnectionSpeed = myPreferredConnectionSpeed;
            myEditProfile.RadioConnectionMode = myRadioConnectionMode;
            myEditProfile.EnableDataCompression = myEnableDataCompression;
            myEditProfile.EnableHeaderCompression = myEnableHeaderCompression;

            SettingAdvancedProfilePresenter presenter = new SettingAdvancedProfilePresenter(myCore, this, myPresenter, myEditProfile, myView.SettingsViewStatusStrip);
            presenter.Start();

           
            myObtainDnsAutomatically = myEditProfile.ObtainDnsAutomatically;
            myDNSString = myEditProfile.DnsAddress;
            myAltDNSString = myEditProfile.AlternateDnsAddress;
            myObtainIpAddressAutomatically = myEditProfile.ObtainIpAddressAutomatically;
            myIpAddress = myEditProfile.IpAddress;
            myPreferredConnectionSpeed = myEditProfile.PreferredConnectionSpeed;
            myRadioConnectionMode = myEditProfile.RadioConnectionMode;
            myEnableDataCompression = myEditProfile.EnableDataCompression;
            myEnableHeaderCompression = myEditProfile.EnableHeaderCompression;
        }

        /// <summary>
        /// Auto configuration is allowed when the SIM is not valid or the manager has a provider
        /// profile; the user list is rebuilt on every profile event.
        /// </summary>
        private void OnProfileEvent(object sender, EventArgs ea)
        {
            myAutoConfigureEnabled
                = (!myPresenter.PresenterCore.CardCore.Subscriber.Sim.IsValid)
                || myPresenter.PresenterCore.ConnectionProfileManager.ProviderProfile != null;
            PopulateUserProfileList();
            SynchronizeView();
        }
        
       public void ClickCheckboxSavePassword(bool save)
       {
           myEditProfile.SavePassword = save;
           SynchronizeView();
       }

       internal bool Started
       {
           get { return myStarted; }
           set { myStarted = value; }
       }

       public override ISettingsSubView View
       {
           get { return myView; }
       }


    }

    /// <summary>
    /// Presenter for the advanced profile dialog. It copies the edit profile's fields into its
    /// properties on Start, lets the view change them, and writes them back into the same profile
    /// object only on OK.
    /// </summary>
    internal class SettingAdvancedProfilePresenter: ISettingAdvancedProfilePresenter
    {
        private SettingsProfilePresenter myPresenter;
        private SettingsPresenter mySettingsPresenter;
        private ISettingAdvancedProfileView myView = null;
        private PresenterCore myCore;

        private String myDnsAddress;
        private String myAlternateDnsAddress;
        private bool myObtainDnsAutomatically = true;
        private bool myObtainIpAddressAutomatically = true;
        private String myIpAddress;
        private String myPreferredConnectionSpeed;
        private bool myEnableHeaderCompression;
        private bool myEnableDataCompression;
        private ConnectionMode myRadioConnectionMode;
        private ConnectionProfile myEditProfile;
        private int authenticationProtocols;

        private System.Windows.Forms.StatusStrip settingsViewStatusStrip;

        public string DnsAddress
        {
            get
            {
                return myDnsAddress;
            }
            set
            {
                myDnsAddress = value;
            }
        }
        public string AlternateDnsAddress
        {
            get
            {
                return myAlternateDnsAddress;
            }
            set
            {
                myAlternateDnsAddress = value;
            }
        }
        public string IpAddress
        {
            get
            {
                return myIpAddress;
            }
            set
            {
                myIpAddress = value;
            }
        }
        public string PreferredConnectionSpeed
        {
            get
            {
                return myPreferredConnectionSpeed;
            }
            set
            {
                myPreferredConnectionSpeed = value;
            }
        }
        public bool ObtainDnsAutomatically
        {
            get
            {
                return myObtainDnsAutomatically;
            }
            set
            {
                myObtainDnsAutomatically = value;
            }
        }
        public bool ObtainIpAddressAutomatically
        {
            get
            {
                return myObtainIpAddressAutomatically;
            }
            set
            {
                myObtainIpAddressAutomatically = value;
            }
        }
        public bool EnableHeaderCompression
        {
            get
            {
                return myEnableHeaderCompression;
            }
            set
            {
                myEnableHeaderCompression = value;
            }
        }
        public bool EnableDataCompression
        {
            get
            {
                return myEnableDataCompression;
            }
            set
            {
                myEnableDataCompression = value;
            }
        }
        public ConnectionMode RadioConnectionMode
        {
            get
            {
                return myRadioConnectionMode;
            }
            set
            {
                myRadioConnectionMode = value;
            }
        }
        public int AuthenticationProtocols
        {
            get
            {
                return authenticationProtocols;
            }
            set
            {
                authenticationProtocols = value;
            }
        }

        public PresenterCore PresenterCore
        {
            get { return myCore; }
        }

        internal SettingAdvancedProfilePresenter(PresenterCore core, SettingsProfilePresenter presenter, SettingsPresenter preseterSettings, ConnectionProfile editProfile,  System.Windows.Forms.StatusStrip statusStrip)
        {
            Log.Presenter("WriteMessagePresenter constructor");

            myCore = core;
            myPresenter = presenter;
            mySettingsPresenter = preseterSettings;
            myEditProfile = editProfile;
            settingsViewStatusStrip = statusStrip;
        }

        /// <summary>
        /// A wait cursor is shown while the view is built and filled. Any exception is reported in
        /// the first item of the settings status strip, and the cursor is reset afterwards in every
        /// case.
        /// </summary>
        public void Start()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                if (myView == null)
                {
                    myView = mySettingsPresenter.PresenterCore.ViewCore.SettingAdvancedProfileView(this);
                }
                // Settings are loaded before the view starts so the view reads filled properties.
                RetrieveSettings();
                myView.Start();
            }
            catch
            {
                MessageDisplay.ShowStatusMessage(Messages.AdvancedProfileView_Error_General, MessageDisplay.Severity.Error, settingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

        }

        public void DisplayErrorMessage()
        {
            string text = Messages.AdvancedProfileView_Error_InvalidIP;
            string textHead =  MiscStrings.ApplicationName;
            MessageDisplay.ShowStatusMessage(text, textHead, MessageDisplay.Severity.Error);
        }

        public void CenterOnSettingsView()
        {
            myCore.ViewCore.CenterOnSettingsView(myView as System.Windows.Forms.Form);
        }

        /// <summary>
        /// AuthenticationProtocols is written here but is not carried in the other presenter's
        /// fields, so it reaches the profile only through this path.
        /// </summary>
        private void SaveSettings()
        {
            myEditProfile.DnsAddress = DnsAddress;
            myEditProfile.AlternateDnsAddress = AlternateDnsAddress;
            myEditProfile.IpAddress = IpAddress;
            myEditProfile.PreferredConnectionSpeed = PreferredConnectionSpeed;
            myEditProfile.ObtainDnsAutomatically = ObtainDnsAutomatically;
            myEditProfile.ObtainIpAddressAutomatically = ObtainIpAddressAutomatically;
            myEditProfile.EnableHeaderCompression = EnableHeaderCompression;
            myEditProfile.EnableDataCompression = EnableDataCompression;
            myEditProfile.RadioConnectionMode = RadioConnectionMode;
            myEditProfile.AuthenticationProtocols = AuthenticationProtocols;
        }

        /// <summary>
        /// Null strings become empty. ObtainDnsAutomatically defaults to true when the profile has
        /// no DNS address, e.g. a fresh profile.
        /// </summary>
        private void RetrieveSettings()
        {
            DnsAddress = myEditProfile.DnsAddress != null ? myEditProfile.DnsAddress : String.Empty;
            AlternateDnsAddress = myEditProfile.AlternateDnsAddress != null ? myEditProfile.AlternateDnsAddress : String.Empty;
            IpAddress = myEditProfile.IpAddress != null ? myEditProfile.IpAddress : String.Empty;
            PreferredConnectionSpeed = myEditProfile.PreferredConnectionSpeed != null ? myEditProfile.PreferredConnectionSpeed : String.Empty;
            ObtainDnsAutomatically = myEditProfile.DnsAddress != null ? myEditProfile.ObtainDnsAutomatically : true;
            ObtainIpAddressAutomatically = myEditProfile.DnsAddress != null ? myEditProfile.ObtainIpAddressAutomatically : true;
            EnableHeaderCompression = myEditProfile.EnableHeaderCompression;
            EnableDataCompression = myEditProfile.EnableDataCompression;
            // An unset profile has mode None, which is also the automatic choice.
            RadioConnectionMode = myEditProfile.RadioConnectionMode;
            AuthenticationProtocols = myEditProfile.AuthenticationProtocols;


        }

        public object ClickButtonHelp(object sender, string HelpPage)
        {
            myCore.DisplyHelp(sender, HelpPage);

            return null;
        }

        /// <summary>
        /// Closes the view without SaveSettings, so the shared edit profile keeps its earlier
        /// values.
        /// </summary>
        public void ClickButtonCancel()
        {
            Log.Presenter("SettingsProfile Click Cancel");

            myView.Stop();
        }

        public void ClickButtonOk()
        {
            Log.Presenter("SettingsProfile Click OK");

            SaveSettings();
            myView.Stop();
        }

    }
}
