using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    // Interface specification for the PhonebookAddNewView class
    //
    public interface IPhonebookAddNewView
    {
        // UCB methods for the simplified View
        void Start(string initialNumber, string initialName, string initialType, PhonebookViewControlText whichTitle, string caller);
        /// <summary>
        /// Start takes the initial values, title and caller, so one window serves both add and
        /// modify.
        /// </summary>
        void Stop();
        void Synchronize();
        /// <summary>
        /// Available types are read by index from 0 to count minus one.
        /// </summary>
        int GetAvailableTypeCount();
        string GetAvailableType(int index);
        /// <summary>
        /// Builds an entry from what the user typed.
        /// </summary>
        PhonebookEntry RetrieveAddNewData();
        void PopupInfoMessage(PhonebookViewControlText whichText);
        void PopupErrorInfoMessage(PhonebookViewControlText whichText);

        // Add properties to get/set the text cursor position and new number text;
        // allow the PhonebookPresenter to get and set this!
        string GetNewNumber();
        /// <summary>
        /// The presenter can rewrite the number and put the cursor back through TxtNewNumberCursor.
        /// </summary>
        void SetNewNumber(string newNumber);
        int TxtNewNumberCursor
        {
            get;
            set;
        }
    }
}
