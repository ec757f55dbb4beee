using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
  // Agent that loads initial PLMN selection mode

  internal class AgentPLMNSelectionMode : Agent
    {
	 public AgentPLMNSelectionMode( PLMNSelectionData data, CardCore card)
	 {
	    Log.Card(InfoString() + " constructor" );
	    myData = data;
	    myCard = card;
	    newMode = 0;
	    // Runs only when there is no service or the card is idle.
	    Access = AgentAccess.NoService | AgentAccess.Idle;
	 }

	 internal void Start( CardType type) 
	 {
	    // These AT commands are constant for all cardtypes
	    ClearCmds();
	    Log.Card("Clearing cmds for AgentPLMNSelectionMode");
	    AddCmd( new CmdAt( this, @"AT+COPS?", "+COPS", 20000, 
		new CmdAtHandler( ModeParser ) ) );
            Register();
	 }

	// Handling initial response for AT+COPS?
	 private AgentAction ModeParser( CmdAt cmd )
	 {
	    Log.Card("AgentPLMNSelectionMode parsing initial result from AT+COPS?");

	    if ( cmd.Result == ATCmdResult.Ok ) 
	    {
		// split result
		String[] result = Utilities.ParseLine(cmd.ResponseLine(0));

		// Format response
		if (result.Length >= 1)
		{
		    // First parameter is the selection mode
		    int readMode;
		    // First +COPS field is the mode, 0 automatic, 1 manual.
		    if (Int32.TryParse(result[0], out readMode))
		    {
			Log.Card("Initial PLMN selection mode = " + readMode);
			myData.Mode = readMode;
			myData.IsValid = true;
		    }
		    else
		    {
			Log.Card("Retrieving initial PLMN selection mode - parsing failed");
			myData.IsValid = false;
		    }
		}
	    }
	    else
	    {
		myData.IsValid = false;
	    }

	    myData.LatestATCmdresult = cmd.Result;

	    // No Notify here, so subscribers learn of the initial mode only through later changes.
	    return AgentAction.Next;
	 }

	 /// <summary>
	 /// Notify(true) runs even on failure; callers must check LatestATCmdresult and ErrorCode.
	 /// </summary>
	 private AgentAction SetModeParser( CmdAt cmd )
	 {
	   Log.Card("AgentPLMNSelectionMode parsing result from AT+COPS=mode,format,oper,AcT");
	   if ( cmd.Result == ATCmdResult.Ok )
	    {
		myData.Mode = newMode;
		myData.IsValid = true;
	    }
	    // Note - treat all errors as failures, retry not makes sense
	    // AT command will return error immediately if network details are
	    // not found in SIM list or if telephony is disabled
	    else
	    {
		Log.Card("AT+COPS= failed. Error: " + cmd.ErrorCode);
	    }

	    myData.IsSettingSelection = false;
	    myData.LatestATCmdresult = cmd.Result;
	    myData.ErrorCode = cmd.ErrorCode;
	    myData.Notify(true);
	    return AgentAction.Next;
	 }

	 public void SetSelectionMode(int mode, String networkCode, int rat)
	 {
	    Log.Card("AgentPLMNSelectionMode setting PLMN selection mode");
	    
	    // Immediately clear all commands, so we cancel any pending polls
	    ClearCmds();

	    // Cannot set selection mode if already connected
	     if (myCard.Connection.Status.IsConnected)
	    {
		// Notify that we failed
		myData.LatestATCmdresult = ATCmdResult.Special;
		// Special marks a rejection made before any command was sent.
		myData.Notify(true);
		return;
	    }
		
	    // Swipe service update window during network selection. Automatic
	    // must be allowed otherwise we wouldn't be able to set it.
	    myData.IsSettingSelection = true;

	    // Add command to set PLMN selection with the new mode
	    CmdAt mode_cmd;
	    if (mode == 0)
	    {
		// Automatic mode
		mode_cmd = new CmdAt( this, @"AT+COPS=0", "+COPS", 20000,
		    new CmdAtHandler( SetModeParser ) );
		newMode = 0;
	    }
	    else
	    {
		// Manual mode
		// Sometimes takes 120-140 sec to return with network reject (but not always)
		Log.Card("Trying to set PLMN with AT+COPS=1,2," + networkCode + "," + rat);
		// Removes quotes, semicolons and line breaks so the operator code cannot end the quoted
		// argument or add another command. Example: code 24001 with rat 2 sends
		// AT+COPS=1,2,"24001",2.
		String safeCode = (networkCode ?? String.Empty)
		    .Replace("\"", String.Empty).Replace(";", String.Empty)
		    .Replace("\r", String.Empty).Replace("\n", String.Empty);
		mode_cmd = new CmdAt( this, @"AT+COPS=1,2,""" + safeCode + @""","
		    + rat, "+COPS", 120000, new CmdAtHandler( SetModeParser ) );
		newMode = 1;
	    }

	    // Execute command
	    Period = 0;
	    AddCmd( mode_cmd );
	    Register();	    
	}

	 private PLMNSelectionData myData;
	 private CardCore myCard;
	 private int newMode;
    }

}
