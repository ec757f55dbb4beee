/*
 * Builds one agent that sends a single AT+CSCS command setting the module's character set to UCS2
 * or GSM, chosen by the constructor flag. The agent registers itself with rush priority and a wide
 * set of allowed states, and any non-OK reply makes it retry the same command.
 */
using System.IO.Ports;

namespace Gardetix.TeldaLor.Pcsw.Card
{
//---------------------------------------------------------------------
/**
* Select the character set of the device
*/
class AgentPowerState : Agent
{
 internal AgentPowerState( bool useUcs2 )
 {
  // Seven states are allowed, from Locked through Connected, so the command is not held back until
  // a connection exists.
  Access = AgentAccess.Locked |
           AgentAccess.RadioOff | 
           AgentAccess.NoService | 
           AgentAccess.Idle | 
           AgentAccess.Disconnecting | 
           AgentAccess.Connecting | 
           AgentAccess.Connected;
  Priority = AgentPriority.Rush;
  if( useUcs2 )
  {
   AddCmd( new CmdAt( this, "AT+CSCS=\"UCS2\"", "", 4000, new CmdAtHandler( ParserOk ) ) );
  }
  else
  {
   AddCmd( new CmdAt( this, "AT+CSCS=\"GSM\"", "", 4000, new CmdAtHandler( ParserOk ) ) );
  }
  // The command is queued before Register, so the agent is registered with its work already in
  // place.
  Register();
 }


 private AgentAction ParserOk( CmdAt cmd )
 {
   // Every result other than Ok returns Retry rather than Next, so the agent does not move past
   // AT+CSCS.
   if( cmd.Result == ATCmdResult.Ok )
   {           
     Log.Card( InfoString() + " got OK" );
     return AgentAction.Next;
   }
   Log.Card( InfoString() + " Got error from AT+CSCS - Retry immediately" );
   return AgentAction.Retry;
 }
 
 
}
}
