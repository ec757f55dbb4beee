using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	// Interface specification for the PhonebookAddNewPresenter class
	public interface IPhonebookAddNewPresenter
	{
		// UI Commands
		void ClickNewEntryAddButton();
		/// <summary>
		/// Add and Modify are separate commands on the same window.
		/// </summary>
		void ClickModifyEntryButton();
		  
        /// <summary>
        /// Ends this presenter together with its view.
        /// </summary>
        void Stop();
		object ClickMenuHelp(object sender, string HelpPage);

		// Add window positioning commands to the Presenter
		void CenterOnPhonebookView();
		/// <summary>
		/// The window can be opened from the phonebook or from a read message, so it centres on
		/// either.
		/// </summary>
		void CenterOnReadMessageView();

		// Item to allow the View to dynamically set the maximum name text length
		int MaxNameFieldLength
		{
			// The view limits the name text box to this length.
			get;
		}
 
		// Called by the View when the contents of the new number text field have
		// changed
		void NewNumberChanged();

		// implement public get property of PresenterCore object
		PresenterCore PresenterCore { get;}
	}
}
