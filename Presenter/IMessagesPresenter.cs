/*
 * Messages window presenter contract. Counts and flags describe the SIM inbox and the active
 * folder. The view passes grid rows in through SelectRows, and the new, reply and forward commands
 * return the write view they open, while open returns a read view. AddMessageSuccess receives the
 * old and new identifiers of a sent message.
 */
using System.Collections.Generic;
using Gardetix.TeldaLor.Pcsw.Card;
using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	public interface IMessagesPresenter
	{
		int SimInboxPercentUsed { get;}
		int	UnreadSimMessageCount { get;}
		int	UnreadSavedMessageCount { get;}
		int	SavedMessageCount { get;}
		int	UnsentMessageCount { get;}
		bool	SendFailure { get;}

		// implement public get property of PresenterCore object
		PresenterCore PresenterCore { get;}

		MessageFolder ActiveMessageFolder { get;}

		/// <summary>
		/// Three separate flags let the view enable saving, general actions and single-selection
		/// actions independently.
		/// </summary>
		bool	SaveAllowed { get;}
		bool	ActionsAllowed { get;}
		bool	SingleSelectionActionsAllowed { get;}

		void ClickTreeNode(string name);
		void ClickButtonClose();
		/// <summary>
		/// Takes WinForms DataGridViewRow objects, so implementations depend on
		/// System.Windows.Forms.
		/// </summary>
		void SelectRows(List<DataGridViewRow> rows);
		IReadMessageView ClickButtonOpen();
		IWriteMessageView ClickButtonNew();
		IWriteMessageView ClickButtonReply();
		IWriteMessageView ClickButtonForward();
		void ClickButtonDelete();
		void ClickButtonSave();
		void ClickButtonCopy();
		void ClickButtonReSend();
		object ClickMenuHelp(object sender, string HelpPage);

		// **************************
		// Sent message notification
		// **************************
		void AddMessageSuccess(object oldIdentifier, object newIdentifier);

		// **************************
		// Form Events
		// **************************
		void FormShown();
	}
}
