using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.View
{
    /// <summary>
    /// This class is a general help class including methods for various tasks.
    /// </summary>
    class ViewUtilities
    {
        /// <summary>
        /// This method container method used to create the appearance and behavior of the tool tip.
        /// </summary>
        internal static void SetToolTip(ToolTip toolTip, Control control, string toolTipText)
        {
            // All delays are in milliseconds: the tip appears after 1 second, stays 5 seconds, and
            // takes 0.5 seconds between controls.
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            // Force the ToolTip text to be displayed whether or not the form is active.
            toolTip.ShowAlways = true;
            // Set up the ToolTip text for the control.
            toolTip.SetToolTip(control, toolTipText);
        }
    }
}
