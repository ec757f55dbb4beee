/*
 * A setup installer that, during installation, deletes stored Messages.bin and UserSettings.bin
 * files from the same Wireless Manager subfolder under both the per-user and the all-users
 * application data folders. The installer framework picks the class up through RunInstaller(true)
 * and calls Install, and the constructor builds the component container that Dispose later
 * releases.
 */
using System;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Configuration.Install;



namespace Hawaii
{
	[RunInstaller(true)]
	public class ApplicationInstallerScript : System.Configuration.Install.Installer
	{
		private System.ComponentModel.IContainer components = null;

		public ApplicationInstallerScript()
		{

			InitializeComponent();
		}

 
		/// <summary>
		/// The base installation runs first, then each of the four files is removed only if it
		/// exists, so a missing folder or file does not stop the install.
		/// </summary>
		public override void Install(System.Collections.IDictionary stateSaver) 
		{
			base.Install(stateSaver);

			String appDataDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			String appDataDirectory2 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);

			// These resolve the same two folders as the lines above; the variables differ only in
			// the file name appended below.
			String oldAppDataDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			String oldAppDataDirectory2 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);

			appDataDirectory  += @"\Sony Calvalin\Wireless Manager\Messages.bin";
			appDataDirectory2 += @"\Sony Calvalin\Wireless Manager\Messages.bin";

			oldAppDataDirectory  += @"\Sony Calvalin\Wireless Manager\UserSettings.bin";
			oldAppDataDirectory2 += @"\Sony Calvalin\Wireless Manager\UserSettings.bin";

			// clear the Messages and UserSettings files
			if (File.Exists(appDataDirectory))
				File.Delete(appDataDirectory);

			if (File.Exists(appDataDirectory2))
				File.Delete(appDataDirectory2);

			if (File.Exists(oldAppDataDirectory))
				File.Delete(oldAppDataDirectory);

			if (File.Exists(oldAppDataDirectory2))
				File.Delete(oldAppDataDirectory2);
		}
 
		/// <summary>
		/// The designer container is released only on an explicit dispose, while the base class is
		/// disposed in every case.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
