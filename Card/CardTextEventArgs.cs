/*
 * Carries one string to text event handlers; it is set in the constructor and then read-only.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
//------------------------------------------------------------------
public class CardTextEventArgs : EventArgs 
{
 public string Text {get{return myText;}}
 public CardTextEventArgs( string text ) { myText = text; }
 private string myText;
}
}
