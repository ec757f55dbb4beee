/*
 * Messages view contract: the presenter adds, updates and deletes rows keyed by an opaque
 * identifier object, clears the list, and gets delete confirmation back as a DialogResult.
 */
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface IMessagesView
    {
        // Lifetime
        void Start();
        void Synchronize();

        // Tree node selection commands
        void AddMessage(object identifier, int imageIndex, string time,
            string name, string text);
        void UpdateMessage(object identifier, int imageIndex, string time,
            string name, string text);
        void UpdateMessageImage();
        void DeleteMessage(object identifier);
        void ClearMessages();

        DialogResult PopupConfirmDeleteMessage();
    }

}
