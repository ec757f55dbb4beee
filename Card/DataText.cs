/*
 * Keeps the latest text and pushes it to EventHandler subscribers. Notify stores the text, marks
 * Invoked, and then either runs the handlers on the caller's thread or queues them through the
 * delegate's BeginInvoke. The static Synchronous flag picks the path and is shared by every
 * instance.
 */
using System;

// Notification pattern when returning references
namespace Gardetix.TeldaLor.Pcsw.Card
{
 public sealed class DataText
 {
  /// <summary>
  /// Gives internal code the combined delegate so it can check for or call subscribers directly.
  /// </summary>
  internal System.EventHandler<CardTextEventArgs> Handler { get { return myEventHandler; }}

  public void Subscribe( EventHandler<CardTextEventArgs> handler )
  {
   myEventHandler +=  handler;
  }

  public void Unsubscribe( EventHandler<CardTextEventArgs> handler )
  {
   myEventHandler -= handler;
  }

  public string Text { get { return myText; } }
  
  public DataText()
  {
   myNotifyFunction = new NotifyTextSubscribersFunction( this.NotifySubscribers );
   myText = string.Empty;
  }
  
  /// <summary>
  /// Text and Invoked are set before dispatch, so Text already holds the new value while handlers
  /// run on either path.
  /// </summary>
  internal void Notify( string text )
  {
      myText = text;
      Invoked = true;
      if (ourSynchronous)
      {
          TestNotify(text);
      }
      else
      {
          // BeginInvoke returns at once and runs NotifySubscribers on another thread, so handlers
          // can run after Notify has returned.
          myNotifyFunction.BeginInvoke(text, null, null);
      }
  }
  internal static bool Synchronous
  {
      get { return ourSynchronous; }
      set { ourSynchronous = value; }
  }

  internal bool Invoked;

  internal void TestNotify( string text )
  {
      myText = text;
      // With no subscribers the delegate is null and the text is only stored.
      if( myEventHandler != null )
      {
          myEventHandler.Invoke( this, new CardTextEventArgs( text ) );
      }
  }

  private void NotifySubscribers( string text )
  {
   if( myEventHandler != null )
   {
    myEventHandler.Invoke( this, new CardTextEventArgs( text ) );
   }
  }

  static bool ourSynchronous;
  private EventHandler<CardTextEventArgs> myEventHandler;
  private NotifyTextSubscribersFunction myNotifyFunction;
  private string myText;
 }
}
