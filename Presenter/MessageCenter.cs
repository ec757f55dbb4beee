using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Keeps the text messages in four folders: the SIM inbox (messages stored on the SIM),
    /// received (messages saved from the SIM to the PC), sent and the outbox (waiting to be sent,
    /// or failed). Sends, deletes and marks messages read through the card's SystemMessages, takes
    /// in the messages the card reads from the SIM, and is stored in Messages.bin after each change.
    /// </summary>
    [Serializable]
    public class MessageCenter
    {
        #region Private Member Variables
        private List<TextMessage> mySimInbox = new List<TextMessage>();
        private List<TextMessage> myReceived = new List<TextMessage>();
        private List<TextMessage> mySent = new List<TextMessage>();
        private List<TextMessage> myOutbox = new List<TextMessage>();
        private bool myHasUnopenedMessage;

        [NonSerialized]
        private PresenterCore myCore;

        [NonSerialized]
        private bool myPersistence;

        [NonSerialized]
        private object myLock;

        [NonSerialized]
        private List<TextMessage> myStoredSimInbox;
        #endregion

        /// <summary>
        /// Raised for every message added to or deleted from a folder, and when a folder changes
        /// as a whole.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<MessageEventArgs> MessageEventHandler;

        #region Properties
        /// <summary>
        /// The file the messages are stored in.
        /// </summary>
        public static string FilePath
        {
            get { return PresenterCore.GetFilePath(true) + "\\Messages.bin"; }
        }

        /// <summary>
        /// Whether changes are written to FilePath.
        /// </summary>
        public bool Persistence
        {
            get { return myPersistence; }
            set { myPersistence = value; }
        }

        /// <summary>
        /// Set when a new unread message arrives, for the new-message indicator; it shows only
        /// while the SIM inbox holds an unread message, whose count the indicator shows.
        /// </summary>
        public bool HasUnopenedMessage
        {
            get { return myHasUnopenedMessage && GetSimInboxUnreadSimMessageCount() > 0; }
            set { myHasUnopenedMessage = value; }
        }
        #endregion

        #region Start
        /// <summary>
        /// Starts taking in the messages the card reads from the SIM. The SIM inbox holds only what
        /// the card lists; the stored copies from Messages.bin just lend their Opened flag.
        /// </summary>
        public void Start(PresenterCore core)
        {
            myCore = core;
            myLock = new object();
            myStoredSimInbox = mySimInbox;
            mySimInbox = new List<TextMessage>();
            myCore.CardCore.Messages.IncomingMessageData.Subscribe(OnIncomingMessage);
            DataMessages listed = myCore.CardCore.Messages.MessagesData;
            for (int i = 0; i < listed.Count; i++)
            {
                OnIncomingMessage(this, new CardObjectEventArgs(listed.GetMessage(i)));
            }
        }
        #endregion

        #region Folders
        public int ListCount(MessageFolder folder)
        {
            lock (myLock)
            {
                return GetList(folder).Count;
            }
        }

        public TextMessage GetMessage(MessageFolder folder, int index)
        {
            lock (myLock)
            {
                return GetList(folder)[index];
            }
        }

        public void AddMessage(MessageFolder folder, TextMessage message)
        {
            lock (myLock)
            {
                GetList(folder).Add(message);
                Save();
            }
            RaiseMessageEvent(message, folder, MessageAction.Add);
        }

        /// <summary>
        /// Removes the message from the folder; from the SIM inbox it is also deleted on the SIM,
        /// and from the outbox its sending is cancelled.
        /// </summary>
        public void DeleteMessage(MessageFolder folder, TextMessage message)
        {
            if (folder == MessageFolder.SimInbox)
            {
                myCore.CardCore.Messages.Delete(message);
            }
            else if (folder == MessageFolder.Outbox)
            {
                myCore.CardCore.Messages.CancelSend(message);
            }

            lock (myLock)
            {
                GetList(folder).Remove(message);
                Save();
            }
            RaiseMessageEvent(message, folder, MessageAction.Delete);
        }

        /// <summary>
        /// Writes a message status to the SIM (1 marks it read) and stores the folders, whose
        /// Opened flag the caller has just changed.
        /// </summary>
        public void SetMessageAttribute(int attributeValue, int simIndex)
        {
            myCore.CardCore.Messages.SetMessageAttribute(attributeValue, simIndex);
            lock (myLock)
            {
                Save();
            }
        }

        /// <summary>
        /// Moves every complete, read message from the SIM inbox to received, freeing its SIM slots.
        /// </summary>
        public void MoveFromInbox()
        {
            List<TextMessage> messages;
            lock (myLock)
            {
                messages = new List<TextMessage>(mySimInbox);
            }

            foreach (TextMessage message in messages)
            {
                if (message.Complete && message.Opened)
                {
                    DeleteMessage(MessageFolder.SimInbox, message);
                    message.SimIndex = 0;
                    AddMessage(MessageFolder.Received, message);
                }
            }
        }
        #endregion

        #region Counts
        /// <summary>
        /// True when the SIM inbox takes every message slot the SIM has.
        /// </summary>
        public bool IsSimInboxFull()
        {
            int slots = myCore.CardCore.Messages.MessagesData.SimMaxMessageSlots;
            return slots > 0 && GetSimSlotsUsed() >= slots;
        }

        public int GetSimInboxUsedPercentage()
        {
            int slots = myCore.CardCore.Messages.MessagesData.SimMaxMessageSlots;
            if (slots <= 0)
            {
                return 0;
            }
            return Math.Min(100, GetSimSlotsUsed() * 100 / slots);
        }

        public int GetSimInboxUnreadSimMessageCount()
        {
            return CountUnopened(MessageFolder.SimInbox);
        }

        public int GetSimInboxUnreadSavedMessageCount()
        {
            return CountUnopened(MessageFolder.Received);
        }

        public int GetSimInboxSavedMessageCount()
        {
            return ListCount(MessageFolder.Received);
        }

        public int GetUnsentMessageCount()
        {
            return ListCount(MessageFolder.Outbox);
        }

        /// <summary>
        /// Sets HasUnopenedMessage from the SIM inbox and received folders and returns it.
        /// </summary>
        public bool GetHasUnopenedMessage()
        {
            myHasUnopenedMessage = CountUnopened(MessageFolder.SimInbox) + CountUnopened(MessageFolder.Received) > 0;
            return myHasUnopenedMessage;
        }
        #endregion

        #region Sending
        /// <summary>
        /// Sends the text to every number of the book, each as its own message through the outbox.
        /// </summary>
        public void Send(PhonebookCacheCollection book, string text, MessageFormat format, bool statusReport)
        {
            foreach (PhonebookEntry entry in book)
            {
                TextMessage message = new TextMessage(entry.Number, text);
                message.Format = format;
                message.StatusReport = statusReport;

                lock (myLock)
                {
                    myOutbox.Add(message);
                    Save();
                }
                RaiseMessageEvent(message, MessageFolder.Outbox, MessageAction.Add);
                SendMessage(message);
            }
        }

        /// <summary>
        /// Sends the outbox message at the index again.
        /// </summary>
        public void Resend(int index)
        {
            TextMessage message = GetMessage(MessageFolder.Outbox, index);
            message.SendFailed = false;
            RaiseMessageEvent(message, MessageFolder.Outbox, MessageAction.Add);
            SendMessage(message);
        }

        private void SendMessage(TextMessage message)
        {
            Log.Presenter("MessageCenter sending to " + message.Address);
            if (!myCore.CardCore.Messages.Send(message, MessageValidityPeriod.Maximum, OnMessageSent))
            {
                message.SendFailed = true;
                OnMessageSent(this, new CardObjectEventArgs(message));
            }
        }

        /// <summary>
        /// A sent message moves from the outbox to sent; a failed one stays in the outbox. One
        /// deleted from the outbox meanwhile stays gone.
        /// </summary>
        private void OnMessageSent(object sender, CardObjectEventArgs e)
        {
            TextMessage message = e.Object as TextMessage;
            Log.Presenter("MessageCenter send finished, failed " + message.SendFailed);
            lock (myLock)
            {
                if (!myOutbox.Contains(message))
                {
                    return;
                }
            }

            if (message.SendFailed)
            {
                lock (myLock)
                {
                    Save();
                }
                RaiseMessageEvent(message, MessageFolder.Outbox, MessageAction.Add);
                return;
            }

            lock (myLock)
            {
                myOutbox.Remove(message);
                mySent.Add(message);
                Save();
            }
            RaiseMessageEvent(message, MessageFolder.Outbox, MessageAction.Delete);
            RaiseMessageEvent(message, MessageFolder.Sent, MessageAction.Add);
        }
        #endregion

        #region Receiving
        /// <summary>
        /// Takes in a message the card read from the SIM: a new one, another part of one already
        /// held, or one stored in Messages.bin that the card lists again.
        /// </summary>
        private void OnIncomingMessage(object sender, CardObjectEventArgs e)
        {
            TextMessage message = e.Object as TextMessage;
            if (message == null)
            {
                return;
            }

            MessageAction action = MessageAction.Add;
            bool arrived = false;
            lock (myLock)
            {
                int index = mySimInbox.IndexOf(message);
                if (index < 0)
                {
                    index = myStoredSimInbox.FindIndex(delegate(TextMessage stored)
                    {
                        return stored.SimIndex == message.SimIndex && stored.Address == message.Address
                            && stored.DateTime == message.DateTime;
                    });
                    mySimInbox.Add(message);
                    if (index >= 0)
                    {
                        // The stored copy gives way to the card's object, which the SIM changes act on.
                        message.Opened = message.Opened || myStoredSimInbox[index].Opened;
                        myStoredSimInbox.RemoveAt(index);
                        action = MessageAction.None;
                    }
                    else
                    {
                        arrived = !message.Opened;
                        myHasUnopenedMessage = myHasUnopenedMessage || arrived;
                    }
                }
                Save();
            }

            Log.Presenter("MessageCenter incoming message from " + message.Address);
            RaiseMessageEvent(message, MessageFolder.SimInbox, action);
            if (arrived)
            {
                myCore.NotifyNewSMS();
            }
        }
        #endregion

        #region Private Methods
        private List<TextMessage> GetList(MessageFolder folder)
        {
            switch (folder)
            {
                case MessageFolder.SimInbox:
                    return mySimInbox;
                case MessageFolder.Received:
                    return myReceived;
                case MessageFolder.Sent:
                    return mySent;
                case MessageFolder.Outbox:
                    return myOutbox;
            }
            throw new ArgumentException("No message folder " + folder, "folder");
        }

        private int CountUnopened(MessageFolder folder)
        {
            lock (myLock)
            {
                return GetList(folder).FindAll(delegate(TextMessage message) { return !message.Opened; }).Count;
            }
        }

        /// <summary>
        /// Each part of a message takes one SIM slot.
        /// </summary>
        private int GetSimSlotsUsed()
        {
            int used = 0;
            lock (myLock)
            {
                foreach (TextMessage message in mySimInbox)
                {
                    if (message.PduList != null)
                    {
                        used += message.PduList.Count;
                    }
                }
            }
            return used;
        }

        /// <summary>
        /// Writes the folders to FilePath; the caller holds myLock.
        /// </summary>
        private void Save()
        {
            if (!myPersistence)
            {
                return;
            }

            IFormatter formatter = new BinaryFormatter();
            using (Stream stream = new FileStream(FilePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                formatter.Serialize(stream, this);
            }
        }

        private void RaiseMessageEvent(TextMessage message, MessageFolder folder, MessageAction action)
        {
            EventHandler<MessageEventArgs> handler = MessageEventHandler;
            if (handler != null)
            {
                handler(this, new MessageEventArgs(message, folder, action));
            }
        }
        #endregion
    }
}
