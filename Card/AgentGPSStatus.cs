/*
 * Tracks the GPS receiver state reported by the modem. Start queues AT*E2GPSSTAT=1 to turn on
 * unsolicited status reports, then AT*E2GPSSTAT? to read the current value. The query response and
 * later unsolicited lines are parsed the same way: the second parsed field maps 0, 1 and 2 to Off,
 * Searching and LockedAndTracking. Subscribers are then notified with whether the value was valid.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class AgentGPSStatus : Agent
    {

        GPSStatusData myData;
        internal AgentGPSStatus(GPSStatusData data)
        { 
            myData = data; 
            Access = AgentAccess.Sim;
            Period = 0;// GPS Status is unsolicited, so no need for polling. This will have effect only for command fail case.
            Log.Card(InfoString() + " constructor");
        }
			     
		public void Start()
		{
			ClearCmds();
      // A null response prefix means only the final result is checked; any result but OK returns
      // Retry.
      AddCmd(new CmdAt(this, "AT*E2GPSSTAT=1", null, 5000, new CmdAtHandler(EnableUnsolicitedResponseParser)));
      AddCmd(new CmdAt(this, "AT*E2GPSSTAT?", "*E2GPSSTAT", 5000, new CmdAtHandler(GPSStatReceiverParser)));
			Register();
		}
	
    private AgentAction EnableUnsolicitedResponseParser(CmdAt cmd)
    {
        if (cmd.Result == ATCmdResult.Ok)
        {
            return (AgentAction.Next);
        }
        else if (cmd.Result == ATCmdResult.CmeError)
        {
            return (AgentAction.Retry);
        }
        else
        {
            return (AgentAction.Retry);
        }
    }

    private AgentAction GPSStatReceiverParser(CmdAt cmd)
		{
			if (cmd.Result == ATCmdResult.Ok)
			{
				// typical response - *E2GPSSTAT: 0,0
				string[] arr = Utilities.ParseLine (cmd.ResponseLine(0));
        int intRetVal;

				// E.g. fields {"0","2"} give status 2, LockedAndTracking. Fewer than two fields,
				// or a non-numeric second field, only sends a false notify and leaves Status and
				// IsValid unchanged.
				if (2 <= arr.Length && int.TryParse(arr[1], out intRetVal))
				{    // 2nd parameter is our GPS status
					myData.IsValid = true;
					switch (intRetVal)
					{
						case 0:
							myData.Status = GPSStatus.Off;
							break;

						case 1:
							myData.Status = GPSStatus.Searching;
							break;

						case 2:
							myData.Status = GPSStatus.LockedAndTracking;
							break;

						default:
							// An unknown code marks the data invalid but keeps the previous Status
							// value.
							myData.IsValid = false;
							break;
					}

					if (myData.IsValid)
					{
						myData.Notify(true);
					}
					else
					{
						myData.Notify(false);
					}
				}
				else
				{
					myData.Notify(false);
				}
			}
			else
			{
				myData.Notify(false);
			}
			return (AgentAction.Next);
		}

    /// <summary>
    /// Callback for unsolicited status lines; it returns true in every case, whether or not the
    /// line parsed.
    /// </summary>
    internal Boolean GPSUnsolicitedStatReceiverParser(String text)
    {
      string[] fields = Utilities.ParseLine(text);
      int status;

      if (fields.Length > 1 && int.TryParse(fields[1], out status))
      {    // 2nd parameter is our GPS status
        myData.IsValid = true;
        switch (status)
        {
          case 0:
            myData.Status = GPSStatus.Off;
            break;

          case 1:
            myData.Status = GPSStatus.Searching;
            break;

          case 2:
            myData.Status = GPSStatus.LockedAndTracking;
            break;

          default:
            myData.IsValid = false;
            break;
        }
        myData.Notify(myData.IsValid);
      }
      else
      {
        myData.Notify(false);
      }
      return true;
    }
	}

}
