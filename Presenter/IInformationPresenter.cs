/*
 * Presenter contract for an information window: version, card and connection strings plus the
 * connectivity state, with help, close, OK and centering commands. Every value here is a get-only
 * property, so a view can read this data but has no way to change it through this interface.
 */
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	public interface IInformationPresenter 
	{
		object	ClickMenuHelp(object sender, string HelpPage);
		void    ClickButtonClose();
		void	ClickButtonOk();

		void	CenterOnMainView();

		// versioning
		string	PackageVersion { get; }
		string	ApplicationVersion	{ get; }
		string	DriverVersion { get; }

		// card strings
		string	CardModel{ get; }
		string	CardVersion{ get; }
		string	SerialNumber{ get; }
		string	SubscriberNumber{ get; }
		string	VoiceNumber{ get; }
		string	ServiceCenter{ get; }
		string	Voicemail{get; }
		string	Iccid{get; }

		//Connectivity strings
		ConnectionState	ConnectionState{ get; }

		// Connection strings
		string	Apn{ get; }
		string	IpAddress{ get; }
		string	DnsAddress{ get; }
        PresenterCore PresenterCore { get; }
	}
}
