using System;
using System.Runtime.InteropServices;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// This Agent initializes the modem using AT commands and queries
    /// the driver version.
    /// {void}        -> ATV1                      -> {NONE}
    /// {void}        -> ATE1                      -> {NONE}
    /// {void}        -> AT+CMEE=1                 -> {NONE}
    /// {void}        -> AT+CSCS=&lt;charset&gt;   -> {NONE}
    /// {void}        -> AT+CRC=1                  -> {NONE}
    /// {void}        -> AT+CLIP=1                 -> {NONE}
    /// </summary>
    internal class AgentInit : Agent
    {
        /// <summary>
        /// Pack 1 and Ansi with a 25-character inline string must match the driver's buffer layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        internal struct DriverVersion
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 25)]
            public string myOutPtr;
        }

        private CommunicatingData myData;
        RadioData myRadioData;


        internal AgentInit(CommunicatingData data, bool useUcs2, RadioData rdata)
        {
            Access = AgentAccess.Init;
            myData = data;
            myRadioData = rdata;

            DriverVersion driverVersion = new DriverVersion();
            // A placeholder value so the structure gets an output buffer of the marshalled size.
            driverVersion.myOutPtr = "a.b.c.d"; // Create space for outparameter

            AddCmd(new CmdAt(this, "ATV1", "", 2000, new CmdAtHandler(ParserOk)));
            AddCmd(new CmdAt(this, "ATE1", "", 2000, new CmdAtHandler(ParserOk)));
            // CMEE=1 makes the modem report numeric CME error codes, which the other agents
            // compare against numbers such as 3 and 16.
            AddCmd(new CmdAt(this, "AT+CMEE=1", "+CMEE", 2000, new CmdAtHandler(ParserAtcmee)));
            if (useUcs2)
            {
                AddCmd(new CmdAt(this, "AT+CSCS=\"UCS2\"", "", 2000, new CmdAtHandler(ParserOk)));
            }
            else
            {
                AddCmd(new CmdAt(this, "AT+CSCS=\"GSM\"", "", 2000, new CmdAtHandler(ParserOk)));
            }

            AddCmd(new CmdIo(this, DriverVersionParser, DeviceIoctlCode.QueryShortVersion, null, driverVersion));
            AddCmd(new CmdAt(this, "AT+CRC=1", "", 2000, new CmdAtHandler(ParserOk)));
            AddCmd(new CmdAt(this, "AT+CLIP=1", "", 2000, new CmdAtHandler(ParserOk)));

            // Retry period in milliseconds for commands that fail.
            Period = 1000;
            // We can use the same timeout for these commands as they are sequentially.
            Register();
        }

        private AgentAction ParserOk(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                Log.Card(InfoString() + " got OK");
                return AgentAction.Next;
            }
            else
            { // Retry this command again.
                // Retries at once instead of waiting the period, so initialisation keeps repeating
                // until OK.
                return AgentAction.ImmediateRetry;
            }
        }

        // Parsing the ATCMEE response.
        private AgentAction ParserAtcmee(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                Log.Card(InfoString() + " Init complete ");
                // The modem counts as communicating once CMEE is accepted, before the character
                // set and later commands finish.
                myData.IsCommunicating = true;
                myData.Notify(true);
                return AgentAction.Next;
            }
            else
            { // Retry this command again.
                return AgentAction.ImmediateRetry;
            }
        }
        
        // Parsing the driver version response.
        private AgentAction DriverVersionParser(CmdIo cmd)
        {
            DriverVersion output =
                (DriverVersion)Marshal.PtrToStructure(cmd.Output, typeof(DriverVersion));
            // An empty version string is stored when marshalling yields null.
            String version = output.myOutPtr as String;
            if (version != null)
            {
                myData.DriverVersion = version;
            }
            else
            {
                myData.DriverVersion = "";
            }
            return AgentAction.Next;
        }
    }
}
