/*
 * Keeps a message list view in step with the message center for one folder at a time, and turns
 * the list's buttons into message-center calls and new read or write windows. Start creates the
 * view on first use, subscribes OnMessageEvent and rebuilds the list. ClickButtonClose
 * unsubscribes and drops the view, so a later Start subscribes again. myList pairs each displayed
 * row identifier with its TextMessage, and selectedMessages holds the messages the user has
 * picked. The counters for the folder tree are cached copies that SetMessageBoxUsage refreshes
 * from the message center after most changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Card;
using Gardetix.TeldaLor.Pcsw.Card.Resources;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public class MessagesPresenter : IMessagesPresenter
    {
	    private PresenterCore myCore;
	    /// <summary>
	    /// Holds references to the TextMessage objects in myList, so selection survives only until
	    /// UpdateView clears it on a folder change or rebuild.
	    /// </summary>
	    private List<TextMessage> selectedMessages = new List<TextMessage>();
	    private int myUnreadSimMessageCount;
	    private int mySimInboxPercentUsed;
        private int myUnreadSavedMessageCount;
        private int mySavedMessageCount;
        private int myUnsentMessageCount;
	    /// <summary>
	    /// Set by UpdateSendFailureInd from a full Outbox scan. OnMessageEvent can also set it to
	    /// true, but never back to false.
	    /// </summary>
	    private bool mySendFailure;
	    private IMessagesView myView;
	    private MessageFolder myMessageFolder;
	    /// <summary>
	    /// One entry per row in the view, in the order the rows were added; AddMessage,
	    /// DeleteMessage and UpdateView keep it and the view in step.
	    /// </summary>
	    private List<MessageItem> myList;
	    private WriteMessagePresenter myWritePresenter;
	    private ReadMessagePresenter myReadPresenter;

	    public MessageFolder ActiveMessageFolder
        {
            get { return myMessageFolder; }
        }

        /// <summary>
        /// True only when the SIM inbox folder is shown and at least one message is selected; any
        /// other folder gives false, whatever the selection.
        /// </summary>
        public bool SaveAllowed
        {
            get 
            {
                if (myMessageFolder == MessageFolder.SimInbox)
                {
                    if (selectedMessages.Count > 0)
                    {
                        return (true);
                    }
                    return (false);
                }
                return (false);
            }
        }

        public  bool    ActionsAllowed
        {
            get
            {
                if (selectedMessages.Count > 0)
                {
                    return (true);
                }
                return (false);
            }
        } // ActionsAllowed

        public  bool    SingleSelectionActionsAllowed
        {
            get
            {
                if (selectedMessages.Count == 1)
                {
                    return (true);
                }
                return (false);
            }
        } // SingleSelectionActionsAllowed

        public int UnreadSavedMessageCount
        {
            get
            {
                return myUnreadSavedMessageCount; 
            }
        }
        /// <summary>
        /// The setter overwrites the cached count, and the next SetMessageBoxUsage call replaces it
        /// again from the message center.
        /// </summary>
        public int SavedMessageCount
        {
            get
            {
                return mySavedMessageCount;
            }
            set
            {
                mySavedMessageCount = value;
            }
        }
        public int SimInboxPercentUsed
        {
            get 
            {
                return mySimInboxPercentUsed;
            }
        }
        public int UnreadSimMessageCount
        {
            get 
            {
                return myUnreadSimMessageCount; 
            }
        }

        public int UnsentMessageCount
        {
            get
            {
                return myUnsentMessageCount;
            }
        }

        public bool SendFailure
        {
            get 
            {
                return mySendFailure; 
            }
        }
        public  PresenterCore PresenterCore
        {
            get
            {
                return myCore;
            }
        }

        /// <summary>
        /// Starts on the Received folder without touching the message center; nothing is loaded
        /// until Start runs.
        /// </summary>
        internal  MessagesPresenter(PresenterCore core)
        {
            Log.Presenter("MessagesPresenter constructor");

            myCore = core;
	        myMessageFolder = MessageFolder.Received;
	        myList = new List<MessageItem>();
        }

        public void Start()
        {
            // A null view means this is the first Start or a Start after ClickButtonClose.
            // Subscribing only here keeps OnMessageEvent from being attached twice for one view.
            if (null == myView)
            {
                myView = myCore.ViewCore.MessagesView(this);
                myCore.MessageCenter.MessageEventHandler += new EventHandler<MessageEventArgs>(OnMessageEvent);
            }
            if (myCore.UserSettings.MoveFromInbox)
            {
                myCore.MessageCenter.MoveFromInbox();
            }
	        // The send-failure flag is computed before the view starts, so the view can read it
	        // when it first draws.
	        UpdateSendFailureInd();
	        myView.Start();
	        UpdateView();
        }

        private void AddMessage(TextMessage message)
        {
	        Log.Presenter("MessagesPresenter AddMessage");

	        int imageIndex;
	        // Format "s" gives the sortable pattern yyyy-MM-ddTHH:mm:ss, and the replace turns the
	        // T separator into a space for display.
	        string dateTime = String.Format("{0:s}", message.DateTime);
            dateTime = dateTime.Replace('T', ' ');
	        object viewIdentifier;
	        MessageItem item;

	        // Outbox rows get image 5 or 6 depending on SendFailed, and Sent rows always get 5.
	        // Other folders get 2 for an incomplete message, otherwise 0 when unopened or 1 when
	        // opened.
	        switch (myMessageFolder)
	        {
		        case MessageFolder.Outbox:
                    if (message.SendFailed == false)
			        {
				        imageIndex = 5;
			        }
			        else
			        {
				        imageIndex = 6;
			        }
			        break;
		        case MessageFolder.Sent:
			        imageIndex = 5;
			        break;
		        default:
			        if (message.Complete == true)
			        {
				        if (message.Opened == false)
				        {
					        imageIndex = 0;
				        }
				        else
				        {
					        imageIndex = 1;
				        }
			        }
			        else
			        {
				        imageIndex = 2;
			        }
			        break;
	        }

	        // When sending message from Messages window we can get this callback before the
	        // 'Add' call has returned and been processed below
	        foreach (MessageItem findItem in myList)
	        {
		        // The match is by reference, not by content. A known message has its row updated
		        // in place and returns early, so the cached counters are not refreshed on this
		        // path.
		        if (findItem.Message == message)
		        {
			        Log.Presenter("MessagesPresenter notified of existing Message");
			        myView.UpdateMessage(
				        findItem.ViewIdentifier, imageIndex, dateTime, message.Address, message.Text);
			        return;
		        }
	        }

	        // The message object itself is the first row identifier. AddMessageSuccess swaps it
	        // later when the view reports a different one.
	        viewIdentifier = message;

            item = new MessageItem(viewIdentifier, message);
            myList.Add(item);
            SetMessageBoxUsage();

	        myView.AddMessage(viewIdentifier, imageIndex, dateTime, message.Address, message.Text);
        }

        // sent message produces two messages: first send queued
        // this overrides the initial identifier, so reset it
        public void AddMessageSuccess(object oldIdentifier, object newIdentifier)
        {
	        Log.Presenter("Messages AddMessageSuccess");

	        foreach (MessageItem item in myList)
	        {
		        if (item.ViewIdentifier == oldIdentifier)
		        {
			        item.ViewIdentifier = newIdentifier;
			        break;
		        }
	        }
        }

        /// <summary>
        /// Removes the row and list entry for the first item holding this exact message, then
        /// rescans the Outbox for failures. A message not shown here is ignored.
        /// </summary>
        private void DeleteMessage(TextMessage message)
        {
	        for (int index = 0; index < myList.Count; index++)
	        {
		        MessageItem item = myList[index];

		        if (item.Message == message)
		        {
			        Log.Presenter("MessagesPresenter Delete message from our list");

			        myView.DeleteMessage(item.ViewIdentifier);
			        myList.Remove(item);
			        UpdateSendFailureInd();
			        return;
		        }
	        }
        }

        /// <summary>
        /// Rebuilds from scratch: list, rows and selection are emptied, then every message in the
        /// current folder is added by index. The last SetMessageBoxUsage also refreshes the
        /// counters when the folder is empty and AddMessage never ran.
        /// </summary>
        private void UpdateView()
        {
	        Log.Presenter("Messages UpdateView");

	        myList.Clear();
	        myView.ClearMessages();
            selectedMessages.Clear();

	        int count = myCore.MessageCenter.ListCount(myMessageFolder);
	        for (int index = 0; index < count; index++)
	        {
		        TextMessage message = myCore.MessageCenter.GetMessage(myMessageFolder, index);
		        AddMessage(message);
	        }
            SetMessageBoxUsage();
	        myView.Synchronize();
        }

        /// <summary>
        /// The loop does not stop at the first failure, so the flag is true if any Outbox message
        /// has SendFailed set. For example, Outbox [ok, failed, ok] gives true.
        /// </summary>
        private void UpdateSendFailureInd()
        {
	        int count = myCore.MessageCenter.ListCount(MessageFolder.Outbox);
	        mySendFailure = false;
	        for (int index = 0; index < count; index++)
	        {
		        TextMessage message = myCore.MessageCenter.GetMessage(MessageFolder.Outbox, index);
		        if (message.SendFailed == true)
		        {
			        mySendFailure = true;
		        }
	        }
        }
      
        /// <summary>
        /// Reads all five counters fresh from the message center, so the values reflect every
        /// folder, not only the one on screen.
        /// </summary>
        private void SetMessageBoxUsage()
        {
	        mySimInboxPercentUsed = myCore.MessageCenter.GetSimInboxUsedPercentage();

	        myUnreadSimMessageCount = myCore.MessageCenter.GetSimInboxUnreadSimMessageCount();

            myUnreadSavedMessageCount = myCore.MessageCenter.GetSimInboxUnreadSavedMessageCount();

            mySavedMessageCount = myCore.MessageCenter.GetSimInboxSavedMessageCount();

            myUnsentMessageCount = myCore.MessageCenter.GetUnsentMessageCount();

	        Log.Presenter("SetSimInboxUsage " + myUnreadSimMessageCount.ToString() + " " + mySimInboxPercentUsed.ToString());
        }

        private void GetHasUnopened()
        {
	        bool hasUnopened = myCore.MessageCenter.GetHasUnopenedMessage();
        }

        public void ClickButtonClose()
        {
            Log.Presenter("Messages ClickButtonClose");
            // A new delegate for the same instance and method compares equal to the subscribed
            // one, so this removes the handler added in Start.
            myCore.MessageCenter.MessageEventHandler -= new EventHandler<MessageEventArgs>(OnMessageEvent);
            myView = null;
        }

        /// <summary>
        /// Compares each list item with each row by reference, so only items whose identifier has
        /// been set to that DataGridViewRow object can be selected. An item still holding its
        /// TextMessage identifier never matches.
        /// </summary>
        public void SelectRows(List<DataGridViewRow> rows)
        {
	        bool found = false;

	        Log.Presenter("Messages SelectRows");

	        selectedMessages.Clear();

	        // A null or empty row list clears the selection. Rows that match nothing fall back to
	        // selecting the first listed message when the list has any.
	        if ((rows != null) && (rows.Count > 0))
	        {
		        foreach (MessageItem item in myList)
		        {
			        foreach (DataGridViewRow row in rows)
			        {
				        if (item.ViewIdentifier == row)
				        {
					        selectedMessages.Add(item.Message);
					        SetMessageBoxUsage();
					        found = true;
				        }
			        }
		        }
		        if (found == true)
		        {
			        myView.Synchronize();
		        }
		        else
		        {
			        // Can happen when user calls up message from Inbox
			        // then switches to Received
			        if (myList.Count > 0)
			        {
				        Log.Presenter("Messages SelectRows unrecognized identifier");
				        selectedMessages.Clear();
				        selectedMessages.Add(myList[0].Message);
				        SetMessageBoxUsage();
				        myView.Synchronize();
			        }
		        }
	        }
	        else
	        {
		        selectedMessages.Clear();
		        myView.Synchronize();
	        }
        }

        public IReadMessageView ClickButtonOpen()
        {
	        Log.Presenter("Messages ClickButtonOpen");

	        // Only the first selected message is opened, even when several rows are selected.
	        if (selectedMessages.Count > 0)
	        {
		        // Received-side folders mark the message opened and redraw its image. The SIM
		        // inbox also writes attribute 1 to the message center for the message's SimIndex.
		        if ((myMessageFolder == MessageFolder.SimInbox) || (myMessageFolder == MessageFolder.Received))
		        {
			        if (selectedMessages[0].Opened == false)
			        {
				        selectedMessages[0].Opened = true;
				        myView.UpdateMessageImage();
                        if (myMessageFolder == MessageFolder.SimInbox)
                        {
    				        myCore.MessageCenter.SetMessageAttribute(
    					        1, selectedMessages[0].SimIndex);
                        }
			        }
			        SetMessageBoxUsage();
			        myView.Synchronize();
		        }
		        GetHasUnopened();
		        ReadMessagePresenter presenter = new
			        ReadMessagePresenter(myCore, selectedMessages[0], myMessageFolder);                
                // The main presenter is synchronized before the read presenter starts, the same
                // order ClickButtonReply uses with its own comment.
                myCore.MainPresenter.synchronizeview();
                presenter.Start();
		        // The label shows From for SIM inbox and Received messages and To for Sent and
		        // Outbox messages.
		        if ((myMessageFolder == MessageFolder.SimInbox) || (myMessageFolder == MessageFolder.Received))
		        {
			        presenter.SetFromToLabelText(MiscStrings.From + ":");
		        }
		        else
		        {
			        presenter.SetFromToLabelText(MiscStrings.To + ":");
		        }
		        myReadPresenter = presenter;
		        return presenter.View;
	        }
	        return null;
        }

        public void ClickTreeNode(String name)
        {
	        Log.Presenter("Messages ClickTreeNode " + name);

	        // The default label shares the "NodeInbox" case, so any unknown node name selects the
	        // SIM inbox.
	        switch (name)
	        {
		        default:
		        case "NodeInbox":
			        myMessageFolder = MessageFolder.SimInbox;
			        break;
		        case "NodeReceived":
			        myMessageFolder = MessageFolder.Received;
			        break;
		        case "NodeSent":
			        myMessageFolder = MessageFolder.Sent;
			        break;
		        case "NodeOutbox":
			        myMessageFolder = MessageFolder.Outbox;
			        break;
	        }

	        UpdateView();
        }

        public IWriteMessageView ClickButtonNew()
        {
            Log.Presenter("Messages ClickButtonNew");

            // A full SIM inbox blocks a new message: the warning is shown and null is returned
            // instead of a view.
            if (myCore.MessageCenter.IsSimInboxFull() == true)
            {
                MessageDisplay.ShowStatusMessage(Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Messages_Message_SimInboxFull,
                    MessageDisplay.Severity.Warning);
                return null;
            }
            else
            {
                WriteMessagePresenter Presenter;
                Presenter = new WriteMessagePresenter(myCore, string.Empty, string.Empty);
                Presenter.Start();
                myWritePresenter = Presenter;
                return Presenter.View;
            }
        }

        public IWriteMessageView ClickButtonReply()
        {
            Log.Presenter("Messages ClickButtonReply");
            if (selectedMessages.Count > 0)
            {
                WriteMessagePresenter Presenter;
                // A reply prefills only the first selected message's address, and a forward in
                // ClickButtonForward prefills only its text.
                Presenter = new WriteMessagePresenter(myCore, selectedMessages[0].Address, string.Empty);           
                //need this line to make the messages window disappear
                myCore.MainPresenter.synchronizeview();
                Presenter.Start();
                myWritePresenter = Presenter;
                return Presenter.View;
            }
            return null;
        }
        
        public IWriteMessageView ClickButtonForward()
        {
            Log.Presenter("Messages ClickButtonForward");
            if (selectedMessages.Count > 0)
            {
                WriteMessagePresenter Presenter;
                Presenter = new WriteMessagePresenter(myCore, string.Empty, selectedMessages[0].Text);
                myCore.MainPresenter.synchronizeview();
                Presenter.Start();
                myWritePresenter = Presenter;
                return Presenter.View;
            }
            return null;
        }

        public void ClickButtonDelete()
        {
            Log.Presenter("Messages ClickButtonDelete");
            if (selectedMessages.Count > 0)
            {
                // Nothing is deleted unless the user answers Yes; any other answer returns before
                // the counters are refreshed.
                DialogResult answer = myView.PopupConfirmDeleteMessage();
                if (answer != DialogResult.Yes)
                {
                    return;
                }

                // The selection is copied first. If the message center raises events while
                // deleting and one reaches UpdateView, selectedMessages is cleared, but the copy
                // keeps the loop on the original selection.
                List<TextMessage> array = new List<TextMessage>(selectedMessages);
                for (int index = 0; index < array.Count; index++)
                {
                    TextMessage deleteMessages = array[index];
                    myCore.MessageCenter.DeleteMessage(myMessageFolder, deleteMessages);
                }
                GetHasUnopened();
                myCore.MainPresenter.synchronizeview();
            }
            // Counters and view are refreshed even when nothing was selected.
            SetMessageBoxUsage();
            myView.Synchronize();
        }

        /// <summary>
        /// The folder shown and SaveAllowed are not checked here. Each selected message has
        /// SimIndex set to 0, is deleted from the SIM inbox and is added to Received as the same
        /// object.
        /// </summary>
        public void ClickButtonSave()
        {
            Log.Presenter("Messages ClickButtonSave");

            List<TextMessage> array = new List<TextMessage>(selectedMessages);
            for (int index = 0; index < array.Count; index++)
            {
                TextMessage message = array[index];
                message.SimIndex = 0;
                myCore.MessageCenter.DeleteMessage(MessageFolder.SimInbox, message);
                myCore.MessageCenter.AddMessage(MessageFolder.Received, message);
                GetHasUnopened();
            }
            SetMessageBoxUsage();
            myView.Synchronize();
        }

        public void ClickButtonCopy()
        {
            Log.Presenter("Messages ClickButtonCopy");

            List<TextMessage> array = new List<TextMessage>(selectedMessages);
            for (int index = 0; index < array.Count; index++)
            {
                // Copy leaves the inbox entry, with its SIM slot, in place and adds a new message
                // with the same sender, text, date, read state and kind to Received.
                TextMessage message = new TextMessage(array[index].Address, array[index].Text);
                message.DateTime = array[index].DateTime;
                message.Opened = array[index].Opened;
                message.StatusReport = array[index].StatusReport;
                myCore.MessageCenter.AddMessage(MessageFolder.Received, message);
                GetHasUnopened();
            }
            SetMessageBoxUsage();
            myView.Synchronize();
        }

        public void ClickButtonReSend()
        {
	        Log.Presenter("Messages ClickButtonReSend");
	        if (selectedMessages.Count > 0)
	        {
		        // Finds the first Outbox message that has the first selected message's address and
		        // SendFailed set, then resends it by its Outbox position. For Outbox [A ok, B
		        // failed, A failed] with A selected, index 2 is resent, and only one message is
		        // resent.
		        int count = myCore.MessageCenter.ListCount(MessageFolder.Outbox);
		        for (int index = 0; index < count; index++)
		        {
			        TextMessage message = myCore.MessageCenter.GetMessage(MessageFolder.Outbox, index);
			        if ((message.Address == selectedMessages[0].Address) && (message.SendFailed == true))
			        {
				        myCore.MessageCenter.Resend(index);
				        UpdateSendFailureInd();
				        UpdateView();
				        return;
			        }
		        }
	        }
        }

        /// <summary>
        /// Runs for events from every folder. The send-failure flag and the counters are always
        /// updated, but rows change only when the event's folder is the one on screen.
        /// </summary>
        private void OnMessageEvent(Object sender, MessageEventArgs e)
        {
	        Log.Presenter("Messages OnMessageEvent");

            // Utilities.CultureOverride runs before any formatting, such as the date text in
            // AddMessage.
            Utilities.CultureOverride();

	        if (e.Message.SendFailed == true)
	        {
		        mySendFailure = true;
	        }

	        if (myMessageFolder == e.Folder)
	        {
		        if (e.Action == MessageAction.Add)
		        {
			        AddMessage(e.Message);
		        }
		        else if (e.Action == MessageAction.Delete)
		        {
			        DeleteMessage(e.Message);
		        }
		        else
		        {
			        Log.Presenter("MessageAction.None");
			        UpdateView();
		        }
	        }
            SetMessageBoxUsage();
	        myView.Synchronize();
        }
        public object ClickMenuHelp(object sender, string HelpPage)
        {
            myCore.DisplyHelp(sender, HelpPage);
            return null;
        }

        /// <summary>
        /// Repeats the SIM-inbox-full warning from ClickButtonNew when the form first appears,
        /// without blocking anything.
        /// </summary>
        public void FormShown()
        {
            if (myCore.MessageCenter.IsSimInboxFull() == true)
            {
                MessageDisplay.ShowStatusMessage(Gardetix.TeldaLor.Pcsw.Card.Resources.Messages.Messages_Message_SimInboxFull,
                    MessageDisplay.Severity.Warning);
            }
        }

        /// <summary>
        /// Holds the most recent write presenter created by New, Reply or Forward, and can be
        /// replaced from within the assembly.
        /// </summary>
        internal WriteMessagePresenter WritePresenter
        {
            get { return myWritePresenter; }
            set { myWritePresenter = value; }
        }

        internal ReadMessagePresenter ReadPresenter
        {
            get { return myReadPresenter; }
            set { myReadPresenter = value; }
        }

        internal IMessagesView View
        {
            get { return myView; }
        }
    }
}
