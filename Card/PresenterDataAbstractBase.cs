/*
 * Holds validity and invoked flags for card presenter data and tells internal subscribers when
 * they change. SubscribeInternal and UnsubscribeInternal add and remove handlers on a private
 * event. Notify stores the new validity, marks the instance as invoked, then raises that event.
 * The static Synchronous flag is shared by every instance of every subclass.
 */
using System;


namespace Gardetix.TeldaLor.Pcsw.Card
{
    /*
     * PresenterDataAbstractBase
     * 
    */
    public abstract class PresenterDataAbstractBase
    {
        internal abstract string InfoString();
        /// <summary>
        /// Static, so one value is seen by all presenter data objects, whatever their subclass.
        /// </summary>
        private static bool ourSynchronous = false;
        private bool myInvoked = false;
        /// <summary>
        /// A single EventArgs instance is reused for every NotifySubscribers call instead of
        /// creating one per call.
        /// </summary>
        private EventArgs myGenericEventArgs = new EventArgs();
        private NotifySubscribersFunction myNotifyFunction;

        internal static bool Synchronous
        {
            get
            {
                return ourSynchronous;
            }
            set
            {
                ourSynchronous = value;
            }
        }

        internal bool Invoked
        {
            get
            {
                return myInvoked;
            }
            set
            {
                myInvoked = value;
            }
        }

        internal abstract void Erase();
        private bool myValid = false;

        protected PresenterDataAbstractBase()
        {
            // Wraps the private NotifySubscribers method in a delegate once, when the instance is
            // built.
            myNotifyFunction = new NotifySubscribersFunction(this.NotifySubscribers);
        }

        internal void SubscribeInternal(EventHandler handler)
        {
            myInternalEventHandler += handler;
        }

        public void UnsubscribeInternal(EventHandler handler)
        {
            myInternalEventHandler -= handler;
        }

        public bool IsValid
        {
            get
            {
                return myValid;
            }

            internal set
            {
                myValid = value;
            }

        }

        private delegate void NotifySubscribersFunction(EventHandler handler);

        internal void Notify(bool valid)
        {
            IsValid = valid;

            Invoked = true;

            // Copying the event to a local first means a handler removed after the null check
            // cannot turn the call into a null invocation.
            EventHandler handler = myInternalEventHandler;

            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        internal EventHandler InternalHandler
        {
            get
            {
                return myInternalEventHandler;
            }
        }

        private event EventHandler myInternalEventHandler;

        private void InvokeNotifyThread(EventHandler handler)
        {
        }

        private void NotifySubscribers(EventHandler handler)
        {
            // InfoString is supplied by each subclass, so the log line names the specific data
            // object being notified.
            Log.Card("Notify " + InfoString());

            if (handler != null)
            {
                handler(this, myGenericEventArgs);
            }
        }
    }

}
