using System.Windows.Forms;


namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	/// <summary>
	/// Settings of the advanced profile window; values are kept until OK or Cancel.
	/// </summary>
	public interface ISettingAdvancedProfilePresenter
	{
		/// <summary>
		/// Same help call as elsewhere.
		/// </summary>
		object ClickButtonHelp(object sender, string HelpPage);
		void DisplayErrorMessage();

		/// <summary>
		/// Addresses are text; the Obtain flags choose automatic values instead.
		/// </summary>
		string DnsAddress { get; set; }
		string AlternateDnsAddress { get; set;}
		// Ip address option and entry
		string IpAddress { get; set; }

		// Dial-up speed
		string PreferredConnectionSpeed { get; set;}
		/// <summary>
		/// Automatic address flags.
		/// </summary>
		bool ObtainDnsAutomatically { get; set;} 
		bool ObtainIpAddressAutomatically { get; set; }

		/// <summary>
		/// Compression options.
		/// </summary>
		bool EnableHeaderCompression { get; set;}
		bool EnableDataCompression { get; set; }
		/// <summary>
		/// Radio connection mode.
		/// </summary>
		ConnectionMode RadioConnectionMode { get; set; }

		// What protocols are enabled
		int AuthenticationProtocols { get; set; }


		/// <summary>
		/// Cancel drops changes; OK applies them.
		/// </summary>
		void ClickButtonCancel();
		void ClickButtonOk();
		
		// position the window relative to ISettingsView
		void CenterOnSettingsView();

		// implement public get property of PresenterCore object
		PresenterCore PresenterCore { get;}
	}
}
