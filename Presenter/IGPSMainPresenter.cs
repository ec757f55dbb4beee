using System;
using Gardetix.TeldaLor.Pcsw.Card;

using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	// Interface specification for the IGPSMainPresenter class

	public interface IGPSMainPresenter
	{
		/// <summary>
		/// Settable, so the view can both show and change whether LTO data is used only on the home
		/// network.
		/// </summary>
		bool LTOForHomeOnly { get; set;}

		// allow GUI to stop the GPS engine and save LTO file
		void ClickButtonClose();

		// allow GUI to start/stop GPS engine
		// true -> start GPS
		// false -> stop GPS
		void ClickButtonGPSOnOff(bool LTOEnabled);

		/// <summary>
		/// Positions this window relative to the main window.
		/// </summary>
		void CenterOnMainView();
		void Disconnect();

		// enable/disable Debug Tools
		bool AllowDebugMenu { get;}

		// Allow enabling/disabling of GPS data logging
		bool EnableDebugging { get; set;}
	
		/// <summary>
		/// Registration state, so the view can reflect whether the card is registered.
		/// </summary>
		RegistrationType Registration { get;} 

		string GoogleMapsPrefix { get; set;}

		/// <summary>
		/// Settable flag that records a press of the GPS on/off button.
		/// </summary>
		bool GPSOnOffButtonClick { get;set;}
		/// <summary>
		/// The mode chosen by the user; GPSMode below is read-only.
		/// </summary>
		GPSMode GPSSelectedMode { get; set; }

		// Make this window stay alive until thread is terminated
		void IsThreadAlive();

		/// <summary>
		/// Settable, so the view both shows and changes whether times are shown as local time.
		/// </summary>
		GPSUserSettings.GPSLocalTimeType GPSLocalTimeSettingsType
		{
		   get;
		   set;
		}

		/// <summary>
		/// Settable display unit preference, read and written by the view.
		/// </summary>
		GPSUserSettings.GPSUnitSettingType GPSUnitSettings
		{
		   get;
		   set;
		}

		object ClickMenuHelp(object sender, string HelpPage);
		/// <summary>
		/// Serial port name used for GPS data, read-only to the view.
		/// </summary>
		string COMPort { get; }

		GPSStatus ReceiverStatus { get; }
		GPSMode GPSMode { get; }
		bool IsRadioOn { get; }


		/// <summary>
		/// Position, time and motion values are handed over as ready-made strings, so the view does
		/// no formatting.
		/// </summary>
		String LocalGPSTime { get; }
		String GPSTime { get; }
		String Latitude { get; }
		String Longitude { get; }
		/// <summary>
		/// Latitude and longitude come in several formats; the view picks which to show.
		/// </summary>
		string DecimalLatitude { get; }
		string DecimalLongitude { get; }
		string DDMMSSLatitude { get; }
		string DDMMSSLongitude { get; }
		string LatitudePosition { get; }
		string LongitudePosition { get;}
		string Altitude { get; }
		string Speed { get; }
		string Course { get; }
		string GPSTimeHHMMSS { get; }

		/// <summary>
		/// Read-only flags the view uses to decide map and button state.
		/// </summary>
		bool GoogleMapStatus { get; }
		bool GPSButtonShowOn { get;}

		// For event viewer
		string LatestNMEASentence { get; }

		// implement public get property of PresenterCore object
		PresenterCore PresenterCore { get;}

		/// <summary>
		/// Called from the form closing path so the presenter can stop its work before the window
		/// goes away.
		/// </summary>
		void FormClosing();

		/// <summary>
		/// Clears presenter state; the window calls it, separate from FormClosing.
		/// </summary>
		void Clean();
	}
}
