using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Relays SIM toolkit display text to the application and sends the user's answer back.
    /// </summary>
    public class SystemSTK
    {
        private CardCore myCard;

        private string myDisplayText;
        private STKDisplayData mySTKDisplaydata;

         AgentSTKControl myAgentSTKControl; // This agent sends confirmation command

	public STKDisplayData STKDisplay {
	    get { 
		return mySTKDisplaydata;
	    }
	}


        internal SystemSTK( CardCore card )
        {
            Log.Card("SystemSTK constructor");
            myCard = card;
            mySTKDisplaydata = new STKDisplayData();
        }


        internal void Start()
        {
	    // Alerts are added each time the identity changes, so repeated changes can register
	    // duplicate alerts.
	    myCard.Startup.Identity.Subscribe(OnCardChange);
            myAgentSTKControl = new AgentSTKControl();
            Log.Card("SystemSTK Start");
        }


         // Update all stk values
	private void OnCardChange( Object sender, EventArgs e )
	{
	    // Do not call AT*ESTK when there is no SIM
	    if( myCard.Startup.Identity.Type != CardType.None )
	    {
		// Add alert to agency for display message
		myCard.Agency.AddAlert( new Alert( "*ESTKDISP",
		new Alert.AlertCallback( OnMessageDisplay ) ) );
		// Add alert to agency for display MENU
		myCard.Agency.AddAlert( new Alert( "*ESTKSMENU",
		new Alert.AlertCallback( OnMenuDisplay ) ) );
	    }
	}


	// Handles ESTKDISP
	private Boolean OnMessageDisplay( String Response )
	{
	    Log.Card("*ESTKDISP Received");

	    // Split the response with comma(,) delimiter as Subblock length can be 255 and display text length can be 239
	    String[] result = Utilities.ParseLine(Response);
	    
	    // Fields 0 to 2 are length, delay and coding. The text starts at field 3 and is rejoined
	    // with commas because the parser splits on them; "20,0,4,Hello,world" shows "Hello,world".
	    if (result.Length > 3) 
	    {
		int i = 0;

		// First parameter is Subblock length, second parameter is Display delay
		// Third parameter is Character coding
		mySTKDisplaydata.DisplayText = "";
		for ( i = 3; i < result.Length; ++i)
		{
		    if(i > 3)
			mySTKDisplaydata.DisplayText += ",";
		    // Agent can receive a display text; AP must process the whole text
		    mySTKDisplaydata.DisplayText += result[i];
		}

		// Notify for OS to update the display text
		mySTKDisplaydata.Notify(true);
		

            }
	    // Returns true even when the message was too short to use.
	    return true;

	}

	// Handles ESTKSMENU
	private Boolean OnMenuDisplay( String Response )
	{

	    Log.Card("*ESTKMENU Received");
	    return true;
	}

	public void SendSTKDisplayResponse(Boolean IsSuccessFull)
	{
	    // Sends nothing when no SIM is inserted. "0,0" reports success and "0,18" is sent
	    // otherwise.
	    if (myCard.Startup.Inserted.IsInserted)
	    {
		if(IsSuccessFull == true)
		    myAgentSTKControl.SendSTKResponse("0,0");
		else
		    myAgentSTKControl.SendSTKResponse("0,18");
	    }
	}

    }
}
