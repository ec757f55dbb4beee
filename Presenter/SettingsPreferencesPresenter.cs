/*
 * Keeps local copies of the preference check boxes and the theme choice while the settings page is
 * open. Start loads the copies from UserSettings, and the check-box and theme handlers change only
 * the copies and resynchronize the view. SaveSettings, called from OK and Apply, writes them back
 * and mirrors the auto-start choice into the current user's Run registry key. Cancel writes
 * nothing, and the next Start reloads the stored values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public class SettingsPreferencesPresenter : SettingsSubPresenter, ISettingsPreferencesPresenter
    {
        private SettingsPresenter myPresenter;
        private ISettingsPreferencesView myView;

        private bool myHideToTray;
        private bool myConfirmExit;
        private bool myIncomingCallNotify;
        private bool myConnectAtStartup;
        private bool myApplicationAutoStart;
        /// <summary>
        /// True only while Start runs, so the check-box handlers skip marking the page dirty during
        /// loading.
        /// </summary>
        private bool startingUp;

        /// <summary>
        /// Registry key holding the programs started when the user logs on
        /// </summary>
        Microsoft.Win32.RegistryKey rkAPP = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

        /// <summary>
        /// Selected theme name. It starts empty, is loaded from UserSettings in Start, and is
        /// written back by SaveSettings.
        /// </summary>
        string currentTheme = string.Empty;

        public bool HideToTray
        {
            get { return myHideToTray; }
        }

        public bool ConfirmExit
        {
            get { return myConfirmExit; }
        }
        /// <summary>
        /// Get or Set ApplicationAutoStart
        /// </summary>
        public bool ApplicationAutoStart
        {
            get { return myApplicationAutoStart; }
            set { myApplicationAutoStart = value; }
        }

        public bool IncomingCallNotify
        {
            get { return myIncomingCallNotify; }
        }

        public bool ConnectAtStartup
        {
            get { return myConnectAtStartup; }
        }

        public override ISettingsSubView View
        {
            get { return myView; }
        }

        public bool PageIsDirty
        {
            get { return myPresenter.PageIsDirty; }
        }

        /// <summary>
        /// Offered only when the main presenter shows the incoming call list and the application
        /// settings enable both the notification preference and the voice mail alert.
        /// </summary>
        public bool ShowIncomingCallNotificationPreference
        {
            get 
            {
                if(!myPresenter.PresenterCore.MainPresenter.ShowIncomingCallList)
                {
                    return false;
                }
                return myPresenter.PresenterCore.ApplicationSettings.ShowIncomingCallNotificationPreference &&
                       myPresenter.PresenterCore.ApplicationSettings.VoiceMailAlert;
            }
        }

        public bool SupportAutoConnect
        {
            get 
            {
                return myPresenter.PresenterCore.ApplicationSettings.SupportAutoConnect;
            }
        }

        public override PresenterCore PresenterCore
        {
            get 
            {
                return myPresenter.PresenterCore;
            }
        }

        public bool AllowUserThemeSelection
        {
            get
            {
                return myPresenter.PresenterCore.ApplicationSettings.AllowUserThemeSelection;
            }
        }

        #region Public Methods

        public SettingsPreferencesPresenter(SettingsPresenter presenter)
        {
            myPresenter = presenter;
        }

        /// <summary>
        /// startingUp brackets the loading so handlers run during it leave the dirty flag alone.
        /// The values are copied before Synchronize so the view shows the stored settings.
        /// </summary>
        public override void Start()
        {
            startingUp = true;
            if (myView == null)
            {
                myView = myPresenter.PresenterCore.ViewCore.SettingsPreferencesView(this);
            }
            myView.Start();

            // Get the current user settings
            this.myConfirmExit = myPresenter.PresenterCore.UserSettings.ConfirmExit;
            this.myHideToTray = myPresenter.PresenterCore.UserSettings.HideToTray;
            this.myConnectAtStartup = myPresenter.PresenterCore.UserSettings.ConnectAtStartup;
            this.myIncomingCallNotify = myPresenter.PresenterCore.UserSettings.IncomingCallNotify;
            this.myApplicationAutoStart = myPresenter.PresenterCore.UserSettings.ApplicationAutoStart;
            this.currentTheme = myPresenter.PresenterCore.UserSettings.Theme;

            myView.Synchronize();
            startingUp = false;
        }

        public override void AfterViewLoad()
        {
        }

        /// <summary>
        /// Only the view is dropped. The local copies stay until the next Start overwrites them.
        /// </summary>
        public override void Stop()
        {
            if (myView != null)
            {
                myView.Stop();
                myView = null;
            }
        }

        /// <summary>
        /// Save the settings back to UserSettings
        /// </summary>
        private void SaveSettings()
        {
            // Push the values back to the core
            myPresenter.PresenterCore.UserSettings.HideToTray = myHideToTray;
            myPresenter.PresenterCore.UserSettings.ConfirmExit = myConfirmExit;
            myPresenter.PresenterCore.UserSettings.ConnectAtStartup = myConnectAtStartup;
            myPresenter.PresenterCore.UserSettings.IncomingCallNotify = myIncomingCallNotify;
            myPresenter.PresenterCore.UserSettings.ApplicationAutoStart = myApplicationAutoStart;
            myPresenter.PresenterCore.UserSettings.Theme = currentTheme;

            // The executable path is quoted so that a path containing spaces is read as one
            // command when the Run entry is launched.
            string sPath = System.Windows.Forms.Application.ExecutablePath.ToString();
            sPath = "\"" + sPath + "\"";

            //update the registry auto start entry
            try
            {
                // Any exception is swallowed, including the one thrown when the Run key could not
                // be opened and rkAPP is null. A registry failure therefore reports nothing, and
                // the user settings written above stay saved.
                if (myApplicationAutoStart)
                {
                    // Overwrites any existing "Wireless Manager" value. When auto start is off,
                    // the value is deleted only if it is present.
                    rkAPP.SetValue("Wireless Manager", sPath);
                }
                else if (rkAPP.GetValue("Wireless Manager") != null)
                {
                    rkAPP.DeleteValue("Wireless Manager", false);
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Returns the sorted names of the subfolders of the Themes folder in the executable's
        /// directory, or an empty list when that folder is missing. Each name is made by cutting
        /// the folder path and the following separator from the full path. Example:
        /// "C:\App\Themes\Dark" becomes "\Dark" and then "Dark".
        /// </summary>
        public List<string> GetAvailableThemes()
        {
            string themeFolderPath;
            List<string> returnData;

            themeFolderPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "Themes");
            DirectoryInfo themeFolder = new DirectoryInfo(themeFolderPath);

            returnData = new List<string>();

            string[] themeDirectories = null;
            string themeName = string.Empty;

            if (themeFolder.Exists)
            {
                themeDirectories = Directory.GetDirectories(themeFolderPath);
                foreach (string d in themeDirectories)
                {
                    themeName = d.Replace(themeFolderPath, string.Empty);
                    themeName = themeName.Remove(0, 1);
                    returnData.Add(themeName);
                }
            }

            returnData.Sort();

            return returnData;
        }

        /// <summary>
        /// Each check-box handler follows this pattern: mark the page dirty unless Start is
        /// running, store the value only in the local copy, and resynchronize the view.
        /// </summary>
        public void ClickCheckBoxHideToTray(bool enabled)
        {
            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }
            myHideToTray = enabled;
            myView.Synchronize();
        }

        public void ClickCheckBoxIncomingCallNotify(bool enabled)
        {
            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }
            myIncomingCallNotify = enabled;
            myView.Synchronize();
        }

        public void ClickCheckBoxConnectAtStartup(bool enabled)
        {
            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }
            myConnectAtStartup = enabled;
            myView.Synchronize();
        }
        public void ClickCheckBoxConfirmExit(bool enabled)
        {
            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }
            myConfirmExit = enabled;
            myView.Synchronize();
        }
        
        /// <summary>
        /// handelr for enabling/disabling ApplicationAutoStart when autostart checkbox is changed
        /// </summary>
        /// <param name="enabled"></param>
        public void ClickCheckBoxAutoStart(bool enabled)
        {
            if (!startingUp)
            {
                myPresenter.PageIsDirty = true;
            }
            myApplicationAutoStart = enabled;

            myView.Synchronize();
        }

        public void ClickButtonHelp(object sender, string HelpPage)
        {
            // Display context sensitive help
            myPresenter.PresenterCore.DisplyHelp(sender, HelpPage);
        }
        /// <summary>
        /// Leaves UserSettings and the registry untouched. Unsaved copies are replaced at the next
        /// Start.
        /// </summary>
        public void ClickButtonCancel()
        {
            myPresenter.PageIsDirty = false;
            myPresenter.Stop();
        }
        /// <summary>
        /// Saves before stopping the parent, while this page still holds the edited values.
        /// </summary>
        public void ClickButtonOk()
        {
            myPresenter.PageIsDirty = false;
            SaveSettings();
            myPresenter.Stop();
        }

        /// <summary>
        /// Saves but keeps the page open, then resynchronizes the view with the saved values.
        /// </summary>
        public void ClickButtonApply()
        {
            myPresenter.PageIsDirty = false;
            SaveSettings();
            myView.Synchronize();
        }

        /// <summary>
        /// Marks the page dirty on every call. The name stays local until SaveSettings stores it.
        /// </summary>
        public void CurrentThemeSelectedIndexChanged(string themeName)
        {
            myPresenter.PageIsDirty = true;
            currentTheme = themeName;
            myView.Synchronize();
        }
        #endregion
    }
}
