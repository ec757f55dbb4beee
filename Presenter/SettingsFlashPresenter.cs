/*
 * Moves install files between a device drive and a host folder for the flash tab of the settings
 * dialog. Each button handler asks for confirmation, finds the device drive by its volume label,
 * checks the source against its catalog.txt listing with AreAllFilesPresent, and then hands the
 * copy to CopyFiles, which reports progress in the view's status strip. Freeing memory copies
 * device to host and then clears the device. Restoring copies host back to device and keeps the
 * host copy. The view is created lazily in Start and dropped in Stop, so CopyFiles relies on Start
 * having run.
 */
using System;
using Gardetix.TeldaLor.Pcsw.Card;
using System.Windows.Forms;
using System.IO;
using Resources = Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public class SettingsFlashPresenter : SettingsSubPresenter, ISettingsFlashPresenter
    {
        /// <summary>
        /// Owning settings presenter; dirty state, core access and closing the dialog all go
        /// through it.
        /// </summary>
        private SettingsPresenter settingsPresenter;
        /// <summary>
        /// Null until Start and again after Stop; CopyFiles reads this view's status strip, so it
        /// needs a started view.
        /// </summary>
        private ISettingsFlashView flashView;

        #region Public Methods

        public override ISettingsSubView View
        {
            get { return flashView; }
        }
        
        public bool PageIsDirty
        {
            get { return settingsPresenter.PageIsDirty; }
        }

        /// <summary>
        /// Scans the drives on every read and returns the root name, for example "E:\", of the
        /// first ready drive whose lowercased volume label contains "md300". With no match it
        /// returns an empty string. IsReady is tested first because reading VolumeLabel on a drive
        /// that is not ready throws.
        /// </summary>
        private string DeviceDrive
        {
            get 
            {
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                string deviceDrive = string.Empty;
                foreach (DriveInfo d in allDrives)
                {
                    if (d.IsReady && d.VolumeLabel.ToLower().Contains("md300"))
                    {
                        deviceDrive = d.Name;
                        break; 
                    }
                }
                return deviceDrive;
            }
        }

        /// <summary>
        /// Host side of both transfers: an "Install Files" subfolder of the path that
        /// PresenterCore.GetFilePath(false) returns.
        /// </summary>
        private string HostSaveFolder
        {
            get
            {
                return Path.Combine(PresenterCore.GetFilePath(false), "Install Files");
            }
        }

        public override PresenterCore PresenterCore 
        { 
            get
            {
                return settingsPresenter.PresenterCore;
            }
        }
        
        public SettingsFlashPresenter(SettingsPresenter presenter)
        {
            settingsPresenter = presenter;
        }

        /// <summary>
        /// Reuses a view it already holds; otherwise asks ViewCore for a new one bound to this
        /// presenter. It then starts the view and fills it with Synchronize.
        /// </summary>
        public override void Start()
        {
            if (flashView == null)
            {
                flashView = settingsPresenter.PresenterCore.ViewCore.SettingsFlashView(this);
            }
            flashView.Start();
            flashView.Synchronize();
        }

        public override void AfterViewLoad()
        {
        }

        /// <summary>
        /// Because the view is released here, the next Start builds a fresh one through ViewCore.
        /// </summary>
        public override void Stop()
        {
            flashView.Stop();
            flashView = null;
        }

        /// <summary>
        /// When the source is absent it only reports an error. Otherwise it shows a wait cursor and
        /// status messages in the first status-strip item and copies the tree with
        /// PresenterUtilities.CopyDirectory. The source is cleared only when removeSourceFiles is
        /// set and the copy reported success, so a failed copy never empties the source.
        /// </summary>
        public void CopyFiles(DirectoryInfo sourceDirectory, DirectoryInfo destinationDirectory, bool removeSourceFiles)
        {
            bool succeeded = false;

            if (sourceDirectory.Exists)
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                MessageDisplay.ClearStatusBar(flashView.SettingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);

                // DoEvents lets the cleared status bar and the cursor repaint before the copy
                // blocks this thread.
                System.Windows.Forms.Application.DoEvents();

                MessageDisplay.ShowStatusMessage(string.Format(Resources.Messages.SettingsFlash_Message_CopyingFolder, sourceDirectory.FullName), 
                    MessageDisplay.Severity.Normal, 
                    flashView.SettingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);
                
                System.Windows.Forms.Application.DoEvents();
                succeeded = PresenterUtilities.CopyDirectory(sourceDirectory, destinationDirectory);
                if(succeeded)
                {
                    if (removeSourceFiles)
                    {
                        MessageDisplay.ShowStatusMessage(string.Format(Resources.Messages.SettingsFlash_Message_ClearingFolder, sourceDirectory.FullName), 
                            MessageDisplay.Severity.Normal, 
                            flashView.SettingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);
                        System.Windows.Forms.Application.DoEvents();
                        PresenterUtilities.ClearDirectory(sourceDirectory);
                    }
                }
                MessageDisplay.ClearStatusBar(flashView.SettingsViewStatusStrip.Items[0] as System.Windows.Forms.ToolStripStatusLabel);
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            else
            {
                MessageDisplay.ShowStatusMessage(string.Format(Resources.Messages.SettingsFlash_Error_MissingFolder, sourceDirectory.FullName), MessageDisplay.Severity.Error);
            }
        }

        /// <summary>
        /// Reads catalog.txt in rootDirectory one line at a time. Each line is a path relative to
        /// the root that must exist as a folder or as a file. The first missing entry is reported
        /// and returns false, and a missing catalog also returns false. A catalog with no lines
        /// returns true. Example: the line "apps\setup.bin" is checked as
        /// rootDirectory\apps\setup.bin.
        /// </summary>
        private bool AreAllFilesPresent(DirectoryInfo rootDirectory)
        {
            string catalogFile = Path.Combine(rootDirectory.FullName, "catalog.txt");
            bool fileFound = false;

            if (!File.Exists(catalogFile))
            {
                MessageDisplay.ShowStatusMessage(Resources.Messages.SettingsFlash_Error_CatalogFileMissing, MessageDisplay.Severity.Error);
                return false;
            }

            FileStream stream = new FileStream(catalogFile, FileMode.Open, FileAccess.Read);
            StreamReader reader = new StreamReader(stream);

            string line = string.Empty;
            string path = string.Empty;
            while ((line = reader.ReadLine()) != null)
            {
                path = Path.Combine(rootDirectory.FullName, line);
                fileFound = false;
                if (Directory.Exists(path))
                {
                    fileFound = true;
                }

                if (!fileFound)
                {
                    if (File.Exists(path))
                    {
                        fileFound = true;
                    }
                }

                if (!fileFound)
                {
                    MessageDisplay.ShowStatusMessage(string.Format(Resources.Messages.SettingsFlash_Error_FileNotPresent, path), MessageDisplay.Severity.Error);
                    reader.Close();
                    return false;
                }
            }
            reader.Close();

            return true;
        }

        #region Events
        public void ClickButtonHelp(Object sender, string HelpPage)
        {
            settingsPresenter.PresenterCore.DisplyHelp(sender, HelpPage);
        }

        /// <summary>
        /// Clears the parent's dirty flag before stopping it, so the dialog closes with this page
        /// counted as clean; nothing is written here.
        /// </summary>
        public void ClickButtonOk()
        {
            settingsPresenter.PageIsDirty = false;
            settingsPresenter.Stop();
        }

        public void ClickButtonCancel()
        {
        }

        // Not used
        public void ClickButtonApply()

        {
        }

        /// <summary>
        /// Copies device to host and removes the device files after a successful copy. Only the
        /// device side is checked against its catalog.
        /// </summary>
        public void ClickButtonFreeMemory()
        {
            DirectoryInfo SourceDirectory = null;
            DirectoryInfo DestinationDirectory = null;

            DialogResult result = MessageBox.Show(Resources.Messages.SettingsFlash_Message_MoveFileFromDevice,
                Resources.MiscStrings.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
    
            if (result == DialogResult.Yes)
            {
                try
                {
                    // When no drive matches, DeviceDrive is empty and the DirectoryInfo
                    // constructor throws on the empty path. The catch then reports the missing
                    // folder.
                    SourceDirectory = new DirectoryInfo(DeviceDrive);
                }
                catch
                {
                    MessageDisplay.ShowStatusMessage(string.Format(Resources.Messages.SettingsFlash_Error_MissingFolder, DeviceDrive), MessageDisplay.Severity.Error);
                    return;
                }
                DestinationDirectory = new DirectoryInfo(HostSaveFolder);
                if (AreAllFilesPresent(SourceDirectory))
                    CopyFiles(SourceDirectory, DestinationDirectory, true);                
            }
        }

        /// <summary>
        /// Copies host to device without removing the host files. The catalog is checked in the
        /// host folder, which is the source here.
        /// </summary>
        public void ClickButtonRestoreInstall()
        {
            DirectoryInfo SourceDirectory = null;
            DirectoryInfo DestinationDirectory = null;

            DialogResult result = MessageBox.Show(Resources.Messages.SettingsFlash_Message_MoveFileFromHost,
                Resources.MiscStrings.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                try
                {
                    SourceDirectory = new DirectoryInfo(DeviceDrive);
                }
                catch
                {
                    MessageDisplay.ShowStatusMessage(string.Format(Resources.Messages.SettingsFlash_Error_MissingFolder, DeviceDrive), MessageDisplay.Severity.Error);
                    return;
                }
                DestinationDirectory = new DirectoryInfo(HostSaveFolder);
                // The arguments are swapped compared with ClickButtonFreeMemory: the host folder
                // is the copy source and the device drive is the destination.
                if (AreAllFilesPresent(DestinationDirectory))
                    CopyFiles(DestinationDirectory, SourceDirectory, false);
            }
        }

        #endregion

        #endregion
    }
}
