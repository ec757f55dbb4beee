/*
 * Runs a modem control channel as a polled state machine: each Run call adds the elapsed
 * milliseconds and executes the handler of the current state. Search periodically looks for a
 * control device and opens it. Active reads bytes into a buffer, cuts them into lines, classifies
 * each line against the command in flight and checks its timeout; when the channel is free it
 * sends the agency's express command and then its active command. One AT command at a time is held
 * in myActiveATCmd, and myRxString carries partial input between calls. With UseUcs2 set, quoted
 * parameters are converted to UCS2 on output and back on input.
 */
using System;
using System.Threading;

using Gardetix.TeldaLor.Pcsw.Device;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    public class CmdCenter
    {
        /// <summary>
        /// Chunk size for one device read. A read that returns a full chunk makes ReadDevice read
        /// again, as more bytes may be waiting.
        /// </summary>
        private const int MaxInputBufSize = 64;

        private int mySearchInterval;       /* Milliseconds */

        /// <summary>
        /// The AT command awaiting its final result. Null means the channel is free for the next
        /// command and received lines are only offered as alerts.
        /// </summary>
        private CmdAt myActiveATCmd;
        private IDevice myDevice;
        private string myDeviceFriendlyName;
        private IRas myRas;
        /// <summary>
        /// Received text not yet cut into lines. An incomplete last line stays here until its
        /// terminator arrives in a later read.
        /// </summary>
        private string myRxString;
        /// <summary>
        /// Milliseconds summed from Run's time argument since the last reset. It serves as the
        /// search timer, the command timeout timer and the Wait resend delay.
        /// </summary>
        private int myTimeCount;

        private Agency myAgency;
        private DataText myCmdAtTextData;
        private DataText myCmdIoTextData;
        private StateData myState;
        private CmdCenterDeviceFoundData myDeviceFound;
        /// <summary>
        /// Each ConvertParameters call with UCS2 enabled sets this to whether any quoted parameter
        /// was converted. It decides whether the UCS2 notices are published.
        /// </summary>
        private bool myUcs2Conversion;
        private bool useUcs2;
        /// <summary>
        /// Set when a device-found notice is raised and cleared once a device opens. The second
        /// lookup in LookForDevice raises its notice only while this is clear.
        /// </summary>
        private bool blnFlagInsertNotify;

        public bool UseUcs2
        {
            get { return useUcs2; }
            set { useUcs2 = value; }
        }

        protected int TimeCount
        {
            get
            {
                return myTimeCount;
            }
            set
            {
                myTimeCount = value;
            }
        }

        protected CmdAt ActiveATCmd
        {
            get
            {
                return myActiveATCmd;
            }
            set
            {
                myActiveATCmd = value;
            }
        }

        protected string RxString
        {
            get
            {
                return myRxString;
            }
            set
            {
                myRxString = value;
            }
        }

        internal int SearchInterval
        {
            get { return mySearchInterval; }
        }

        internal string DeviceFriendlyName
        {
            get { return myDeviceFriendlyName; }
            set { myDeviceFriendlyName = value; }
        }

        internal DataText CmdAtData
        {
            get { return myCmdAtTextData; }
        }

        internal DataText CmdIoData
        {
            get { return myCmdIoTextData; }
        }

        internal StateData State
        {
            get { return myState; }
        }

        internal CmdCenterDeviceFoundData CmdDeviceFound
        {
            get { return myDeviceFound; }
        }

        /// <summary>
        /// Characters trimmed from both ends of each extracted line.
        /// </summary>
        private char[] whiteSpace = new char[] { ' ', '\r', '\n' };

        public enum LineType
        {
            Echo,
            Result,
            Tag,
            NoTag,
            Alert,
            Busy,
            Unknown
        }
        
        internal CmdCenter(Agency agency, IDevice device, IRas ras)
        {
            Log.Card("CmdCenter constructor");

            myRxString = string.Empty;
            myAgency = agency;
            myDevice = device;
            myRas = ras;
            myCmdAtTextData = new DataText();
            myCmdIoTextData = new DataText();
            myState = new StateData();
            mySearchInterval = 2000;
            myDeviceFriendlyName = string.Empty;
            myDeviceFound = new CmdCenterDeviceFoundData();
        }

        /// <summary>
        /// Init adds no time, because leaving Init through ChangeState sets the counter itself:
        /// Search primes it to the interval and Active zeroes it. Any other state value does
        /// nothing.
        /// </summary>
        internal virtual void Run(int time)
        {
            switch (myState.State)
            {
                case CmdCenterState.Init:
                    StateInit();
                    break;
                case CmdCenterState.Search:
                    myTimeCount += time;
                    StateSearch();
                    break;
                case CmdCenterState.Active:
                    myTimeCount += time;
                    StateActive();
                    break;
                case CmdCenterState.Wait:
                    myTimeCount += time;
                    StateWait();
                    break;
            }
        }

        protected virtual void NotifyCmdIo(CmdIo io)
        {
            Log.Device(io.InfoString());
            myCmdIoTextData.Notify(io.InfoString() + "\r\n");
        }

        /// <summary>
        /// Requesting the current state returns at once, so entry actions and notices run once per
        /// transition. Entering Search closes the device, drops the active command and buffered
        /// input, and primes the counter to the search interval so the next StateSearch call
        /// searches at once. Entering Active or Wait zeroes the counter, which Wait uses for its
        /// 3000 ms resend delay. Init has no entry actions.
        /// </summary>
        internal void ChangeState(CmdCenterState newState)
        {
            if (newState == myState.State)
            {
                return; /* No change */
            }

            /* Execute one-time-operations for the new state. */
            myState.State = newState;
            switch (myState.State)
            {
                case CmdCenterState.Search:
                    Log.Card(" ------- CmdCenter Search ------ ");
                    myDevice.Close();
                    myActiveATCmd = null;
                    myRxString = string.Empty;
                    myTimeCount = mySearchInterval;
                    myDeviceFriendlyName = string.Empty;
                    myState.Notify(true);
                    break;
                case CmdCenterState.Active:
                    Log.Card(" ------- CmdCenter Active ------ ");
                    myTimeCount = 0;
                    myState.Notify(true);
                    break;
                case CmdCenterState.Wait:
                    Log.Error("CmdCenter got Parser Busy Error");
                    Log.Card(" ------- CmdCenter Wait ------ ");
                    myTimeCount = 0;
                    myState.Notify(true);
                    break;
            }
        }

        /// <summary>
        /// Tries two lookups in turn, FindMcciControlModem and then McciControlDeviceInList, and
        /// opens each name found as a \\.\ device path. The first successful open stores the name,
        /// switches to Active and returns true. A found notice is raised only while IsDeviceFound
        /// is false, and the second lookup also needs blnFlagInsertNotify clear, so one call raises
        /// at most one notice. Returns false if no name is found or every open fails.
        /// </summary>
        protected bool LookForDevice()
        {
            string deviceName;

            // Look for DUSTER device
            deviceName = RasDevice.FindMcciControlModem(myRas);
            if (!string.IsNullOrEmpty(deviceName))
            {
                Log.Card("CmdCenter found an GARDETIX MCCI device: " + deviceName);

                if (!myDeviceFound.IsDeviceFound)
                {
                    blnFlagInsertNotify = true;
                    myDeviceFound.IsDeviceFound = true;
                    myDeviceFound.Notify(true);
                }

                if (myDevice.Open(@"\\.\" + deviceName))
                {
                    blnFlagInsertNotify = false;
                    myDeviceFriendlyName = deviceName;
                    Log.Card("CmdCenter Device Opened! " + myDeviceFriendlyName);
                    ChangeState(CmdCenterState.Active);
                    return true;
                }

                Log.Warning("CmdCenter failed to open device: " + deviceName);
            }

            // Look for Duster device
            deviceName = RasDevice.McciControlDeviceInList(myRas);
            if (!string.IsNullOrEmpty(deviceName))
            {
                Log.Card("CmdCenter found an EMP MCCI device: " + deviceName);

                if (!myDeviceFound.IsDeviceFound && !blnFlagInsertNotify)
                {
                    blnFlagInsertNotify = true;
                    myDeviceFound.IsDeviceFound = true;
                    myDeviceFound.Notify(true);
                }

                if (myDevice.Open(@"\\.\" + deviceName))
                {
                    blnFlagInsertNotify = false;
                    myDeviceFriendlyName = deviceName;
                    Log.Card("CmdCenter Device Opened! " + myDeviceFriendlyName);
                    ChangeState(CmdCenterState.Active);
                    return true;
                }

                Log.Warning("CmdCenter failed to open device: " + deviceName);
            }

            return false;
        }

        /// <summary>
        /// A failed first lookup moves to Search, so the next Run call searches again without
        /// waiting the full interval.
        /// </summary>
        protected void StateInit()
        {
            Log.Card("CmdCenter StateInit");
            if (!LookForDevice())
            {
                ChangeState(CmdCenterState.Search);
            }
        }

        /// <summary>
        /// Searches once per SearchInterval of accumulated time. For example, with Run(500) and the
        /// 2000 ms interval, the first call after entering Search searches, and after that every
        /// fourth call does.
        /// </summary>
        protected void StateSearch()
        {
            if (myTimeCount >= mySearchInterval)
            {
                Log.Card("Search");
                myTimeCount = 0;
                LookForDevice();
            }
        }

        /// <summary>
        /// ReadDevice switches to Search on a disconnect, which clears the buffer and the active
        /// command, so processing stops at once in that case. Lines are handled before the timeout
        /// check, so a result arriving in the same pass still completes the command normally. New
        /// commands go out only when nothing is pending, and the express command goes first.
        /// </summary>
        protected void StateActive()
        {
            Log.Card("Go");
            ReadDevice();

            if (myState.State != CmdCenterState.Active)
            {
                return;
            }

            ProcessInput();
            CheckTimeout();

            if (myActiveATCmd == null)
            {
                SendExpressCmd(myAgency.GetExpressCmd());
                SendNextCmd(myAgency.ActiveCmd());
            }
        }

        /// <summary>
        /// Entered when the active command drew +CME ERROR: 513. Lines are still read and handled,
        /// and any other non-echo line for the active command returns the state to Active. No
        /// timeout is checked here. After 3000 ms the same command is written again, and because
        /// sending zeroes the counter it is repeated at most once per 3000 ms while waiting.
        /// </summary>
        protected void StateWait()
        {
            Log.Card("Wait");
            ReadDevice();

            if (myState.State != CmdCenterState.Wait)
            {
                return;
            }

            ProcessInput();

            if (myTimeCount >= 3000)
            {
                SendATCmd(myActiveATCmd);
            }
        }

        /// <summary>
        /// Requires an active command. Completing it frees the channel, so StateActive can send the
        /// next command in the same pass.
        /// </summary>
        protected virtual void CmdComplete()
        {
            Log.Card("CmdCenter CmdComplete");
            myActiveATCmd.Completed();
            myActiveATCmd = null;
        }

        /// <summary>
        /// The counter restarted when the command was sent, so this fires once accumulated Run time
        /// reaches the command's own Timeout. For example, AT+CGATT=1 with 20000 ms and Run(500)
        /// calls times out on the 40th call. The command is completed with a Timeout result and a
        /// TIMEOUT response, and a notice naming it is published.
        /// </summary>
        protected virtual void CheckTimeout()
        {
            if (myActiveATCmd != null && myTimeCount >= myActiveATCmd.Timeout)
            {
                Log.Error(string.Format("CmdCenter Timeout {0} for Command: {1} {2}",
                    myTimeCount, myActiveATCmd.InfoString(), myActiveATCmd.Timeout));
                myActiveATCmd.Result = ATCmdResult.Timeout;
                myActiveATCmd.AddResponse("TIMEOUT");
                myCmdAtTextData.Notify(string.Format("TIMEOUT <{0}>\r\n", myActiveATCmd.Command));
                CmdComplete();
            }
        }

        /// <summary>
        /// Dispatches by command type. An AT command becomes the active command and waits for its
        /// result across later passes, while Io and Os commands finish within this call. Other
        /// types and null are ignored.
        /// </summary>
        protected virtual void SendNextCmd(Cmd cmd)
        {
            if (cmd != null)
            {
                switch (cmd.Type)
                {
                    case CmdType.At:
                        SendATCmd(cmd as CmdAt);
                        break;
                    case CmdType.Io:
                        SendIoCmd(cmd as CmdIo);
                        break;
                    case CmdType.Os:
                        SendOsCmd(cmd as CmdOs);
                        break;
                }
            }
        }

        /// <summary>
        /// Only Io and Os express commands are executed, but the agency is told the express command
        /// is complete for any non-null command.
        /// </summary>
        protected virtual void SendExpressCmd(Cmd cmd)
        {
            if (cmd != null)
            {
                switch (cmd.Type)
                {
                    case CmdType.Io:
                        SendIoCmd(cmd as CmdIo);
                        break;
                    case CmdType.Os:
                        SendOsCmd(cmd as CmdOs);
                        break;
                }
                myAgency.ExpressCmdComplete();
            }
        }

        /// <summary>
        /// Runs the device control request synchronously, stores the returned byte count, publishes
        /// the command's description and then completes it.
        /// </summary>
        protected virtual void SendIoCmd(CmdIo io)
        {
            io.BytesRead = myDevice.Ioctl(io.Code, io.Input, io.InputLength, io.Output, io.OutputLength);
            NotifyCmdIo(io);
            io.Completed();
        }

        protected virtual void SendOsCmd(CmdOs os)
        {
            os.Completed();
        }

        //
        // Send command to modem
        //
        protected virtual void SendATCmd(CmdAt at)
        {
            // The command becomes active before the write so that responses read later are matched
            // against it. Earlier responses are cleared so a resend from Wait starts fresh, and
            // the counter restarts for its timeout.
            myActiveATCmd = at;
            at.ClearResponses();

            Log.Device("TX: " + at.Command);

            WriteDevice(at.Command + at.Terminator);
            myTimeCount = 0;
        }

        //
        // Process responses to AT commands (examine each incoming line of text).
        //
        protected virtual void ProcessInput()
        {
            string line;

            do
            {
                // Get the next line of text.
                line = ExtractNextLine();
                if (line != null && line.Length > 0)
                {
                    // Convert the line (if applicable), that is, convert any UCS2 to ASCII.
                    string convertedLine = ConvertParameters(line, false, ref myUcs2Conversion);
                    // SMS text message response have no terminator...
                    if (convertedLine.StartsWith("+CDS"))
                    {
                        // ...so we append a comma and try to extract the following line of text and convert it.
                        convertedLine += ",";
                        string dataLine = ExtractNextLine();
                        if (dataLine == null)
                        {
                            // The data line has not arrived yet: keep the report line for a later pass.
                            myRxString = line + "\r\n" + myRxString;
                            // Leaving the loop is required here. The restored report ends with CR
                            // LF, so the next extraction would return it again and the loop would
                            // never end.
                            break;
                        }
                        line = dataLine;
                        convertedLine += ConvertParameters(line, false, ref myUcs2Conversion);
                    }
                    // Handle the line.
                    HandleLine(convertedLine);
                }
            } while (line != null);
        }

        /// <summary>
        /// With no active command, a line is only offered to the agency as an alert. Otherwise the
        /// checks run in a fixed order and the first match wins: echo, busy error, final result
        /// (which completes the command), prefixed response, alert, then untagged response. Alerts
        /// are tried before untagged responses because that last check accepts any line when the
        /// command has no prefix, so an alert would otherwise be stored as data. A line matching
        /// nothing is logged and reported Unknown.
        /// </summary>
        protected virtual LineType HandleLine(string text)
        {
            if (myActiveATCmd == null) // Waiting for alert...
            {
                if (myAgency.HandleAlert(text))
                {
                    Log.Card("HandleLine is Alert <" + text + ">");
                    if (myUcs2Conversion)
                    {
                        myCmdAtTextData.Notify("from UCS2: " + text + "\r\n");
                    }
                    return LineType.Alert;
                }
            }
            else // We were waiting for a response to an AT command...
            {
                if (HandleLineAsEcho(text)) // For instance an echo...
                {
                    return LineType.Echo;
                }
                if (ParserBusy(text)) // Or ME/CME busy...
                {
                    return LineType.Busy;
                }
                if (myUcs2Conversion)
                {
                    myCmdAtTextData.Notify("from UCS2: " + text + "\r\n");
                }
                if (myActiveATCmd.HandleResult(text)) // Or a result (OK or "+CME ..." and so on)...
                {
                    Log.Card("HandleLine is Response <" + text + ">");
                    CmdComplete();
                    return LineType.Result;
                }
                if (HandleLineAsTagResponse(text)) // Tag=["prefix"] responses...
                {
                    return LineType.Tag;
                }
                if (myAgency.HandleAlert(text)) // Or an alert...
                {
                    Log.Card("HandleLine is Alert <" + text + ">");
                    return LineType.Alert;
                }
                if (HandleLineAsNoTagResponse(text)) // Or a no-tag response...
                {
                    return LineType.NoTag;
                }
            }
            Log.Error("CmdCenter Can't handle line: " + text);
            return LineType.Unknown;
        }

        /// <summary>
        /// Exactly +CME ERROR: 513 switches to Wait and consumes the line. Any other line while in
        /// Wait means the modem answers again, so the state returns to Active and the line is then
        /// classified normally.
        /// </summary>
        private bool ParserBusy(string text)
        {
            // We check for 'ME busy' and assume the Parser was acting up.
            if (myActiveATCmd != null
                && text.Equals("+CME ERROR: 513"))
            {
                ChangeState(CmdCenterState.Wait);
                return true;
            }

            if (myState.State == CmdCenterState.Wait)
            {
                Log.Card("CmdCenter Got Response while waiting");
                ChangeState(CmdCenterState.Active);
            }

            return false;
        }

        /// <summary>
        /// Accepts a line when the command expects no prefix or already holds a response, so
        /// continuation lines after a tagged first line are kept too. A prefixed command with no
        /// response yet rejects the line. Requires an active command.
        /// </summary>
        protected bool HandleLineAsNoTagResponse(string text)
        {
            if (myActiveATCmd.Prefix == null
                || myActiveATCmd.Prefix.Length <= 0
                || myActiveATCmd.ResponseCount > 0)
            {
                Log.Card("HandleLineAsNoTagResponse <" + text + ">");
                myActiveATCmd.AddResponse(text);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Strips the prefix and then removes colons and spaces from both ends; for example, prefix
        /// +CGATT and line "+CGATT: 1" store 1.
        /// </summary>
        protected bool HandleLineAsTagResponse(string text)
        {
            if (text == null)
            {
                return false;
            }

            if (myActiveATCmd.Prefix != null
                && myActiveATCmd.Prefix.Length > 0
                && text.StartsWith(myActiveATCmd.Prefix))
            {
                text = text.Substring(myActiveATCmd.Prefix.Length);
                text = text.Trim(new char[] { ':', ' ' });
                Log.Card("HandleLineAsTagResponse <" + text + ">");
                myActiveATCmd.AddResponse(text);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only an exact, case-sensitive match with the command text counts. The received line has
        /// already lost its surrounding spaces, CR and LF.
        /// </summary>
        protected bool HandleLineAsEcho(string text)
        {
            if (String.Equals(text, myActiveATCmd.Command))
            {
                Log.Card("HandleLineAsEcho <" + text + ">");
                return true;
            }
            return false;
        }

        //
        // Write to modem
        //
        protected void WriteDevice(string text)
        {
            // Quoted parameters are converted when UCS2 is enabled. The notice shows the text
            // before conversion, and the result is written as ASCII bytes.
            string convertedText = ConvertParameters(text, true, ref myUcs2Conversion);

            if (myUcs2Conversion)
            {
                myCmdAtTextData.Notify("to UCS2: " + text);
            }

            myDevice.Write(Utilities.StringToAsciiBytes(convertedText));
        }
       
        /// <summary>
        /// Appends everything now available to myRxString, reading again while a read fills all 64
        /// bytes; an empty array ends the loop. A null read counts as a disconnect: the state moves
        /// to Search, which closes the device and clears the buffer, and false is returned.
        /// </summary>
        protected bool ReadDevice()
        {
            byte[] input;

            do
            {
                input = myDevice.Read(MaxInputBufSize);

                if (input == null) /* Disconnected */
                {
                    ChangeState(CmdCenterState.Search);
                    return false;
                }

                string text = Utilities.AsciiBytesToString(input);
                if (input.Length > 0)
                {
                    Log.Device("RX:\r\n" + text);
                    myRxString += text;
                }
            } while (input.Length >= MaxInputBufSize);

            return true;
        }

        /// <summary>
        /// Returns the text through the first LF, trimmed, or null when no complete line is
        /// buffered; for example, a buffer of OK CR LF +CR yields OK and keeps +CR. Adding 1 to
        /// IndexOf turns not-found into 0. Without an LF, the active command's SpecialResult string
        /// also ends a line. More than 200 buffered characters with neither terminator are
        /// discarded.
        /// </summary>
        protected string ExtractNextLine()
        {
            if (myRxString.Length > 0)
            {
                int index;

                /* First look for a CR LF */
                index = 1 + myRxString.IndexOf('\n');
                if (index > 0)
                {
                    return ExtractString(index);
                }

                /* Special Result? */
                if (myActiveATCmd != null && myActiveATCmd.SpecialResult != null)
                {
                    index = myRxString.IndexOf(myActiveATCmd.SpecialResult);
                    if (index >= 0)
                    {
                        return ExtractString(index + myActiveATCmd.SpecialResult.Length);
                    }
                }

                // Delete all input if in a alert wait state and len exeeded (may be unknown termination seq).
                if (myRxString.Length > 200)
                {
                    myRxString = string.Empty;
                }
            }
            return null;
        }

        /// <summary>
        /// Publishes the raw text with its line ending before trimming, then removes it from the
        /// buffer.
        /// </summary>
        private string ExtractString(int length)
        {
            string result = myRxString.Substring(0, length);
            myCmdAtTextData.Notify(result);
            result = result.Trim(whiteSpace);
            myRxString = myRxString.Substring(length);
            return result;
        }

        /// <summary>
        /// Converts the command parameters based on the UcsConversion value in the device control INI file.
        /// If toUCS2 is true the command parameteres are to be converted from ASCII to UCS2 else from UCS2 to ASCII.
        /// </summary>
        /// <param name="command">Command to be checked</param>
        /// <param name="toUCS2">Indicates whether to convert to or from UCS2</param>
        /// <param name="conversionExists">Indicates if at least one param conversion was done</param>
        public string ConvertParameters(string command, bool toUCS2, ref bool conversionExists)
        {
            // Copies text outside double quotes unchanged, keeps the quote characters, and encodes
            // or decodes only the text between a pair. For example, AT+CPBW=1,"AB" keeps
            // everything through the first quote, converts AB, and appends the closing quote. With
            // UCS2 disabled the input is returned as is.
            if (useUcs2)
            {
                int indx = 0;
                bool finished = false;
                System.Text.StringBuilder returnBuffer = new System.Text.StringBuilder();
                // The flag is reset only when UCS2 is enabled; otherwise the caller's value is
                // left untouched.
                conversionExists = false;
                // If command CSCS is present before ECSCS check below will fail and therefore the whole input is removed.
                if (toUCS2 && command.Contains("CSCS"))
                {
                    return command;
                }
                do
                {
                    while (indx < command.Length && (command[indx] != '\"' && finished == false))
                    {
                        returnBuffer.Append(command[indx++]);
                    }
                    if (indx == command.Length)
                    {
                        finished = true;
                    }
                    if (finished == false && command[indx] == '\"')
                    {
                        System.Text.StringBuilder tempBuffer = new System.Text.StringBuilder();
                        returnBuffer.Append(command[indx++]);
                        while (indx < command.Length && (command[indx] != '\"' && finished == false))
                        {
                            tempBuffer.Append(command[indx++]);
                        }
                        if (indx == command.Length)
                        {
                            finished = true;
                        }
                        if (finished == false && command[indx] == '\"')
                        {
                            string convertedText;
                            if (toUCS2)
                            {
                                convertedText = Utilities.EncodeCommandParameter(tempBuffer.ToString());
                                conversionExists = true;
                                Log.Card("toUCS2:Input=" + tempBuffer.ToString() + "\r\nOutput=" + convertedText);
                                
                            }
                            else
                            {
                                convertedText = Utilities.DecodeResponseParameter(tempBuffer.ToString());
                                conversionExists = true;
                                Log.Card("fromUCS2:Input=" + tempBuffer.ToString() + "\r\nOutput=" + convertedText);
                            }
                            returnBuffer.Append(convertedText);
                            returnBuffer.Append(command[indx++]);
                        }
                    }
                } while (!finished);
                return returnBuffer.ToString();
            }
            return command;

        }
    }
}
