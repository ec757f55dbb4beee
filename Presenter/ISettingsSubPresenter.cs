/*
 * Common base for settings page presenters: Help, Cancel, OK and Apply handlers, a PageIsDirty
 * flag for unsaved changes, and the PresenterCore they share.
 */
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsSubPresenter
    {
        void ClickButtonHelp(object sender, string HelpPage);
        void ClickButtonCancel();
        void ClickButtonOk();
        void ClickButtonApply();
        bool PageIsDirty { get; }
        PresenterCore PresenterCore { get; }

    }
}
