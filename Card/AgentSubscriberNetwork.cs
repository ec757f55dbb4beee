/*
 * Reads the SMS service center, the own number and the ICCID from the SIM and stores them in
 * DataSubscriberNetwork. The constructor queues three AT queries and registers at once; each
 * handler returns Next on success, moving the cursor to the next query. Any error returns Retry,
 * which ends the pass, and PrepareToRepeat resets the cursor, so the whole list runs again from
 * AT+CSCA after 10000 ms.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    // Gathers the subscriber info from the SIM

    internal class AgentSubscriberNetwork
	: Agent
    {
	public AgentSubscriberNetwork( DataSubscriberNetwork data )
	{
	    myData = data;

	    Access = AgentAccess.RadioOff
	    	| AgentAccess.NoService | AgentAccess.Idle
		| AgentAccess.Connected;
	    AddCmd( new CmdAt(this, 
		@"AT+CSCA?",
		"+CSCA",
		5000, new CmdAtHandler(ServiceCenterParser)) );

	    AddCmd( new CmdAt(this, 
		@"AT+CNUM",
		"+CNUM",
		5000, new CmdAtHandler(VoiceNumberParser)) );

	    AddCmd( new CmdAt(this, 
		@"AT*E2SSN",
		"*E2SSN",
		5000, new CmdAtHandler(ICCIDParser)) );
	    Register();
	}

	private AgentAction ServiceCenterParser( CmdAt cmd )
	{
	    // Only a reply of exactly two lines is accepted; anything else, even one ending in OK,
	    // returns Retry.
	    if (cmd.Result == ATCmdResult.Ok && cmd.ResponseCount == 2)
	    {
		// Expect exactly:
		//
		// +CSCA: "<number>",145
		// OK
		//
		String[] lines = Utilities.ParseLine( cmd.ResponseLine(0) );
		myData.SmsServiceCenter = lines[0].Trim( '"' );

		Log.Card( InfoString() + " ServiceCenter=" +
		    myData.SmsServiceCenter );
		myData.Notify(true);
		return AgentAction.Next;
	    }

	    if (cmd.Result == ATCmdResult.CmeError && cmd.ErrorCode == 14 )
	    {
		// Simply wait for SIM BUSY to have gone away
		//
		return AgentAction.Retry;
	    }

	    Log.Warning( InfoString() + " CSCA failed" );
	    return AgentAction.Retry;
	}
        private AgentAction VoiceNumberParser( CmdAt cmd )
	{
           
	    if (cmd.Result == ATCmdResult.Ok)
	    {
		String[] lines = Utilities.ParseLine( cmd.ResponseLine(0) );
                // When the first line is the bare OK there is no number entry and VoicemailNumber
                // keeps its value; otherwise field 1 is stored with its quotes trimmed.
                if (lines[0]!=@"OK")
                {
		    myData.VoicemailNumber= lines[1].Trim( '"' );
                }
		return AgentAction.Next;
	    }

	    if (cmd.Result == ATCmdResult.CmeError && cmd.ErrorCode == 14 )
	    {
		// Simply wait for SIM BUSY to have gone away
		//
		return AgentAction.Retry;
	    }

	    Log.Warning( InfoString() + " CSCA failed" );
	    return AgentAction.Retry;
	}

	//Sim ICCID number
	private AgentAction ICCIDParser( CmdAt cmd )
	{
           
	    if (cmd.Result == ATCmdResult.Ok)
	    {
		// Expect exactly:
		//
		// *E2SSN: <iccid>,1
		// OK
		//				
                String[] lines;
		    lines = Utilities.ParseLine( cmd.ResponseLine(0) );
                // Field 0 is stored as the ICCID with surrounding white space trimmed.
                if (lines[0]!=null)
                {
                   String tmp1 = (String)(lines[0]);
		   myData.ICCID = tmp1.Trim();
                }
		return AgentAction.Next;
	    }

	    if (cmd.Result == ATCmdResult.CmeError && cmd.ErrorCode == 14 )
	    {
		// Simply wait for SIM BUSY to have gone away
		//
		return AgentAction.Retry;
	    }

	    Log.Warning( InfoString() + " CSCA failed" );
	    return AgentAction.Retry;
	}

	private DataSubscriberNetwork myData;
    }
}
