using System;
using System.Runtime.InteropServices;
using System.IO.Ports;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// This agent retrieves the CardCore's current connection state and statistics.
    /// </summary>
    internal class AgentConnection : Agent
    {
        /// <summary>
        /// These sizes match the Win32 IP Helper definitions. Changing them breaks the struct
        /// layout that GetAdaptersInfo writes.
        /// </summary>
        private const Int32 MAX_ADAPTER_DESCRIPTION_LENGTH = 128;
        /// <summary>
        /// Win32 ERROR_BUFFER_OVERFLOW. The call then writes the size it needs into the length
        /// argument.
        /// </summary>
        private const Int32 ERROR_BUFFER_OVERFLOW = 111;
        private const Int32 MAX_ADAPTER_NAME_LENGTH = 256;
        private const Int32 MAX_ADAPTER_ADDRESS_LENGTH = 8;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct IP_ADDRESS_STRING
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string Address;
        }
        private struct IP_ADDR_STRING
        {
            public IntPtr Next;
            public IP_ADDRESS_STRING IpAddress;
            public IP_ADDRESS_STRING Mask;
            public Int32 Context;
        }
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct IP_PER_ADAPTER_INFO
        {
            public UInt32 AutoconfigEnabled;
            public UInt32 AutoconfigActive;
            public IntPtr CurrentDnsServer;
            public IP_ADDR_STRING DnsServerList; 
        }

        private struct IP_ADAPTER_INFO
        {
            public IntPtr Next;

            public Int32 ComboIndex;

            /// <summary>
            /// The +4 matches the native array size, 256+4=260 and 128+4=132 bytes, so the fields
            /// that follow stay at the right offsets.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ADAPTER_NAME_LENGTH + 4)]
            public String AdapterName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ADAPTER_DESCRIPTION_LENGTH + 4)]
            public String AdapterDescription;

            public UInt32 AddressLength;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_ADAPTER_ADDRESS_LENGTH)]
            public Byte[] Address;
            public Int32 Index;
            public UInt32 Type;
            public UInt32 DhcpEnabled;
            public IntPtr CurrentIpAddress;
            public IP_ADDR_STRING IpAddressList;
            public IP_ADDR_STRING GatewayList;
            public IP_ADDR_STRING DhcpServer;
            public bool HaveWins;
            public IP_ADDR_STRING PrimaryWinsServer;
            public IP_ADDR_STRING SecondaryWinsServer;
            public Int32 LeaseObtained;
            public Int32 LeaseExpires;
        }

        /// <summary>
        /// Gets the Network Adapter infomarmation.
        /// </summary>
        /// <param name="pAdapterInfo">Buffer.</param>
        /// <param name="pBufOutLen">Length of the buffer.</param>
        /// <returns>Win32 error code</returns>
        [DllImport("iphlpapi.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 GetAdaptersInfo(IntPtr pAdapterInfo, ref Int64 pBufOutLen);

        /// <summary>
        /// Gets the Per Network Adapter infomarmation.
        /// </summary>
        /// <param name="IfIndex">Interface index.</param>
        /// <param name="pPerAdapterInfo">Buffer.</param>
        /// <param name="pBufOutLen">Length of the buffer.</param>
        /// <returns>Win32 error code</returns>
        [DllImport("iphlpapi.dll", CharSet = CharSet.Auto)]
        public static extern Int32 GetPerAdapterInfo(UInt32 IfIndex, IntPtr pPerAdapterInfo, ref Int64 pBufOutLen);

        #region    ---    Variables    ------------------------------------

        private GprsStatus status;
        private ConnectionData myData;

        #endregion ---    Variables    ------------------------------------

        #region    ---    Constructors    ------------------------------------

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="data">Interface to CardCore connection data</param>
        public AgentConnection(ConnectionData data): base()
	    {
            myData = data;
            // Polls once every 1000 ms.
            Period = 1000;
            status = new GprsStatus();
	    }

	    /// <summary>
	    /// AT-based polling of the connection state via *ENAP. It runs in all four connection
	    /// phases, unlike Start, which only runs while connecting or disconnecting.
	    /// </summary>
	    internal void StartAT()
	    {
            Access = AgentAccess.Idle | AgentAccess.Disconnecting |
                     AgentAccess.Connecting | AgentAccess.Connected;
            ClearCmds();
            AddCmd(new CmdAt(this, "AT*ENAP?", "*ENAP", 5000, ParserAT));
            Register();
	    }

	    /// <summary>
	    /// Polling through an IOCTL. Parser needs the output buffer to be exactly the size of
	    /// GprsStatus.
	    /// </summary>
	    internal void Start()
	    {
            Access = AgentAccess.Disconnecting | AgentAccess.Connecting;
            ClearCmds();
            AddCmd(new CmdIo(this, Parser, DeviceIoctlCode.GprsQueryStatus, null, new GprsStatus()));
            Register();
	    }
        #endregion ---    Internal Functions   ------------------------------------

        #region    ---    Private Functions    ------------------------------------

        private AgentAction ParserAT(CmdAt cmd)
        {
            if (cmd.Result == ATCmdResult.Ok)
            {
                //we have s valid reply
                String[] parsedAnswer = Utilities.ParseLine(cmd.ResponseLine(0));

                status.Reason = ConnectionReason.Unknown;
                if (parsedAnswer.Length > 0)
                {
                    int iState;
                    // When parsing fails, iState stays 0, which is then cast to a ConnectionState.
                    Int32.TryParse(parsedAnswer[0], out iState);
                    status.State = (ConnectionState)iState;
                    
                    //Only get the ipadress when not disconnecting and only when it's connected
                    if ((myData.State != ConnectionState.Disconnecting) && (status.State == ConnectionState.Connected)) //Don't query address while disconnecting.
                    {
                        //If we don't have the IP address we need to query it.
                        if (myData.IPAdress == "" || myData.DNSAdress == "")
                        {
                            Log.Card("Parsing AT-cmd, Connected state. Retrieving IP address");
                            //Retrieve IP address from windows
                            GetAdapters();

                            //If we have retrieved it, then send event
                            if (myData.IPAdress != "" && myData.DNSAdress != "")
                            {
                                Log.Card("Parsing AT-cmd, Connected. IP: " + myData.IPAdress + " DNS: " + myData.DNSAdress);
                                myData.State = status.State;
                                myData.Notify();
                                return AgentAction.Next;
                            }
                            else
                            {
                                myData.State = ConnectionState.ConnectingStart;//just want it to stay in connecting state.
                                return AgentAction.Retry; //Ok, we didn't have the address, CardCore is still in connecting mode ??
                            }
                        }
                    }
                    
                    //All that was left was i raised event with different state or reason, do it and return 
                    if (status.State != myData.State)
                    {
                        if ( (status.State != ConnectionState.Disconnected) ||
                             (myData.State != ConnectionState.ConnectingStart) )
                        {
                            if ( (status.State != ConnectionState.Connected) ||
                                 (myData.State != ConnectionState.Disconnecting) )
                            {
                                // The event is received here late, due to that the connect with BP 3.5 API internally
                                // went the AT way. The modem only supports one connection at a time. In this scenario,
                                // first connection is lost and the connection is then reestablish with new call path.
                                // Correct approach: PC300, Gprs state shall be observed instead (uses same approach
                                // already).
                                // BP 2.0 already uses Gprs state/event.
                                if ((myData.State != ConnectionState.Disconnected) ||
                                     (status.State == ConnectionState.Connected))
                                {
                                    if ((myData.State != ConnectionState.Disconnecting) ||
                                         (status.State == ConnectionState.Disconnected))
                                    {
                                        myData.State = status.State;
                                        myData.Reason = status.Reason;
                                        
                                        //When we are disconnected we don't have any ip address
                                        if (myData.State == ConnectionState.Disconnected)
                                        {
                                            // Clearing the addresses makes the next Connected poll
                                            // fetch them again.
                                            myData.IPAdress = string.Empty;
                                            myData.DNSAdress = string.Empty;
                                        }
                                        
                                        myData.Notify();
                                    }
                                }
                            }
                        }
                    }
                    myData.IsValid = true;
                    return AgentAction.Next;
                }
            }
            
            //invalid answer or wrong atEvent
            myData.IsValid = false;
            Log.Card("Status status error");
            return AgentAction.Retry;
        }
        /// <summary>
        /// Parser for the response.
        /// </summary>
        private AgentAction Parser(CmdIo cmd)
        {
            // A short read counts as a failed poll: the data is marked invalid and the agent
            // retries.
            if (cmd.BytesRead == cmd.OutputLength)
            {
                status = (GprsStatus)Marshal.PtrToStructure(cmd.Output, typeof(GprsStatus));

                //Only get the ipadress when not disconnecting and only when it's connected
                if ((myData.State != ConnectionState.Disconnecting) && (status.State == ConnectionState.Connected)) //Don't query address while disconnecting.
                {
                    //If we don't have the IP address we need to query it.
                    if (myData.IPAdress == "" || myData.DNSAdress == "")
                    {
                        Log.Card("Parsing IOCmd, Connected state. Retrieving IP address");
                        //Retrieve IP address from windows
                        GetAdapters();

                        //If we have retrieved it, then send event
                        if (myData.IPAdress != "" && myData.DNSAdress != "")
                        {
                            Log.Card("Parsing IOCmd, Connected. IP: " + myData.IPAdress + " DNS: " + myData.DNSAdress);
                            myData.State = status.State;
                            myData.Reason = status.Reason;
                            myData.Notify();
                            return AgentAction.Next;
                        }
                        else
                        {
                            myData.State = ConnectionState.ConnectingStart;//just want it to stay in connecting state.
                            return AgentAction.Retry; //Ok, we didn't have the address, CardCore is still in connecting mode
                        }
                    }
                }

                //All that was left was i raised event with different state or reason, do it and return
                if (status.State != myData.State)
                {
                    if ((status.State != ConnectionState.Disconnected) ||
                         (myData.State != ConnectionState.ConnectingStart))
                    {
                        if ((status.State != ConnectionState.Connected) ||
                             (myData.State != ConnectionState.Disconnecting))
                        {
                            // Unlike ParserAT, this never leaves Disconnected, even for Connected.
                            // A new connect must first set ConnectingStart.
                            if (myData.State != ConnectionState.Disconnected)
                            {
                                if ((myData.State != ConnectionState.Disconnecting) ||
                                     (status.State == ConnectionState.Disconnected))
                                {
                                    myData.State = status.State;
                                    myData.Reason = status.Reason;
                                
                                    //When we are disconnected we don't have any ip address
                                    if (myData.State == ConnectionState.Disconnected)
                                    {
                                        myData.IPAdress = string.Empty;
                                        myData.DNSAdress = string.Empty;
                                    }
                                
                                    myData.Notify();
                                }
                            }
                        }
                    }
                }
                
                myData.IsValid = true;
                return AgentAction.Next;
            }

            myData.IsValid = false;
            Log.Card("Status status error");
            return AgentAction.Retry;
        }

        /// <summary>
        /// Retrives IP address and DNS address from windows.
        /// </summary>
        private void GetAdapters()
        {
            //Get size of structure and allocate memory
            Int64 sz = Marshal.SizeOf(typeof(IP_ADAPTER_INFO));
            IntPtr pInSize = Marshal.AllocHGlobal(new IntPtr(sz));

            try
            {
                //Execute Win API
                Int32 r = GetAdaptersInfo(pInSize, ref sz);

                //This is the same method used in CPG for method IpAddress.Default()
                if (r == ERROR_BUFFER_OVERFLOW)
                {   // ErrorBufferOverflow.
                    // Size has been autofilled with the correct size.
                    // Throw away "allocated- memory" and grab the correct size.
                    pInSize = Marshal.ReAllocHGlobal(pInSize, new IntPtr(sz)); //Change allocated memory to be same as return data
                    r = GetAdaptersInfo(pInSize, ref sz); //Execute Win API again
                }

                //Everything was fine
                if (r == 0)//NO_ERROR
                {
                    //Set pointer to start of list
                    IntPtr pAdapterInfo = pInSize;
                    do
                    {
                        //Transform the pointer back to the structure
                        IP_ADAPTER_INFO adapterInfo = 
                            (IP_ADAPTER_INFO)Marshal.PtrToStructure(pAdapterInfo, typeof(IP_ADAPTER_INFO));

                        //This loop is used because the branding can be the same for several cards. 
                        for (int iadapter = 0; iadapter < RasDevice.AdapterInfoList.Count; iadapter++)
                        {
                            string b = adapterInfo.AdapterDescription.ToString();
                            Log.Card("Adapter=" + b);
                            //It cannot be guaranteed that all manufactures use the same format on the description thats why we need to check is this way
                            //What we are doing here is to go through the list of known adapters and check if it contains the same branding and brand model
                            //name as the adapter we are evaluating. If it does it means that we are using the correct adapter.
                            if (b.Contains(RasDevice.AdapterInfoList[iadapter].branding) &&
                                b.Contains(RasDevice.AdapterInfoList[iadapter].brandModel))
                            {
                                //Get IP address.
                                myData.IPAdress = adapterInfo.IpAddressList.IpAddress.Address.ToString();

                                //Get size of structure and allocate memory
                                Int64 sizePerAdapter = Marshal.SizeOf(typeof(IP_PER_ADAPTER_INFO)) + 500; 
                                IntPtr pBufOutLen = Marshal.AllocHGlobal(new IntPtr(sizePerAdapter));

                                //Execute other Windows API
                                UInt32 IfIndex = (UInt32)adapterInfo.Index;
                                Int32 ret = GetPerAdapterInfo(IfIndex, pBufOutLen, ref sizePerAdapter);

                                //This is the same method used in CPG for method IpAddress.Default()
                                if (ret == ERROR_BUFFER_OVERFLOW)
                                {   // ErrorBufferOverflow.
                                    // Size has been autofilled with the correct size.
                                    // Throw away "allocated- memory" and grab the correct size.
                                    pBufOutLen = Marshal.ReAllocHGlobal(pBufOutLen, new IntPtr(sizePerAdapter)); //Change allocated memory to be same as return data
                                    ret = GetPerAdapterInfo(IfIndex, pBufOutLen, ref sizePerAdapter); //Execute Win API again
                                }

                                //When result is OK parse the output to the correct structure
                                if (ret != 0)
                                {
                                    Marshal.FreeHGlobal(pBufOutLen);
                                    // When per-adapter info fails, the IP is already stored but
                                    // the DNS stays empty, so the pollers keep retrying.
                                    break;
                                }

                                //Transform the pointer back to the structure
                                IntPtr pBufOutputLen = pBufOutLen;
                                IP_PER_ADAPTER_INFO perAdapterInfo =
                                    (IP_PER_ADAPTER_INFO)Marshal.PtrToStructure(pBufOutputLen, typeof(IP_PER_ADAPTER_INFO));
                                Marshal.FreeHGlobal(pBufOutLen);

                                // Only the first DNS server in the list is used.
                                myData.DNSAdress = perAdapterInfo.DnsServerList.IpAddress.Address;
                                break;
                            }
                        }

                        pAdapterInfo = adapterInfo.Next;
                    } while (pAdapterInfo != IntPtr.Zero);

                    //Win API execution finished, release memory
                    Marshal.FreeHGlobal(pInSize);
                    pInSize = IntPtr.Zero;
                }
                else
                {
                    //Win API failed. release memory
                    Marshal.FreeHGlobal(pInSize);
                    pInSize = IntPtr.Zero;
                    // The throw is caught below. A failure in GetAdaptersInfo leaves both
                    // addresses unchanged.
                    throw new InvalidOperationException("GetAdaptersInfo failed: " + r);
                }
            }
            //Catch all exceptions 
            catch
            {
                Marshal.FreeHGlobal(pInSize);
            }
        }

        #endregion ---    Private Functions    ------------------------------------

        #region ---   Internal Structs   -------------------------------------

        internal struct GprsStatus
        {
            public ConnectionState State;
            public ConnectionReason Reason;
        }
        #endregion ---   Internal Structs   -------------------------------------
    }
}
