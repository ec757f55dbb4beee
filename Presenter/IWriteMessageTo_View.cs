/*
 * Recipient picker view: it loads the contact list and returns the typed partial name and the
 * selected contacts as strings.
 */
using System.Collections.Generic;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface IWriteMessageTo_View
    {
        void Start();
        void Stop();
        void Synchronize();
        void LoadContactList();
        string GetPartialName();
        List<string> GetSelectedContacts();
    }
}
