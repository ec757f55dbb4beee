using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	/// <summary>
	/// State and commands of the read message window.
	/// </summary>
	public interface IReadMessagePresenter 
	{
		// UC functions
		object ClickMenuHelp(object sender, string HelpPage);

		// UI commands
		void ClickButtonClose();
		/// <summary>
		/// Reply, forward and new each return the write message view they opened.
		/// </summary>
		IWriteMessageView ClickButtonNew();
		IWriteMessageView ClickButtonReply();
		IWriteMessageView ClickButtonForward();
		void ClickButtonDelete();
		void ClickButtonSave();
		void ClickButtonReSend();

		// data commands
		string Address { get; }
		/// <summary>
		/// Message fields as display text.
		/// </summary>
		string Time { get; }
		string Body { get; }
		bool SaveAllowed { get; }
		/// <summary>
		/// Set for messages whose send failed, to offer resend.
		/// </summary>
		bool SendFailed { get; }

		// Window positioning commands to the Presenter
		void CenterOnMessagesView();

		/// <summary>
		/// Passes the label text on to the view.
		/// </summary>
		void SetFromToLabelText(string newText);

		// Call the Phonebook Presenter to handle the add to address book command
		void AddToAddressBook(string phoneNumber);

		// implement public get property of PresenterCore object
		PresenterCore PresenterCore { get;}
	}
}
