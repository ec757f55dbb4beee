/*
 * Tears down the packet data connection, either through a driver ioctl (Start) or through the
 * AT*ENAP=0 command (StartAT). Both clear the command list first but do not register, so
 * Disconnect must follow to register the agent. Each parser chooses Next or Retry from the command
 * result and the connection state held in ConnectionData.
 */
namespace Gardetix.TeldaLor.Pcsw.Card
{
    internal class AgentDisconnect : Agent
    {
        ConnectionData myData;

        public AgentDisconnect(ConnectionData data) 
        {
            Access = AgentAccess.Disconnecting;
            Priority = AgentPriority.Rush;
            myData = data;
        }

        /// <summary>Starts operation</summary>
        internal void Start()
        {
            Access = AgentAccess.Disconnecting;
            // Clearing first keeps a single disconnect command queued, even when Start or StartAT
            // is called again.
            ClearCmds();
            AddCmd(new CmdIo(this, Parser, DeviceIoctlCode.GprsDisconnect, null, null));
        }

        /// <summary>Deactivate PDP context.</summary>
        internal void Disconnect()
        {
            Log.Card("AgentDisconnect Disconnect");
            Register();
        }

        /// <summary>Disconnect by sending AT command.</summary>
        internal void StartAT()
        {
            Access = AgentAccess.Disconnecting;
            ClearCmds();
            AddCmd(new CmdAt(this, "AT*ENAP=0", "*ENAP", 5000, new CmdAtHandler(SetParser)));
        }

        private AgentAction Parser(CmdIo cmd)
        {
            // This is a synchronous subsystem call, so we can use BytesRead
            if (cmd.BytesRead == -1)
            { // Could not connect now.
                if (myData.State == ConnectionState.Disconnected)
                { // Nothing to do all disconnected.  Okay.
                    return AgentAction.Next;
                }
                else
                { // Retry immediately.
                    return AgentAction.Retry;
                }
            }
            else
            {
                return AgentAction.Next;
            }
        }

        private AgentAction SetParser(CmdAt cmd)
        {
            // A failed command still finishes once the state has left Disconnecting, e.g. it is
            // already Disconnected; only an error while still Disconnecting gives Retry.
            if (cmd.Result == ATCmdResult.Ok || myData.State != ConnectionState.Disconnecting)
            {
                return AgentAction.Next;
            }
            else
            {
                return AgentAction.Retry;
            }
        }
    }
}
