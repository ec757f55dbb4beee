/*
 * Common base for settings page views: start, stop and resynchronise a page, and read or set the
 * settings window's status strip.
 */
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsSubView
    {
        void Start();
        void Stop();
        void Synchronize(); 
        StatusStrip SettingsViewStatusStrip { get; set; }

    }
}
