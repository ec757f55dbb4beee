using System;
using System.Collections.Generic;

namespace Gardetix.TeldaLor.Pcsw.Card
{
public sealed class DataMessages : DataAbstractBase
{
 /// <summary>
 /// A negative index is not checked and throws ArgumentOutOfRangeException; only indexes at or
 /// beyond Count return null.
 /// </summary>
 public TextMessage GetMessage( int index )
 {
  if( index < myMessageList.Count )
    return myMessageList[index];
  return null;
 }
 
 /// <summary>
 /// Maximum number of PDU indexes the SIM supports for messages.
 /// </summary>
 public int SimMaxMessageSlots
 {
     get { return mySimMaxMessageSlots; }
     set { mySimMaxMessageSlots = value; }
 }
 
 // Returns by reference, be careful!
 internal PduMessage GetPduAtSimIndex( int simIndex )
 {
   foreach( TextMessage text in myMessageList )
   {
     if( text.PduList != null )
     {
       foreach( PduMessage pdu in text.PduList )
       {
         if( pdu.SimIndex == simIndex )
         {
           return pdu;
         }
       }
     }    
   }
   return null;
 }

 public int Count { get{ return myMessageList.Count; }}
 
 /// <summary>
 /// Adds a complete message and notifies subscribers.
 /// </summary>
 /// <param name="message">Message to add</param>
 /// <returns>true</returns>
 internal bool AddMessage( TextMessage message )
 {
     myMessageList.Add( message );
     myNewData.Notify( message );
     return true;
 }

 /// <summary>
 /// Rejects a PDU whose SIM index is already stored. A concatenated PDU joins the first message
 /// that accepts it; otherwise it becomes a new message. Subscribers get the message that changed.
 /// </summary>
 internal bool AddPdu( PduMessage pdu )
 {
  // Check for duplicates
   foreach( TextMessage text in myMessageList )
   {
     if( text.PduList != null )
     {
       foreach( PduMessage sim in text.PduList )
       {
         if( pdu.SimIndex == sim.SimIndex )
         {
           Log.Warning("DataMessages not adding duplicate PDU");
           return false;
         }
       }
     }
   }
   if( pdu.IsConcatenated )
   {
    foreach( TextMessage text in myMessageList )
    {
     if( text.AddPdu( pdu ) )    // Succeeded add concatenated PDU to existing message.
     {
      Log.Card( "DataMessages added concatenated PDU" );
      myNewData.Notify( text ); 
      return true;
     }
    }
    // No match found; Fall through and create a new one.
   }
  // Not concatenated/no match found with existing message; Create and store new one.
  Log.Card( "DataMessages creating new TextMessage for PDU" );
  TextMessage newText = new TextMessage( pdu );
  myMessageList.Add( newText ); 
  myNewData.Notify( newText );
  return true;
 }

 internal bool DeletePdu( PduMessage pdu )
 {
   foreach( TextMessage text in myMessageList ) 
   {
    if( text.PduList == null )
    {
     continue;
    }
    foreach( PduMessage sim in text.PduList ) // Scan all PDU in all objects
    {
     if( text.PduList != null && pdu.SimIndex == sim.SimIndex )
     {
      // Returning right after the Remove keeps the foreach from continuing over a modified list,
      // which would throw.
      text.PduList.Remove( sim );    // Remove the object
      if( text.PduList.Count == 0 )
      {
        // A message with no PDUs left is dropped, so no empty message stays in the list.
        myMessageList.Remove( text ); // Remove everything if no more PDU's.
      }
      return true;
     }
    }
   }
  return false;
 }
 
 public DataMessages( DataObject newData )
 {
  myNewData = newData;
  Erase();
 }
 
 /// <summary>
 /// Replaces the list instead of clearing it, so a list a caller already holds is left untouched.
 /// </summary>
 internal override void Erase()
 {
  IsValid = false;
  myMessageList = new System.Collections.Generic.List<TextMessage>();
  mySimMaxMessageSlots = 0;
 }

 internal override string InfoString() { return "DataMessages"; }

  private List<TextMessage> myMessageList;
  private DataObject myNewData;
  private int mySimMaxMessageSlots;
}
}
