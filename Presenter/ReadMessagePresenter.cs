using System;
using System.Windows.Forms;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Defines the ReadMessagePresenter class.
    /// </summary>
    public class ReadMessagePresenter : IReadMessagePresenter
    {
        private PresenterCore myCore;
        private IReadMessageView myView;

        private string myTimeString;
        private TextMessage myTextMessage;
        private MessageFolder myFolder;

        private bool mySaveAllowed;
        private bool mySendFailed;

        private WriteMessagePresenter myWritePresenter;

        /// <summary>
        /// Gets if saving message is allowed (is message in inbox).
        /// </summary>
        public bool SaveAllowed
        {
            get { return mySaveAllowed; }
        }

        /// <summary>
        /// Gets if message was sent failed.
        /// </summary>
        public bool SendFailed
        {
            get { return mySendFailed; }
        }

        /// <summary>
        /// Gets the time_string of the message.
        /// </summary>
        public string Time
        {
            get { return myTimeString; }
        }

        /// <summary>
        /// Gets the body of the message.
        /// </summary>
        public string Body
        {
            get { return myTextMessage.Text; }
        }

        /// <summary>
        /// Gets the address of the message.
        /// </summary>
        public string Address
        {
            get { return myTextMessage.Address; }
        }

        /// <summary>
        /// Reference to the presenter core.
        /// </summary>
        public PresenterCore PresenterCore
        {
            get { return myCore; }
        }

        /// <summary>
        /// Creates a new instance of the ReadMessagePresenter class.
        /// 
        /// Need to pass the folder the message came from so the
        /// message can be deleted from it.
        /// </summary>
        /// <param name="core">
        /// Reference to the parent presenter.
        /// </param>
        internal ReadMessagePresenter(PresenterCore core, TextMessage msg, MessageFolder folder)
        {
            Log.Presenter("ReadMessagePresenter constructor");

            myCore = core;

            myTextMessage = msg;
            myFolder = folder;

            // Only messages opened from the SIM inbox may be moved to the Received list.
            mySaveAllowed = (myFolder == MessageFolder.SimInbox);

            mySendFailed = msg.SendFailed;

            // Sortable format gives "YYYY-MM-DDTHH:MM:SS";
            // the 'T' is replaced with a space
            string tempTime = String.Format("{0:s}", msg.DateTime);
            // E.g. 2009-03-05T14:07:00 becomes "2009-03-05 14:07:00".
            myTimeString = tempTime.Replace('T', ' ');
        }

        /// <summary>
        /// Creates the message view
        /// and synchronizes the info text.
        /// </summary>
        public void Start()
        {
            // Create view if needed
            if (myView == null)
            {
                myView = myCore.ViewCore.ReadMessageView(this);
            }
            myView.Start();

            // check for automatic moving... as part of normal Start because this
            // message was coming from that folder already (so always delete it).
            // The inbox is always an exception...
            if (SaveAllowed && myCore.UserSettings.MoveFromInbox)
            {
                Log.Presenter("ReadMessage automatically moving message to Received list");
                ClickButtonSave();
            }

            myView.Synchronize();
        }

        /// <summary>
        /// Sets the view back to null so that if the view
        /// is restarted it will remake itself.
        /// Called from the User Control.
        /// </summary>
        public void ClickButtonClose()
        {
            Log.Presenter("Message ClickButtonClose");
            // Only the reference is dropped here; the next Start builds a new view.
            myView = null;
        }

        /// <summary>
        /// Opens an empty write message view.
        /// </summary>
        public IWriteMessageView ClickButtonNew()
        {
            Log.Presenter("ReadMessage ClickButtonNew()");

            // Create a WriteMessagePresenter
            WriteMessagePresenter presenter = new WriteMessagePresenter(myCore, String.Empty, String.Empty);
            presenter.Start();
            // Only the latest write presenter is kept; opening another one replaces the reference.
            myWritePresenter = presenter;
            return presenter.View;
        }

        /// <summary>
        /// Copy phone number into To field.
        /// </summary>
        public IWriteMessageView ClickButtonReply()
        {
            Log.Presenter("ReadMessage ClickButtonReply()");

            // Create a WriteMessagePresenter with the address
            WriteMessagePresenter presenter =
                new WriteMessagePresenter(myCore, myTextMessage.Address, String.Empty);
            presenter.Start();
            myWritePresenter = presenter;

            return presenter.View; 
        }

        /// <summary>
        /// Copy the message body into a new message.
        /// </summary>
        public IWriteMessageView ClickButtonForward()
        {
            Log.Presenter("ReadMessage ClickButtonForward()");

            // Create a WriteMessagePresenter with Body
            WriteMessagePresenter presenter =
                new WriteMessagePresenter(myCore, String.Empty, myTextMessage.Text);
            presenter.Start();
            myWritePresenter = presenter;

            return presenter.View;
        }

        /// <summary>
        /// Save the message to the Your Info/Messages/Received list.
        /// </summary>
        public void ClickButtonSave()
        {
            Log.Presenter("ReadMessage ClickButtonSave()");
            // Cleared first so that the view's refresh at the end of this method already shows the
            // button as unavailable.
            mySaveAllowed = false; // can't move it twice, so never allow it again

            // Delete it from SIM, and save it to Received list
            myCore.MessageCenter.DeleteMessage(MessageFolder.SimInbox, myTextMessage);
            myCore.MessageCenter.AddMessage(MessageFolder.Received, myTextMessage);
            myFolder = MessageFolder.Received;

            myView.Synchronize();
        }

        /// <summary>
        /// Delete the message.  Prompt the user first.
        /// If Yes, delete the message and then close the
        /// view to go back to the list.
        /// </summary>
        public void ClickButtonDelete()
        {
            Log.Presenter("ReadMessage ClickButtonDelete()");
            DialogResult result = myView.PopupConfirmDeleteMessage();
            // Any answer other than Yes, including closing the dialog, leaves the message and the
            // view untouched.
            if (result != DialogResult.Yes)
            {
                return;
            }
            myCore.MessageCenter.DeleteMessage(myFolder, myTextMessage);
            // The view is stopped only after the delete has been issued, so the user goes back to
            // the list with the message already gone.
            myView.Stop();
        }

        /// <summary>
        /// Called from button in the text field popup to re-send a message.
        /// Delegated to the messages presenter.
        /// </summary>
        public void ClickButtonReSend()
        {
            // The resend acts on whatever the messages presenter has selected; this presenter's
            // message is not passed along.
            myCore.MessagesPresenter.ClickButtonReSend();
            myView.Stop(); // close the read view
        }

        /// <summary>
        /// Display the appropriate help page
        /// (delegated to the PresenterCore)
        /// </summary>
        /// <param name="HelpPage">Help topic to display.
        /// e.g /Help/Help_UW_Handset_screen_CDMA_MMS.htm
        /// </param>
        public object ClickMenuHelp(object sender, string HelpPage)
        {
            myCore.DisplyHelp(sender, HelpPage);
            return null;
        }

        /// <summary>
        /// If the view is on, set the From/To label.
        /// Delegate to the view.
        /// </summary>
        public void SetFromToLabelText(string newText)
        {
            myView.SetFromToLabelText(newText);
        }

        /// <summary>
        /// When displaying the add new call view from the
        /// template windows which are from the messages
        /// user control (deep in the UW handset screen form)
        /// we need to tell the viewcore the form that is at the
        /// base of that to make sure the add new template
        /// is properly centered
        /// </summary>
        public void CenterOnMessagesView()
        { 
            // The 'as' cast gives null when the view is not a Form.
            myCore.ViewCore.CenterOnMessagesView(myView as Form);
        }

        /// <summary>
        /// Adds a new number to the address book.
        /// </summary>
        /// <param name="phoneNumber">Number to add.</param>
        public void AddToAddressBook(string phoneNumber)
        {
            // Check card capabilities
            if (myCore.PhonebookCenter.IsSimPhonebookActive &&
                myCore.CardCore.Phonebook.PhonebookData.NameFieldLength == 0)
            {
                MessageDisplay.ShowStatusMessage(Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.ReadMessage_Message_ActivePhonebookNotAvailable, MessageDisplay.Severity.MILD);
                return;
            }           

            // Start phonebookAddNew view
            // Empty fields will be included in add new
            myCore.StartPhonebookAddNewPresenter(phoneNumber, string.Empty, string.Empty, new PhonebookPresenter(myCore), "ReadMessages");
        }

        /// <summary>
        /// Write presenter established by this text field popup
        /// </summary>
        internal WriteMessagePresenter WritePresenter
        {
            get
            {
                return myWritePresenter;
            }
            set
            {
                myWritePresenter = value;
            }
        }

        /// Reference to the message view.
        internal IReadMessageView View
        {
            get { return myView; }
        }
    }
}
