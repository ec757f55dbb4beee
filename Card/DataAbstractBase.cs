/*
 * Base for card data objects: it tracks validity and fans change notices out to two subscriber
 * lists. Internal handlers run on the thread that calls Notify; external ones run there too when
 * the static Synchronous flag is set, otherwise on a thread-pool thread through the delegate's
 * BeginInvoke.
 */
using System;
using System.Windows.Forms;


namespace Gardetix.TeldaLor.Pcsw.Card
{
    public abstract class DataAbstractBase
    {
	private static bool ourSynchronous;
	private bool myInvoked;
	private event EventHandler myInternalEventHandler;
	private event EventHandler myExternalEventHandler;
	private EventArgs myGenericEventArgs;
	private bool myValid;
	private NotifySubscribersFunction myNotifyFunction;
	private delegate void NotifySubscribersFunction( EventHandler handler );

	protected DataAbstractBase()
	{
	    myNotifyFunction = NotifySubscribers;
	    myGenericEventArgs = new EventArgs();
	}

	/// <summary>
	/// Static, so it switches delivery for every data object at once.
	/// </summary>
	internal static bool Synchronous
	{
	    get { return ourSynchronous; }
	    set { ourSynchronous = value; }
	}

	public void Subscribe( EventHandler handler )
	{
	    myExternalEventHandler += handler;
	}

	public void Unsubscribe( EventHandler handler )
	{
	    myExternalEventHandler -= handler;
	}

	internal void SubscribeInternal( EventHandler handler )
	{
	    myInternalEventHandler += handler;
	}

	public void UnsubscribeInternal( EventHandler handler )
	{
	    myInternalEventHandler -= handler;
	}

	internal bool Invoked
	{
	    get { return myInvoked; }
	    set { myInvoked = value; }
	}


	public bool IsValid
	{
	    get { return myValid; }
	    internal set { myValid = value; }
	}

	internal void Notify( bool valid )
	{
	    IsValid = valid;
	    Invoked = true;
	    if ( myInternalEventHandler != null )
	    {
		// Internal handlers always run first and synchronously, whatever Synchronous says.
		myInternalEventHandler( this, new EventArgs() );
	    }
	    if ( ourSynchronous )
	    {
		if ( myExternalEventHandler != null )
		{
		    myExternalEventHandler( this, new EventArgs() );
		}
	    }
	    else 
	    { 
	        // The handler list is captured now, so subscribers added after this call miss this
	        // notice; the asynchronous path passes the shared myGenericEventArgs instead of a new
	        // instance.
	        InvokeNotifyThread( myExternalEventHandler );
	    }
	}

	internal abstract void Erase();
	
	internal abstract String InfoString();

	internal EventHandler Handler
	{
	    get { return myExternalEventHandler; }
	}

	internal EventHandler InternalHandler
	{
	    get { return myInternalEventHandler; }
	}

	private void InvokeNotifyThread( EventHandler handler )
	{
	    // With no subscribers nothing is queued and no log line is written.
	    if ( handler != null )
	    {
		myNotifyFunction.BeginInvoke(handler, null, null);
	    }
	}

	private void NotifySubscribers( EventHandler handler )
	{
	    Log.Card( "Notify " + InfoString() );
	    if ( handler != null )
	    {
		handler( this, myGenericEventArgs );
	    }
	}

    }
}
