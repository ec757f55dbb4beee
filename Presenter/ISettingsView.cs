/*
 * Settings window contract: start and stop the window, show a chosen ISettingsSubView as the
 * current page, and read or set its status strip.
 */
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsView
    {
        void Start();
        void Stop();
        void SetSubView(ISettingsSubView subView);
        StatusStrip SettingsViewStatusStrip { get; set; }

    }

}
