using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Shows status text to the user: in a message box, or in a status bar label when the caller
    /// gives one and the severity is below Warning. Also starts and stops status bar progress bars.
    /// </summary>
    public static class MessageDisplay
    {
        /// <summary>
        /// How serious a message is; Warning and above always open a message box.
        /// </summary>
        public enum Severity
        {
            None,
            Normal,
            Status,
            Info,
            Information,
            MILD,
            Warning,
            Error,
            Failed,
            Critical
        }

        /// <summary>
        /// Shows the text in a message box captioned with the application name.
        /// </summary>
        public static void ShowStatusMessage(string text, Severity severity)
        {
            ShowStatusMessage(text, MiscStrings.ApplicationName, severity);
        }

        /// <summary>
        /// Shows the text in a message box with the given caption and an icon for the severity.
        /// </summary>
        public static void ShowStatusMessage(string text, string caption, Severity severity)
        {
            Log.Presenter("MessageDisplay " + severity.ToString() + " " + text);
            MessageBox.Show(text, caption, MessageBoxButtons.OK, GetIcon(severity));
        }

        /// <summary>
        /// Writes the text to the status label; from Warning up, or without a label, a message box
        /// shows it as well.
        /// </summary>
        public static void ShowStatusMessage(string text, Severity severity, ToolStripStatusLabel label)
        {
            if (label != null)
            {
                SetText(label, text);
            }

            if (label == null || severity >= Severity.Warning)
            {
                ShowStatusMessage(text, severity);
            }
        }

        /// <summary>
        /// Removes the text from the status label.
        /// </summary>
        public static void ClearStatusBar(ToolStripStatusLabel label)
        {
            if (label != null)
            {
                SetText(label, string.Empty);
            }
        }

        /// <summary>
        /// Sets the label's text on the thread that owns its status strip.
        /// </summary>
        private static void SetText(ToolStripStatusLabel label, string text)
        {
            ToolStrip strip = label.GetCurrentParent();
            if (strip != null && strip.InvokeRequired)
            {
                strip.BeginInvoke((MethodInvoker)delegate { label.Text = text; });
            }
            else
            {
                label.Text = text;
            }
        }

        /// <summary>
        /// Shows the progress bar running continuously until StopProgressBar.
        /// </summary>
        public static void StartProgressBar(ToolStripProgressBar progressBar)
        {
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.MarqueeAnimationSpeed = 50;
            progressBar.Visible = true;
        }

        /// <summary>
        /// Stops and hides the progress bar.
        /// </summary>
        public static void StopProgressBar(ToolStripProgressBar progressBar)
        {
            progressBar.Style = ProgressBarStyle.Blocks;
            progressBar.Value = progressBar.Minimum;
            progressBar.Visible = false;
        }

        private static MessageBoxIcon GetIcon(Severity severity)
        {
            switch (severity)
            {
                case Severity.Warning:
                    return MessageBoxIcon.Warning;
                case Severity.Error:
                case Severity.Failed:
                case Severity.Critical:
                    return MessageBoxIcon.Error;
                case Severity.None:
                    return MessageBoxIcon.None;
                default:
                    return MessageBoxIcon.Information;
            }
        }
    }
}
