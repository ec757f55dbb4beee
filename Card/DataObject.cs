/*
 * Holds the latest value of one card data item and passes it to subscribers. Notify stores the
 * value and raises the event in one of two ways. When the static Synchronous flag is set, it
 * raises the event directly on the calling thread. Otherwise it uses BeginInvoke on the notify
 * delegate, so subscribers run asynchronously. CardObjectEventArgs carries the value from that
 * call to each handler.
 */
using System;
using System.IO.Ports;
using System.ComponentModel;
using System.Net.NetworkInformation;

namespace Gardetix.TeldaLor.Pcsw.Card 
{
    /// <summary>
    /// CardObject and CardObjectEventArgs classes
    /// </summary>
    public sealed class  DataObject
    {
        /// <summary>
        /// Static, so it is shared by every DataObject; changing it switches delivery for all
        /// instances at once.
        /// </summary>
        static bool ourSynchronous=false;

        /// <summary>Execute target methods synchronously?</summary>
        static internal bool Synchronous { get { return ourSynchronous; } set { ourSynchronous = value; } }
        
        System.EventHandler<CardObjectEventArgs> myEventHandler;
        NotifyObjectSubscribersFunction myNotifyFunction;
        object myObject;
        /// <summary>
        /// Set by Notify and never cleared within this class.
        /// </summary>
        internal bool Invoked;


        internal System.EventHandler<CardObjectEventArgs> Handler { get { return(myEventHandler);}  }
        
        public void Subscribe(EventHandler<CardObjectEventArgs> handler)
        {
            // Plain delegate combination: adding the same handler twice makes it run twice per
            // notify, and each Unsubscribe removes one instance.
            myEventHandler += handler;
        }

        public void Unsubscribe(EventHandler<CardObjectEventArgs> handler)
        {
            myEventHandler -= handler;
        }

        /// <summary>retrieve the object</summary>
        public Object Object { get { return(myObject); } }

        /// <summary>Constructor</summary>
        public DataObject()
        {
            myNotifyFunction = new NotifyObjectSubscribersFunction(NotifySubscribers);
        }

        /// <summary>Constructor.   Sets the object initially</summary>
        public DataObject(Object item)
        {
            myObject = item;
            myNotifyFunction = new NotifyObjectSubscribersFunction(NotifySubscribers);
        }

        /// <summary>Update the cached object. This will notify subscribers</summary>
        internal void Notify(object item)
        {
            myObject = item;
            // The value is cached before dispatch, so Object returns it even while subscribers are
            // still pending.
            Invoked = true;
            if (ourSynchronous)
            {
                TestNotify(item);
            }
            else
            {
                // Queued with no callback or state, so Notify can return before any subscriber has
                // run.
                myNotifyFunction.BeginInvoke(item, null, null);
            }
        }

        internal void TestNotify(Object item)
        {
          // save for future
            myObject = item;
            // invoke subscribers
            if (myEventHandler != null)
            {
                // Each notify builds a new args object holding the value passed in.
                myEventHandler(this, new CardObjectEventArgs(item));
            }
        }

        private void NotifySubscribers(object item)
        {
            // invoke subscribers
            if (myEventHandler != null)
            {
                myEventHandler(this, new CardObjectEventArgs(item));
            }
        }

    }

    /// <summary>Data Changed Event Arguments</summary>
    public class CardObjectEventArgs : EventArgs
    {
        object myObject;

        /// <summary>
        /// The (read only) Object
        /// </summary>
        public Object Object { get { return(myObject); } }

        public CardObjectEventArgs(Object item)
        {
            myObject = item; 
        }
    }
}
