using System;
using Gardetix.TeldaLor.Pcsw.Device;
using Gardetix.TeldaLor.Pcsw.Presenter;
using Gardetix.TeldaLor.Pcsw.View;
using Gardetix.TeldaLor.Pcsw.Card;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics;


namespace Hawaii
{
	class Hawaii {
		
		private const int SW_HIDE = 0;
		private const int SW_SHOWNORMAL = 1;
		private const int SW_NORMAL = 1;
		private const int SW_SHOWMINIMIZED = 2;
		private const int SW_SHOWMAXIMIZED = 3;
		private const int SW_MAXIMIZE = 3;
		private const int SW_SHOWNOACTIVATE = 4;
		private const int SW_SHOW = 5;
		private const int SW_MINIMIZE = 6;
		private const int SW_SHOWMINNOACTIVE = 7;
		private const int SW_SHOWNA = 8;
		private const int SW_RESTORE = 9;
		private const int SW_SHOWDEFAULT = 10;
		private const int SW_FORCEMINIMIZE = 11;
		private const int SW_MAX = 11;


		#region DllImports
		[DllImport("user32.dll")]
		public static extern int ShowWindowAsync(IntPtr hWnd, int swCommand);
		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);
		#endregion

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			

			/// force single instance of app
			if(! SingleInstance())
				return;

			/// set working directory to be the one of the app path
			Environment.CurrentDirectory = Path.GetDirectoryName((Assembly.GetEntryAssembly()).Location);

			/// dump all logs to file
			Gardetix.TeldaLor.Pcsw.Presenter.Log.SaveToFileSupported(true);
		
			// This must run before any control is created, so it comes before the view is built.
			Application.EnableVisualStyles();

			IDevice _device = new DeviceGcxx();
			IRas _ras = new Ras();
			IGpsDevice _gps = new GpsDevice();
			ICardCore _cardCore = new CardCore(_device, _ras, _gps);
			IViewCore _view = new ViewCore();
			PresenterCore presenter = new PresenterCore(_cardCore, _view, true);
			presenter.Start();
			
			// This runs without a form, so closing windows does not end it; the loop runs until
			// Application.Exit is called.
			Application.Run();
			
			
		}

		
		/// Prevent additional copies of the Hawaii to run
		/// When the user starts another copy of the Hawaii,
		/// the instance which is already running restores 
		/// all windows to their previous size and position.
		static bool SingleInstance()
		{
			// This matches the executable name without ".exe" and includes the current process, so
			// more than one entry means another copy is running.
			Process[] processes = Process.GetProcessesByName("WirelessManager"); 
			if (processes.Length > 1)
			{
				// if there is more than 1 process with the same name
				// and current process is not the first one in the array
				// switch to the first one and return false
				
				int currentProcessId = Process.GetCurrentProcess().Id;
				int i = 0;
				// Process ids are unique, so with two or more entries this loop always stops on a
				// process other than this one.
				for ( i = 0; i < processes.Length; i++ )
				{
					if ( processes[i].Id != currentProcessId )
						break;
				}
				Process currnetProcess = processes[i];

				// The async call only posts the request, so a hung copy cannot block this one.
				ShowWindowAsync(currnetProcess.MainWindowHandle, Hawaii.SW_SHOWDEFAULT);
				SetForegroundWindow(currnetProcess.MainWindowHandle);
				return(false);
			}

			return true;
		}
	}
}
