using System.Collections.Generic;
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	/// <summary>
	/// Preference page.
	/// </summary>
	public interface ISettingsPreferencesPresenter :ISettingsSubPresenter
	{

		// get properties
		bool HideToTray{get;}
		bool ConfirmExit{get;}
		/// <summary>
		/// Settable as well as read.
		/// </summary>
		bool ApplicationAutoStart { get; set;}
		bool IncomingCallNotify { get; }
		bool ConnectAtStartup{get;}


		// set methods - these change the presentation model AND update the config
		// as required by a view
		void ClickCheckBoxHideToTray(bool enabled);
		/// <summary>
		/// Each handler takes the new check box state.
		/// </summary>
		void ClickCheckBoxIncomingCallNotify(bool enabled);
		void ClickCheckBoxConfirmExit(bool enabled);
		void ClickCheckBoxConnectAtStartup(bool enabled);
		void ClickCheckBoxAutoStart(bool enabled);

		/// <summary>
		/// Whether the page shows these options.
		/// </summary>
		bool ShowIncomingCallNotificationPreference { get; }
		bool SupportAutoConnect { get; }

		// theming
        List<string> GetAvailableThemes();
        /// <summary>
        /// Chooses a theme by name from the list.
        /// </summary>
        void CurrentThemeSelectedIndexChanged(string themeName);

        bool AllowUserThemeSelection{ get;}

	}
}
