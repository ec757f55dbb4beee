using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Gardetix.TeldaLor.Pcsw.Card;
using System.IO;
using System.Runtime.InteropServices;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Presenter utility class.
    /// </sumary>
    public class PresenterUtilities
    {
        #region Module Import

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern int CopyFileA(string lpExistingFileName, string lpNewFileName, int bFailIfExists);

        #endregion

        /// <summary>
        /// Formats a byte value for display.
        /// </sumary>
        /// <param name="byteValue">The value in bytes.</param>
        /// <returns>The formatted byte value.</returns>
        public static string FormatByteValue(ulong byteValue)
        {
            string formattedValue = byteValue.ToString();
            decimal kbValue = 0;
            if (byteValue < 1000)
            {
                // Same as the next branch; sub-KB values still show as a fraction of KB.
                kbValue = byteValue / (decimal)1000;
                formattedValue = string.Format("{0:F} KB", kbValue);
            }
            else if (byteValue < 1000000)
            {
                kbValue = byteValue / (decimal)1000;
                formattedValue = string.Format("{0:F} KB", kbValue);
            }
            else if (byteValue < 1000000000)
            {
                kbValue = byteValue / (decimal)1000000;
                formattedValue = string.Format("{0:F} MB", kbValue);
            }
            else
            {
                kbValue = byteValue / (decimal)1000000000;
                formattedValue = string.Format("{0:F} GB", kbValue);
            }

            return formattedValue;

        }


        /// <summary>
        /// Formats a kbps value for display.
        /// </sumary>
        /// <param name="kbpsValue">The value in kbps.</param>
        /// <returns>The formatted kbps value.</returns>
        public static string FormatKbpsValue(ulong kbpsValue)
        {
            string formattedValue = string.Format("{0} Kbps", kbpsValue.ToString());

            return formattedValue;

        }

        /// <summary>
        /// Converts a value expressed in Bps to Kbps.
        /// </sumary>
        /// <param name="BpsValue">The value in Bps.</param>
        /// <returns>The value in Kbps.</returns>
        public static ulong ConvertBpsToKbps(ulong BpsValue)
        {
            return BpsValue / 128;
        }

        /// <summary>
        /// Converts a string to a byte array.
        /// </sumary>
        /// <param name="str">The string value.</param>
        /// <returns>The byte array.</returns>
        static byte[] ConvertStringToByteArray(string str)
        {
            // Characters outside ASCII are replaced by '?' on encoding.
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// Converts a byte array to a string.
        /// </sumary>
        /// <param name="dBytes">The byte array.</param>
        /// <returns>The string value.</returns>
        static string ConvertByteArrayToString(byte[] dBytes)
        {
            string result;
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            result = encoding.GetString(dBytes);
            return result;
        }

        /// <summary>
        /// Converts a hhex string to an int.
        /// </sumary>
        /// <param name="hexString">The hex string.</param>
        /// <returns>The int value.</returns>
        public static int ConvertHexStringToInt(string hexString, bool negative)
        {
            String value = hexString.Trim();
            int convertedValue = 0;

            // The prefix test is case sensitive, so "0X" is not stripped.
            if (value.StartsWith("0x", StringComparison.Ordinal))
            {
                value = value.Substring(2, value.Length - 2);
            }

            if (negative)
            {
                string newValue = string.Empty;
                // Only hex digits are inverted, in either case; other characters are
                // dropped silently.
                foreach (char c in value.ToUpperInvariant().ToCharArray())
                {
                    switch (c)
                    {
                        case '0':
                            newValue += "F";
                            break;
                        case '1':
                            newValue += "E";
                            break;
                        case '2':
                            newValue += "D";
                            break;
                        case '3':
                            newValue += "C";
                            break;
                        case '4':
                            newValue += "B";
                            break;
                        case '5':
                            newValue += "A";
                            break;
                        case '6':
                            newValue += "9";
                            break;
                        case '7':
                            newValue += "8";
                            break;
                        case '8':
                            newValue += "7";
                            break;
                        case '9':
                            newValue += "6";
                            break;
                        case 'A':
                            newValue += "5";
                            break;
                        case 'B':
                            newValue += "4";
                            break;
                        case 'C':
                            newValue += "3";
                            break;
                        case 'D':
                            newValue += "2";
                            break;
                        case 'E':
                            newValue += "1";
                            break;
                        case 'F':
                            newValue += "0";
                            break;
                    }
                    // This is recomputed after every digit, so only the last pass counts, and an
                    // empty string throws here.
                    convertedValue = -(Convert.ToInt32(newValue, 16) + 1);
                }
            }
            else
            {
                // Convert.ToInt32 with base 16 accepts up to eight digits, and a top bit set gives
                // a negative int. Longer input throws OverflowException.
                convertedValue = Convert.ToInt32(value, 16);
            }

            return convertedValue;

        }

        #region Copy Files

        /// <summary>
        /// File copy routine (unmanaged to save memory).  Based on Windows CopyFile.
        /// </summary>
        /// <param name="source">The source of files to be copied.</param>
        /// <param name="destination">The destination directory for the files.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public static bool CopyDirectory(DirectoryInfo source, DirectoryInfo destination)
        {
            if (!destination.Exists)
            {
                destination.Create();
            }

            //Copy all the files & Replaces any files with the same name
            string destFile = string.Empty;
            FileInfo f = null;
            bool success = true;
            // GetFiles lists only this level; subfolders are handled by the recursion below.
            FileInfo[] files = source.GetFiles();
            try
            {
                foreach (FileInfo fi in files)
                {

                    destFile = Path.Combine(destination.FullName, fi.Name);

                    // Check if the file exists
                    f = new FileInfo(destFile);
                    // The destination is set to Normal first, so read-only or hidden copies can be
                    // overwritten.
                    if (f.Exists)
                    {
                        f.Attributes = FileAttributes.Normal;
                    }

                    // Copy it
                    if (PresenterUtilities.CopyFileA(fi.FullName, destFile, 0) == 0)
                    {
                        // could not copy 
                        MessageDisplay.ShowStatusMessage(string.Format(Messages.SettingsFlash_Error_CouldNotCopy, f.Name), MessageDisplay.Severity.Error);
                        // Pumps messages so the status text shows while the copy is blocking.
                        Application.DoEvents();
                        success = false;
                    }

                }
            }
            catch
            {
                // f is null if the exception comes before the first FileInfo is made, so
                // formatting the message would itself throw.
                MessageDisplay.ShowStatusMessage(string.Format(Messages.SettingsFlash_Error_CouldNotCopy, f.Name), MessageDisplay.Severity.Error);
                return false;
            }

            DirectoryInfo[] directories = source.GetDirectories();
            foreach (DirectoryInfo di in directories)
            {
                // Don't copy system folders
                if ((di.Name != "System Volume Information") && !(di.Name.ToLower().Contains("recycle")))
                {
                    string destDirectory = Path.Combine(destination.FullName, di.Name);
                    // A failed subfolder copy also makes the result false.
                    if (!CopyDirectory(di, new DirectoryInfo(destDirectory)))
                    {
                        success = false;
                    }
                }
            }

            return success;

        }

        #endregion

        #region Clear Files

        /// <summary>
        /// Clears all files in a directory.
        /// </summary>
        /// <param name="source">The source directory.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public static bool ClearDirectory(DirectoryInfo source)
        {
            // Stops at the first file that cannot be deleted, leaving the rest in place.
            FileInfo[] files = source.GetFiles();
            FileInfo file = null;
            foreach (FileInfo fi in files)
            {
                try
                {
                    file = fi;
                    // Read-only files can only be deleted after their attributes are reset.
                    file.Attributes = FileAttributes.Normal;
                    file.Delete();
                }
                catch
                {
                    MessageDisplay.ShowStatusMessage(string.Format(Messages.SettingsFlash_Error_CouldNotDelete, file.Name), MessageDisplay.Severity.Error);
                    return false;
                }
            }

            // The folders skipped by CopyDirectory are also kept here.
            DirectoryInfo[] directories = source.GetDirectories();
            DirectoryInfo directory = null;
            foreach (DirectoryInfo di in directories)
            {
                try
                {
                    // Don't delete system folders
                    if ((di.Name != "System Volume Information") && !(di.Name.ToLower().Contains("recycle")))
                    {
                        directory = di;
                        // The inner result is ignored, but Delete(true) throws if anything is
                        // left, so the error is still reported through the catch.
                        ClearDirectory(directory);
                        directory.Delete(true);
                    }
                }
                catch
                {
                    MessageDisplay.ShowStatusMessage(string.Format(Messages.SettingsFlash_Error_CouldNotDelete, directory.Name), MessageDisplay.Severity.Error);
                    return false;
                }
            }

            return true;

        }

        #endregion

        #region CopyFiles Argument

        /// <summary>
        /// Copy files background worker argument.
        /// </summary>
        internal class CopyFilesArugment
        {

            #region Member Variables

            private DirectoryInfo sourceDirectory;
            private DirectoryInfo destinationDirectory;
            private bool removeSourceFiles;

            #endregion

            #region Properties

            /// <summary>
            /// Gets or sets the source directory.
            /// </summary>
            /// <value>The source directory.</value>
            public DirectoryInfo SourceDirectory
            {
                get { return sourceDirectory; }
                set { sourceDirectory = value; }
            }

            /// <summary>
            /// Gets or sets the destination directory.
            /// </summary>
            /// <value>The destination directory.</value>
            public DirectoryInfo DestinationDirectory
            {
                get { return destinationDirectory; }
                set { destinationDirectory = value; }
            }

            /// <summary>
            /// Gets or sets a value indicating whether to remove source files after copy.
            /// </summary>
            /// <value><c>true</c> if [remove source files]; otherwise, <c>false</c>.</value>
            public bool RemoveSourceFiles
            {
                get { return removeSourceFiles; }
                set { removeSourceFiles = value; }
            }

            #endregion
        }

        #region CopyFilesBackground Class

        /// <summary>
        /// Copy files background class.
        /// </summary>
        public class CopyFilesBackground
        {

            #region Properties

            /// <summary>
            /// Gets or sets the source directory.
            /// </summary>
            /// <value>The source directory.</value>
            public DirectoryInfo SourceDirectory
            {
                get { return sourceDirectory; }
                set { sourceDirectory = value; }
            }

            /// <summary>
            /// Gets or sets the destination directory.
            /// </summary>
            /// <value>The destination directory.</value>
            public DirectoryInfo DestinationDirectory
            {
                get { return destinationDirectory; }
                set { destinationDirectory = value; }
            }

            /// <summary>
            /// Gets or sets a value indicating whether to remove source files after copy.
            /// </summary>
            /// <value><c>true</c> if [remove source files]; otherwise, <c>false</c>.</value>
            public bool RemoveSourceFiles
            {
                get { return removeSourceFiles; }
                set { removeSourceFiles = value; }
            }

            /// <summary>
            /// Gets or sets the progress bar.
            /// </summary>
            /// <value>The progress bar.</value>
            public ToolStripProgressBar ProgressBar
            {
                get { return progressBar; }
                set { progressBar = value; }
            }

            /// <summary>
            /// Gets or sets the status label.
            /// </summary>
            /// <value>The status label.</value>
            public ToolStripStatusLabel StatusLabel
            {
                get { return statusLabel; }
                set { statusLabel = value; }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Makes it go.
            /// </summary>
            public void Go()
            {
                // Check to see if everything was provided
                if (SourceDirectory == null)
                {
                    MessageDisplay.ShowStatusMessage(Messages.PresenterUtilities_Error_CopyFilesSourceNotProvided, MessageDisplay.Severity.Error);
                    return;
                }
                if (DestinationDirectory == null)
                {
                    MessageDisplay.ShowStatusMessage(Messages.PresenterUtilities_Error_CopyFilesDestinationNotProvided, MessageDisplay.Severity.Error);
                    return;
                }

                // The handlers are added on each Go and removed when the work completes, so a
                // second Go while one is still running throws, since the worker is busy.
                copyFilesBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(copyFilesBackgroundWorker_RunWorkerCompleted);
                copyFilesBackgroundWorker.DoWork += new DoWorkEventHandler(copyFilesBackgroundWorker_DoWork);

                if (ProgressBar != null)
                {
                    MessageDisplay.StartProgressBar(progressBar);
                }

                CopyFilesArugment arg = new CopyFilesArugment();
                arg.SourceDirectory = SourceDirectory;
                arg.DestinationDirectory = DestinationDirectory;
                arg.RemoveSourceFiles = RemoveSourceFiles;

                copyFilesBackgroundWorker.RunWorkerAsync(arg);

            }

            /// <summary>
            /// Copies the files.
            /// </summary>
            /// <param name="sourceDirectory">The source directory.</param>
            /// <param name="destinationDirectory">The destination directory.</param>
            /// <param name="removeSourceFiles">if set to <c>true</c> [remove source files].</param>
            private void CopyFiles(DirectoryInfo sourceDirectory, DirectoryInfo destinationDirectory, bool removeSourceFiles)
            {

                bool result = false;

                Cursor.Current = Cursors.WaitCursor;

                if (StatusLabel != null)
                {
                    MessageDisplay.ClearStatusBar(StatusLabel);
                }

                // Bleh!  Have to kick the message pump in the butt to get it to display.
                Application.DoEvents();


                if (StatusLabel != null)
                {
                    MessageDisplay.ShowStatusMessage(
                    string.Format(Messages.SettingsFlash_Message_CopyingFolder, sourceDirectory),
                    MessageDisplay.Severity.Information,
                    StatusLabel);

                    // Bleh!  Have to kick the message pump in the butt to get it to display.
                    Application.DoEvents();
                }

                result = (PresenterUtilities.CopyDirectory(sourceDirectory, destinationDirectory));

                // The source is cleared only when the copy reported success, so a failed copy
                // never removes the originals.
                if (result)
                {
                    if (removeSourceFiles)
                    {
                        if (StatusLabel != null)
                        {
                            MessageDisplay.ShowStatusMessage(
                        string.Format(Messages.SettingsFlash_Message_ClearingFolder, sourceDirectory),
                        MessageDisplay.Severity.Information,
                        StatusLabel);

                            // Bleh!  Have to kick the message pump in the butt to get it to display.
                            Application.DoEvents();
                        }

                        // Clear source files if selected to do so
                        PresenterUtilities.ClearDirectory(sourceDirectory);
                    }
                }

                // Clear status text
                if (StatusLabel != null)
                {
                    MessageDisplay.ClearStatusBar(StatusLabel);
                }

                Cursor.Current = Cursors.Default;

            }
            #endregion

            #region Background Worker

            private BackgroundWorker copyFilesBackgroundWorker = new BackgroundWorker();
            private ToolStripProgressBar progressBar;
            private DirectoryInfo sourceDirectory;
            private DirectoryInfo destinationDirectory;
            private bool removeSourceFiles;
            private ToolStripStatusLabel statusLabel;

            /// <summary>
            /// Handles the DoWork event of the copyFilesBackgroundWorker control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
            private void copyFilesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
            {
                // The argument always comes from Go, so the cast is expected to succeed.
                CopyFilesArugment arg = e.Argument as CopyFilesArugment;

                CopyFiles(arg.SourceDirectory, arg.DestinationDirectory, arg.RemoveSourceFiles);

            }

            /// <summary>
            /// Handles the RunWorkerCompleted event of the copyFilesBackgroundWorker control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
            private void copyFilesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                // Removing the handlers lets the same instance call Go again without handlers
                // running twice.
                copyFilesBackgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(copyFilesBackgroundWorker_RunWorkerCompleted);
                copyFilesBackgroundWorker.DoWork -= new DoWorkEventHandler(copyFilesBackgroundWorker_DoWork);

                if (ProgressBar != null)
                {
                    MessageDisplay.StopProgressBar(progressBar);
                }
            }

            #endregion

        }

        #endregion

        #endregion

    }
}
