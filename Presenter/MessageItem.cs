using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Message Items are used to store incoming text messages that come in while
    /// the Text Message Window is closed.  
    /// When the message is created, the 
    /// initial viewIdentifier is null and is updated after the view is created by 
    /// presenter.
    /// </summary>
    internal class MessageItem
    {
        #region Private
        /// <summary>
        /// Reference identifying the View that is controlling this item's
        /// contact id.
        /// </summary>
        private object myViewIdentifier             = null;

        /// <summary>
        /// Contains the text message received.
        /// </summary>
        private TextMessage myMessage               = null;
        #endregion

        #region Internal Properties
        /// <summary>
        /// The ContactIdentifier that is unique to the View managing the 
        /// Contact ID 
        /// </summary>
        internal object ViewIdentifier
        {
            get { return myViewIdentifier; }
            set { myViewIdentifier = value; }
        }

        /// <summary>
        /// The incoming TextMessage that has not been handled by the
        /// the TextMessageView is stored and accessable via this property.
        /// </summary>
        internal TextMessage Message
        {
            get { return myMessage; }
        }
        #endregion

        #region Internal Constructors
        /// <summary>
        /// Forwards the Contact Identifier and Incoming text message 
        /// to the MessageItem.
        /// </summary>
        /// <param name="identifier">
        /// The identifier is an object that is specific to a particular presenter
        /// that is managing a TextMessageView
        /// </param>
        /// <param name="message">
        /// The Incoming Text <see cref="TextMessage"/> 
        /// </param>
        internal MessageItem(object identifier, TextMessage message)
        {
            myViewIdentifier = identifier;
            myMessage = message;
        }
        #endregion
    }
}
