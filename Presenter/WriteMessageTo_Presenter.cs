using System.Collections.Generic;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Lets the user pick message recipients from the SIM and saved phonebooks, narrowed by the
    /// start of a name, and adds their numbers to the message being written.
    /// </summary>
    public class WriteMessageTo_Presenter : IWriteMessageTo_Presenter
    {
        private PresenterCore myCore;
        private IWriteMessageTo_View myView;
        private IWriteMessagePresenter myParent;
        private PhonebookCacheCollection myContactList;

        /// <summary>
        /// Contacts whose name starts with the typed text, or all contacts when none is typed.
        /// </summary>
        public PhonebookCacheCollection ContactList
        {
            get { return myContactList; }
        }

        public PresenterCore PresenterCore
        {
            get { return myCore; }
        }

        internal IWriteMessageTo_View View
        {
            get { return myView; }
        }

        internal WriteMessageTo_Presenter(PresenterCore core)
        {
            Log.Presenter("WriteMessageTo_Presenter constructor");
            myCore = core;
            myContactList = new PhonebookCacheCollection();
        }

        /// <summary>
        /// Shows the picker for the given message; the view stays open until OK or Cancel.
        /// </summary>
        public void Start(IWriteMessagePresenter parent)
        {
            myParent = parent;
            myContactList = myCore.PhonebookCenter.LookupContacts(string.Empty, PhonebookSortType.NameAscending);
            if (myView == null)
            {
                myView = myCore.ViewCore.WriteMessageTo_View(this);
            }
            myView.Start();
        }

        /// <summary>
        /// Adds the numbers of the selected contacts to the message's recipients and closes.
        /// </summary>
        public void ClickOK()
        {
            Log.Presenter("WriteMessageTo ClickOK");

            string address = myParent.Address;
            List<string> contacts = myView.GetSelectedContacts();
            foreach (string contact in contacts)
            {
                // Each entry is the name, a space and the number; the name may hold spaces itself.
                string number = contact.Substring(contact.LastIndexOf(' ') + 1);
                if (!string.IsNullOrEmpty(address))
                {
                    address += ";";
                }
                address += number;
            }

            if (contacts.Count > 0)
            {
                myParent.SetTextAddress(address);
            }
            myView.Stop();
        }

        public void ClickCancel()
        {
            Log.Presenter("WriteMessageTo ClickCancel");
            myView.Stop();
        }

        /// <summary>
        /// Narrows the list to the contacts whose name starts with the typed text.
        /// </summary>
        public void PartialNameTextChanged()
        {
            if (myView != null)
            {
                myContactList = myCore.PhonebookCenter.LookupContacts(myView.GetPartialName(), PhonebookSortType.NameAscending);
                myView.Synchronize();
            }
        }

        public void CenterOnNewMessageView()
        {
            myCore.ViewCore.CenterOnNewMessageView(myView as Form);
        }
    }
}
