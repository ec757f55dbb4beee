/*
 * Static, non-readonly color fields shared by all of the view code, so assigning a new value
 * changes it for every later reader.
 */
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.View
{
    internal static class ViewSkin
    {
        internal static System.Drawing.Color TextColor = System.Drawing.Color.Black;
        /// <summary>
        /// Disconnected text uses the same black as plain text, so only the connected state stands
        /// out.
        /// </summary>
        internal static System.Drawing.Color TextDisconnectedColor = System.Drawing.Color.Black;
        internal static System.Drawing.Color TextConnectedColor = System.Drawing.Color.LimeGreen;
        internal static System.Drawing.Color BackgroundColor = System.Drawing.Color.WhiteSmoke;
        internal static System.Drawing.Color ButtonColor = System.Drawing.Color.WhiteSmoke;
        internal static System.Drawing.Color TextBoxBackgroundColor = System.Drawing.Color.White;
        internal static System.Drawing.Color ToolStripColor = System.Drawing.Color.Gainsboro;
    } // class ViewSkin
} // namespace
