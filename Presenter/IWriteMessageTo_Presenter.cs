/*
 * Presenter contract for choosing recipients from the cached phonebook list, with OK, Cancel and a
 * handler for when the partial name text changes.
 */
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface IWriteMessageTo_Presenter
    {
        PhonebookCacheCollection ContactList { get; }
        void ClickOK();
        void ClickCancel();
        void PartialNameTextChanged();
        
        void CenterOnNewMessageView();
        PresenterCore PresenterCore { get; }

    }
}
