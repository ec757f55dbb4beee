/*
 * Profile settings sub-view that can also ask to confirm a delete and return the user's
 * DialogResult.
 */
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsProfileView : ISettingsSubView 
    {
        DialogResult PopupConfirmDeleteMessage(string message);
    }
}
