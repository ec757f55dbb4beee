using System;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Tells the messages window which message changed, in which folder, and how.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        private TextMessage myMessage;
        private MessageFolder myFolder;
        private MessageAction myAction;

        /// <summary>
        /// The message added, deleted or changed.
        /// </summary>
        public TextMessage Message
        {
            get { return myMessage; }
        }

        public MessageFolder Folder
        {
            get { return myFolder; }
        }

        /// <summary>
        /// Add or Delete; None means the folder changed as a whole and should be listed again.
        /// </summary>
        public MessageAction Action
        {
            get { return myAction; }
        }

        public MessageEventArgs(TextMessage message, MessageFolder folder, MessageAction action)
        {
            myMessage = message;
            myFolder = folder;
            myAction = action;
        }
    }
}
