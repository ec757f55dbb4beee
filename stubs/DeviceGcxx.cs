// Stand-in for the 3G data card (an Ericsson F3507g-type module) and its Windows driver: the
// control port that takes AT commands, and the driver requests (IOCTLs) for the packet data link.
// These machines have no such card; the stand-in keeps the card's state (SIM, PIN/PUK, radio,
// networks, SMS, phonebook, call forwarding, GPS, ...) and computes every answer from that state
// and from what earlier commands changed.
//
// The SIM in the card: PIN 1234, PUK 12345678, PIN2 5678, phone lock code 0000,
// own number +4740001234 (an SMS sent to it comes back as an incoming one).
// Two vendor-style test commands, typed in the program's AT terminal, make the card act:
//   AT*XRING="<number>"    the card rings: +CRING: VOICE (or RING) and +CLIP: "<number>",<type>
//   AT*XSTKDISP="<text>"   the SIM toolkit shows a text: *ESTKDISP: <len>,0,4,<text>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Device
{
    /// <summary>
    /// The data card's control port and driver, as CardCore reaches them through IDevice.
    /// Creating one inserts a freshly powered card into the machine.
    /// </summary>
    public class DeviceGcxx : IDevice
    {
        private readonly DataCard myCard;
        private bool myIsOpen;

        public DeviceGcxx()
        {
            myCard = new DataCard();
            DataCard.Inserted = myCard;
        }

        /// <summary>Opens the control port; only the card's control device can be opened.</summary>
        public bool Open(string path)
        {
            myIsOpen = path == @"\\.\" + DataCard.ControlDevice;
            return myIsOpen;
        }

        public void Close()
        {
            myIsOpen = false;
        }

        /// <summary>What the card has sent since the last call, at most max bytes; null when the port is closed.</summary>
        public byte[] Read(int max)
        {
            if (!myIsOpen)
            {
                return null;
            }
            return Encoding.ASCII.GetBytes(myCard.Send(max));
        }

        /// <summary>Hands the bytes to the card, which answers on the following reads.</summary>
        public void Write(byte[] data)
        {
            if (myIsOpen && data != null)
            {
                myCard.Receive(Encoding.ASCII.GetString(data));
            }
        }

        /// <summary>The driver requests; the structures are those the Card's agents marshal.</summary>
        public int Ioctl(DeviceIoctlCode code, IntPtr input, int inputLength, IntPtr output, int outputLength)
        {
            if (!myIsOpen)
            {
                return -1;
            }
            switch (code)
            {
                case DeviceIoctlCode.QueryShortVersion:
                    AgentInit.DriverVersion version = new AgentInit.DriverVersion();
                    version.myOutPtr = DataCard.DriverVersion;
                    return Put(version, output, outputLength);
                case DeviceIoctlCode.GprsConnect:
                case DeviceIoctlCode.GprsConnectEx:
                    return myCard.ConnectData() ? 0 : -1;
                case DeviceIoctlCode.GprsDisconnect:
                    myCard.DisconnectData(ConnectionReason.UserInitiated);
                    return 0;
                case DeviceIoctlCode.GprsQueryStatus:
                    AgentConnection.GprsStatus status = new AgentConnection.GprsStatus();
                    status.State = myCard.IsLinkUp ? ConnectionState.Connected : ConnectionState.Disconnected;
                    status.Reason = myCard.LinkReason;
                    return Put(status, output, outputLength);
                case DeviceIoctlCode.GprsQueryStatistics:
                    ulong[] counts = myCard.LinkCounters();
                    AgentStatistics.GprsStatistics statistics = new AgentStatistics.GprsStatistics();
                    statistics.TxBytes = counts[0];
                    statistics.RxBytes = counts[1];
                    statistics.TxFrames = counts[2];
                    statistics.RxFrames = counts[3];
                    statistics.Errors = counts[4];
                    statistics.Milliseconds = counts[5];
                    return Put(statistics, output, outputLength);
            }
            return -1;
        }

        /// <summary>Firmware revision and driver version.</summary>
        public string[] Version()
        {
            return new string[] { DataCard.Model + " " + DataCard.Revision, DataCard.DriverVersion };
        }

        /// <summary>Writes the structure to the caller's buffer; -1 when the buffer is too small.</summary>
        private static int Put(object value, IntPtr output, int outputLength)
        {
            int size = Marshal.SizeOf(value);
            if (output == IntPtr.Zero || outputLength < size)
            {
                return -1;
            }
            Marshal.StructureToPtr(value, output, false);
            return size;
        }
    }

    /// <summary>
    /// One network the card can see.
    /// </summary>
    internal class Network
    {
        public string Long;
        public string Short;
        public string Plmn;
        /// <summary>GSM bearer: 0 none, 1 GPRS, 2 EDGE.</summary>
        public int Gsm;
        /// <summary>UMTS bearer: 0 none, 1 UMTS, 2 HSDPA.</summary>
        public int Umts;
        public bool Forbidden;
        /// <summary>Received signal as +CSQ reports it (0-31).</summary>
        public int Rssi;
        public string Lac;
        public string Cell;

        public Network(string longName, string shortName, string plmn, int gsm, int umts, bool forbidden, int rssi, string lac, string cell)
        {
            Long = longName; Short = shortName; Plmn = plmn; Gsm = gsm; Umts = umts;
            Forbidden = forbidden; Rssi = rssi; Lac = lac; Cell = cell;
        }
    }

    /// <summary>
    /// The card itself: its state and its AT command interpreter. The control port (DeviceGcxx),
    /// dial-up (Ras) and the GPS port (GpsDevice) all reach the card in the slot.
    /// </summary>
    internal class DataCard
    {
        /// <summary>The card in the machine's slot; null when there is none.</summary>
        internal static DataCard Inserted;

        internal const string ControlDevice = "Ericsson F3507g Mobile Broadband Module";
        internal const string DataModem = "Ericsson F3507g Mobile Broadband Data Modem";
        internal const string Manufacturer = "Ericsson";
        // The model the firmware reports (AT+CGMM); the program shows the incoming call list for it.
        internal const string Model = "MD300";
        internal const string Revision = "R2A07";
        internal const string DriverVersion = "6.0.6001.18000";
        private const string Imei = "004401823456781";
        private const string Imsi = "001010123456789";
        private const string Iccid = "8900101123456789012";
        private const int SmsCapacity = 20;
        private const int PhonebookCapacity = 100;
        private const int NameLength = 18;
        private const int NumberLength = 20;
        private const int PrefCapacity = 8;

        private enum Awaiting { Command, SmsPdu, GpsData }

        private readonly object myLock = new object();
        private readonly StringBuilder myIn = new StringBuilder();
        private readonly StringBuilder myOut = new StringBuilder();
        private readonly List<string> myInfo = new List<string>();
        private readonly List<KeyValuePair<DateTime, Action>> myLater = new List<KeyValuePair<DateTime, Action>>();
        private Awaiting myAwaiting = Awaiting.Command;
        private int mySmsLength;

        // Terminal settings
        private bool myEcho = true;
        private bool myVerbose = true;
        private int myCmee;
        private bool myUcs2;
        private bool myCrc;
        private bool myClip;
        private int myCregMode;
        private int myCgregMode;
        private bool myE2cfunReports = true;

        // SIM and locks
        private string myPin = "1234";
        private string myPuk = "12345678";
        private string myPin2 = "5678";
        private int myPinRetries = 3;
        private int myPukRetries = 10;
        private int myPin2Retries = 3;
        private int myPuk2Retries = 10;
        private bool myPinEnabled = true;
        private bool myPinGiven;
        private string myPhoneCode = "0000";
        private int myPhoneLock;
        private bool myPhoneGiven;

        // Radio and networks
        private int myCfun = 1;
        private readonly List<Network> myNetworks = new List<Network>();
        private int myCopsMode;
        private int myCopsFormat;
        private string myManualPlmn;
        private int myManualAct = -1;
        private Network myServing;
        private int myAct;
        private int myRegStat;
        private bool myReselecting;
        private bool myAttachWanted = true;

        // Packet data
        private readonly Dictionary<int, string> myContexts = new Dictionary<int, string>();
        private readonly Dictionary<string, string> myPapChap = new Dictionary<string, string>();
        private bool myLinkUp;
        private ConnectionReason myLinkReason = ConnectionReason.Unknown;
        private DateTime myLinkStart;
        private ulong[] myLinkBase;
        private string myLastCause = "No cause information";

        // Subscriber, SMS and phonebook
        private string mySmsc = "+4740000100";
        private readonly string myOwnNumber = "+4740001234";
        private readonly int[] mySmsStat = new int[SmsCapacity + 1];
        private readonly string[] mySmsPdu = new string[SmsCapacity + 1];
        private int myMessageReference;
        private readonly string[] myBookNumber = new string[PhonebookCapacity + 1];
        private readonly int[] myBookType = new int[PhonebookCapacity + 1];
        private readonly string[] myBookName = new string[PhonebookCapacity + 1];
        private readonly Dictionary<int, string> myForward = new Dictionary<int, string>();
        private readonly string[] myPreferred = new string[PrefCapacity + 1];

        // GPS
        private int myGpsMode;
        private int myGpsInterval = 1;
        private int myGpsDebug;
        private bool myGpsReports;
        private DateTime myGpsStart;
        private DateTime myGpsNextReport;
        private int myGpsLastStatus;

        internal DataCard()
        {
            myNetworks.Add(new Network("Telda Mobile", "Telda", "00101", 2, 2, false, 21, "00C3", "4A1F"));
            myNetworks.Add(new Network("Lor Net", "LorNet", "00102", 1, 0, false, 14, "0A11", "2B07"));
            myNetworks.Add(new Network("Fjord Tel", "Fjord", "00103", 0, 2, true, 9, "1F02", "0C3D"));
            myPreferred[1] = "00102";
            myBookNumber[1] = "+4740000200";
            myBookType[1] = 145;
            myBookName[1] = "Telda Service";
            StoreSms(1, 0, DeliverPdu("+4740000200", 0, Pack7Bit("Welcome to " + myNetworks[0].Long)));
            UpdateRegistration();
        }

        #region Port

        /// <summary>Takes the bytes written to the control port and answers each complete command.</summary>
        internal void Receive(string text)
        {
            lock (myLock)
            {
                myIn.Append(text);
                string line;
                while ((line = NextInput()) != null)
                {
                    if (myAwaiting == Awaiting.SmsPdu)
                    {
                        Execute(line, SendSms);
                    }
                    else if (myAwaiting == Awaiting.GpsData)
                    {
                        Execute(line, delegate (string data) { myAwaiting = Awaiting.Command; return Ok(); });
                    }
                    else if (line.Length >= 2 && line.Substring(0, 2).ToUpperInvariant() == "AT")
                    {
                        Execute(line, Command);
                    }
                }
            }
        }

        /// <summary>Up to max characters of what the card has sent, after timed events that are due.</summary>
        internal string Send(int max)
        {
            lock (myLock)
            {
                RunDueEvents();
                int count = Math.Min(max, myOut.Length);
                string text = myOut.ToString(0, count);
                myOut.Remove(0, count);
                return text;
            }
        }

        /// <summary>The next command line, or the data that the last prompt asked for.</summary>
        private string NextInput()
        {
            string buffer = myIn.ToString();
            int end;
            if (myAwaiting == Awaiting.SmsPdu)
            {
                end = buffer.IndexOfAny(new char[] { '\x1A', '\x1B' });
                if (end >= 0 && buffer[end] == '\x1B')
                {
                    // Escape cancels the message.
                    myIn.Remove(0, end + 1);
                    myAwaiting = Awaiting.Command;
                    return NextInput();
                }
            }
            else
            {
                end = buffer.IndexOf('\r');
            }
            if (end < 0)
            {
                return null;
            }
            myIn.Remove(0, end + 1);
            return buffer.Substring(0, end).Trim('\n', '\r', ' ');
        }

        /// <summary>Echoes the line, runs it and puts the information lines and final result out.</summary>
        private void Execute(string line, Func<string, string> handler)
        {
            if (myEcho)
            {
                myOut.Append(line + "\r\n");
            }
            myInfo.Clear();
            string final = handler(line);
            foreach (string info in myInfo)
            {
                myOut.Append("\r\n" + info + "\r\n");
            }
            if (final != null)
            {
                // Every final result, numeric or not, is framed as CR LF, text, CR LF, and so are
                // information lines; a modem following V.250 sends a numeric (V0) result as the
                // digits and CR only, and information lines without the leading CR LF.
                myOut.Append("\r\n" + final + "\r\n");
            }
        }

        private void Emit(string line)
        {
            myOut.Append("\r\n" + line + "\r\n");
        }

        private void Later(int milliseconds, Action action)
        {
            myLater.Add(new KeyValuePair<DateTime, Action>(DateTime.Now.AddMilliseconds(milliseconds), action));
        }

        private void RunDueEvents()
        {
            DateTime now = DateTime.Now;
            List<KeyValuePair<DateTime, Action>> due = myLater.FindAll(e => e.Key <= now);
            myLater.RemoveAll(e => e.Key <= now);
            foreach (KeyValuePair<DateTime, Action> e in due)
            {
                e.Value();
            }
            if (myGpsReports && myGpsMode != 0 && now >= myGpsNextReport)
            {
                ReportGps(now);
            }
        }

        #endregion

        #region Results and fields

        private string Ok()
        {
            return myVerbose ? "OK" : "0";
        }

        private string Error()
        {
            return myVerbose ? "ERROR" : "4";
        }

        private string Cme(int code)
        {
            // Any nonzero +CMEE value gives a numeric code here; with +CMEE=2 a standard modem
            // reports the error in words instead of a number.
            return myCmee == 0 ? Error() : "+CME ERROR: " + code;
        }

        private string Cms(int code)
        {
            return myCmee == 0 ? Error() : "+CMS ERROR: " + code;
        }

        private void Info(string line)
        {
            myInfo.Add(line);
        }

        /// <summary>A quoted string field, as hex of UCS2 when that character set is chosen.</summary>
        private string Q(string text)
        {
            if (!myUcs2)
            {
                return "\"" + text + "\"";
            }
            StringBuilder hex = new StringBuilder();
            foreach (byte b in Encoding.BigEndianUnicode.GetBytes(text))
            {
                hex.Append(b.ToString("X2"));
            }
            return "\"" + hex + "\"";
        }

        /// <summary>The comma-separated parameters; quoted ones without quotes, decoded from UCS2 hex when that set is chosen.</summary>
        private List<string> Parameters(string text, bool decode)
        {
            List<string> result = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            bool wasQuoted = false;
            foreach (char c in text + ",")
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    wasQuoted = true;
                }
                else if (c == ',' && !quoted)
                {
                    string value = field.ToString().Trim();
                    result.Add(wasQuoted && decode && myUcs2 ? FromUcs2(value) : value);
                    field.Length = 0;
                    wasQuoted = false;
                }
                else
                {
                    field.Append(c);
                }
            }
            return result;
        }

        private static string FromUcs2(string hex)
        {
            byte[] bytes = HexBytes(hex);
            return Encoding.BigEndianUnicode.GetString(bytes);
        }

        private static byte[] HexBytes(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber);
            }
            return bytes;
        }

        private static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        private static int Number(List<string> values, int index, int fallback)
        {
            int value;
            return index < values.Count && int.TryParse(values[index], out value) ? value : fallback;
        }

        private static string Text(List<string> values, int index)
        {
            return index < values.Count ? values[index] : null;
        }

        #endregion

        #region Commands

        /// <summary>Runs one AT command line and gives its final result.</summary>
        private string Command(string line)
        {
            // Each line is taken as exactly one command, so commands chained on one AT line, as
            // V.250 allows, are not split: ATE0V0 arrives at the E case with "0V0".
            string body = line.Substring(2);
            int i = 0;
            if (body.Length > 0 && (body[0] == '+' || body[0] == '*'))
            {
                i = 1;
                while (i < body.Length && char.IsLetterOrDigit(body[i]))
                {
                    i++;
                }
            }
            else if (body.Length > 0 && char.IsLetter(body[0]))
            {
                i = 1;
            }
            string name = body.Substring(0, i).ToUpperInvariant();
            string rest = body.Substring(i);
            string op = rest == "?" ? "?" : rest == "=?" ? "=?" : rest.StartsWith("=") ? "=" : string.Empty;
            if (op == "=")
            {
                rest = rest.Substring(1);
            }
            List<string> p = Parameters(op == "=" ? rest : string.Empty, name != "+CSCS");

            switch (name)
            {
                case "": return Ok();
                // A missing value counts as on here, so ATE turns echo on; V.250 reads a missing
                // value as 0, which turns it off.
                case "E": myEcho = rest != "0"; return Ok();
                case "V": myVerbose = rest != "0"; return Ok();
                case "I": Info(Manufacturer); Info(Model); Info(Revision); return Ok();
                case "+CGMI": Info(Manufacturer); return Ok();
                case "+CGMM": Info(Model); return Ok();
                case "+CGMR": Info(Revision); return Ok();
                case "+CGSN": Info(Imei); return Ok();
                case "+CMEE": return Setting(op, p, ref myCmee, "+CMEE");
                case "+CREG": return Registration(op, p, ref myCregMode, "+CREG");
                case "+CGREG": return Registration(op, p, ref myCgregMode, "+CGREG");
                case "+CSCS":
                    if (op == "?") { Info("+CSCS: " + Q(myUcs2 ? "UCS2" : "GSM")); return Ok(); }
                    if (op == "=" && (p[0] == "UCS2" || p[0] == "GSM" || p[0] == "IRA")) { myUcs2 = p[0] == "UCS2"; return Ok(); }
                    return op == "=?" ? Ok() : Cme(4);
                case "+CRC": myCrc = Number(p, 0, 0) == 1; return Ok();
                case "+CLIP": myClip = Number(p, 0, 0) == 1; return Ok();
                case "+CPIN": return Pin(op, p);
                case "*EPIN":
                    Info(string.Format("*EPIN: {0},{1},{2},{3},10,10,10,10", myPinRetries, myPukRetries, myPin2Retries, myPuk2Retries));
                    return Ok();
                case "+CLCK": return FacilityLock(op, p);
                case "+CPWD": return ChangePassword(p);
                case "+CFUN": return Function(op, p);
                case "*E2CFUN":
                    if (op == "=") { myE2cfunReports = Number(p, 0, 0) == 1; return Ok(); }
                    Info(string.Format("*E2CFUN: {0},{1},0", myE2cfunReports ? 1 : 0, myCfun));
                    return Ok();
                case "+COPS": return Operator(op, p);
                case "*ERINFO":
                    Info(string.Format("*ERINFO: 0,{0},{1}", Bearer(0), Bearer(2)));
                    return Ok();
                case "*MRINFO":
                    Info(string.Format("*MRINFO: {0},{1}", Bearer(0), Bearer(2)));
                    return Ok();
                case "+CSQ":
                    Info(string.Format("+CSQ: {0},99", IsRegistered ? myServing.Rssi : 99));
                    return Ok();
                case "+CCFC": return CallForwarding(p);
                case "+CPOL": return Preferred(op, p);
                case "+COPN":
                    foreach (Network n in myNetworks)
                    {
                        Info("+COPN: " + Q(n.Plmn) + "," + Q(n.Long));
                    }
                    return Ok();
                case "+CIMI": return SimReady ? Answer(Imsi) : SimError(false);
                case "*E2SSN": return SimReady ? Answer("*E2SSN: " + Iccid) : SimError(false);
                case "+CRSM": return SimFile(p);
                case "+CUAD": return SimReady ? Answer("+CUAD: " + Q(UsimApplication())) : SimError(false);
                case "+CSCA":
                    if (!SimReady) return SimError(true);
                    if (op == "=") { mySmsc = p[0]; return Ok(); }
                    Info("+CSCA: " + Q(mySmsc) + "," + (mySmsc.StartsWith("+") ? 145 : 129));
                    return Ok();
                case "+CNUM":
                    if (!SimReady) return SimError(false);
                    Info("+CNUM: " + Q("Voice") + "," + Q(myOwnNumber) + ",145");
                    return Ok();
                case "+CGATT": return Attach(op, p);
                case "+CGDCONT":
                    // The PDP type in p[1] is dropped, and every context reads back as IP; the
                    // standard form +CGDCONT=<cid> on its own, which undefines that context,
                    // changes nothing here.
                    if (op == "=" && p.Count >= 3) { myContexts[Number(p, 0, 1)] = p[2]; return Ok(); }
                    if (op == "?") { foreach (KeyValuePair<int, string> c in myContexts) Info("+CGDCONT: " + c.Key + "," + Q("IP") + "," + Q(c.Value) + "," + Q("") + ",0,0"); }
                    return Ok();
                // The QoS commands are accepted without being checked or stored, and their read
                // forms list nothing, whereas a standard modem keeps a profile for each context
                // and reports it.
                case "+CGQREQ":
                case "+CGQMIN":
                case "*MPPPAUTH":
                case "*EPPPAUTH":
                    return Ok();
                case "*ENAP":
                    if (op == "?") { Info("*ENAP: " + (int)(myLinkUp ? ConnectionState.Connected : ConnectionState.Disconnected)); return Ok(); }
                    if (Number(p, 0, 0) == 0) { DisconnectData(ConnectionReason.UserInitiated); return Ok(); }
                    return LinkUp() ? Ok() : Cme(30);
                case "+CEER": Info("+CEER: " + myLastCause); return Ok();
                case "*EIAAUR":
                    string key = Number(p, 0, 0) + "," + Number(p, 1, 0);
                    Info("*EIAAUR: " + key + "," + (myPapChap.ContainsKey(key) ? myPapChap[key] : ",,00111,0"));
                    return Ok();
                case "*EIAAUW":
                    if (p.Count < 6) return Cme(3);
                    myPapChap[p[0] + "," + p[1]] = string.Join(",", p.GetRange(2, 4).ToArray());
                    return Ok();
                case "+CMGF": return op != "=" || Number(p, 0, 0) == 0 ? Ok() : Cms(303);
                // All +CNMI settings are ignored: +CMTI and +CDS are always emitted, whereas the
                // standard lets <mt>=0 and <ds>=0 keep them from reaching the terminal.
                case "+CNMI": return Ok();
                case "+CPMS": return MessageStorage(op, p);
                case "+CMGR": return ReadSms(Number(p, 0, 0));
                case "+CMGL": return ListSms(Number(p, 0, 4));
                case "+CMGD": return DeleteSms(Number(p, 0, 0), Number(p, 1, 0));
                case "+CMGS": return SubmitSms(Number(p, 0, 0));
                case "*E2CMGA":
                    int index = Number(p, 1, 0);
                    if (index < 1 || index > SmsCapacity || mySmsPdu[index] == null) return Cme(21);
                    mySmsStat[index] = Number(p, 2, mySmsStat[index]);
                    return Ok();
                case "*EMWI": return Ok();
                case "+CPBS": return PhonebookStorage(op, p);
                case "+CPBR": return ReadPhonebook(op, p);
                case "+CPBW": return WritePhonebook(p);
                case "*E2GPSCTL": return GpsControl(op, p);
                case "*E2GPSSTAT":
                    if (op == "=") { myGpsReports = Number(p, 0, 0) == 1; return Ok(); }
                    Info(string.Format("*E2GPSSTAT: {0},{1}", myGpsReports ? 1 : 0, GpsStatus(DateTime.Now)));
                    return Ok();
                case "*E2GPSTIME": return Ok();
                case "*E2GPSEPH":
                    myAwaiting = Awaiting.GpsData;
                    myOut.Append("\r\n> ");
                    return null;
                case "*ESTKRES": return Ok();
                case "*XRING": return Ring(Text(p, 0));
                case "*XSTKDISP":
                    string text = Text(p, 0) ?? string.Empty;
                    Later(200, () => Emit(string.Format("*ESTKDISP: {0},0,4,{1}", text.Length, text)));
                    return Ok();
            }
            return Error();
        }

        private string Answer(string line)
        {
            Info(line);
            return Ok();
        }

        /// <summary>A plain numeric setting: query, set or range.</summary>
        private string Setting(string op, List<string> p, ref int value, string prefix)
        {
            if (op == "?")
            {
                Info(prefix + ": " + value);
            }
            else if (op == "=")
            {
                value = Number(p, 0, 0);
            }
            return Ok();
        }

        #endregion

        #region SIM and locks

        /// <summary>The +CPIN state; null when the SIM is blocked for good.</summary>
        private string PinState()
        {
            if (myPukRetries == 0) return null;
            if (myPinRetries == 0) return "SIM PUK";
            if (myPinEnabled && !myPinGiven) return "SIM PIN";
            if (myPhoneLock == 10 && !myPhoneGiven) return "PH-SIM PIN";
            return "READY";
        }

        private bool SimReady
        {
            get { return PinState() == "READY"; }
        }

        /// <summary>The error for a command that needs the SIM while it is locked.</summary>
        private string SimError(bool sms)
        {
            switch (PinState())
            {
                case "SIM PIN": return sms ? Cms(311) : Cme(11);
                case "SIM PUK": return sms ? Cms(316) : Cme(12);
                case "PH-SIM PIN": return sms ? Cms(312) : Cme(5);
            }
            return sms ? Cms(313) : Cme(13);
        }

        private string Pin(string op, List<string> p)
        {
            string state = PinState();
            if (op == "=?")
            {
                return Ok();
            }
            if (state == null)
            {
                return Cme(13);
            }
            if (op == "?")
            {
                Info("+CPIN: " + state);
                return Ok();
            }
            string code = Text(p, 0);
            switch (state)
            {
                case "SIM PIN":
                    if (!CheckPin(code)) return Cme(16);
                    myPinGiven = true;
                    break;
                case "SIM PUK":
                    if (p.Count < 2) return Cme(12);
                    if (code != myPuk) { myPukRetries--; return Cme(16); }
                    myPukRetries = 10;
                    myPinRetries = 3;
                    myPin = p[1];
                    myPinGiven = true;
                    break;
                case "PH-SIM PIN":
                    if (code != myPhoneCode) return Cme(16);
                    myPhoneGiven = true;
                    break;
                default:
                    return Cme(3);
            }
            UpdateRegistration();
            return Ok();
        }

        /// <summary>Compares with the PIN; a wrong one uses up a try, the last one blocks the PIN.</summary>
        private bool CheckPin(string code)
        {
            if (code == myPin)
            {
                myPinRetries = 3;
                return true;
            }
            myPinRetries--;
            UpdateRegistration();
            return false;
        }

        private string FacilityLock(string op, List<string> p)
        {
            if (op == "=?")
            {
                return Answer("+CLCK: (" + Q("SC") + "," + Q("PS") + ")");
            }
            string facility = (Text(p, 0) ?? string.Empty).ToUpperInvariant();
            int mode = Number(p, 1, -1);
            string code = Text(p, 2);
            if (mode != 2 && !SimReady)
            {
                return SimError(false);
            }
            if (facility == "SC")
            {
                if (mode == 2) return Answer("+CLCK: " + (myPinEnabled ? 1 : 0));
                if (mode != 0 && mode != 1) return Cme(3);
                if (!CheckPin(code)) return myPinRetries == 0 ? Cme(12) : Cme(16);
                myPinEnabled = mode == 1;
                return Ok();
            }
            if (facility == "PS")
            {
                if (mode == 2) return Answer("+CLCK: " + myPhoneLock);
                if (mode != 0 && mode != 1 && mode != 10) return Cme(3);
                if (code != myPhoneCode) return Cme(16);
                myPhoneLock = mode;
                myPhoneGiven = true;
                return Ok();
            }
            return Cme(4);
        }

        private string ChangePassword(List<string> p)
        {
            if (!SimReady)
            {
                return SimError(false);
            }
            string facility = (Text(p, 0) ?? string.Empty).ToUpperInvariant();
            string oldCode = Text(p, 1);
            string newCode = Text(p, 2);
            if (string.IsNullOrEmpty(newCode))
            {
                return Cme(3);
            }
            switch (facility)
            {
                case "SC":
                    if (!myPinEnabled) return Cme(3);
                    if (!CheckPin(oldCode)) return myPinRetries == 0 ? Cme(12) : Cme(16);
                    myPin = newCode;
                    return Ok();
                case "P2":
                    if (myPin2Retries == 0) return Cme(18);
                    if (oldCode != myPin2) { myPin2Retries--; return Cme(16); }
                    myPin2Retries = 3;
                    myPin2 = newCode;
                    return Ok();
                case "PS":
                    if (oldCode != myPhoneCode) return Cme(16);
                    myPhoneCode = newCode;
                    return Ok();
            }
            return Cme(4);
        }

        /// <summary>The SIM's elementary files, read with +CRSM READ BINARY.</summary>
        private string SimFile(List<string> p)
        {
            if (!SimReady)
            {
                return SimError(false);
            }
            // Only READ BINARY is served, and always from the start of the file, because the
            // offset in P1 and P2 (p[2], p[3]) is never read; READ RECORD, GET RESPONSE and
            // STATUS, which a real SIM carries out, get 109,0 here.
            if (Number(p, 0, 0) != 176)
            {
                return Answer("+CRSM: 109,0");
            }
            byte[] data;
            Network home = myNetworks[0];
            switch (Number(p, 1, 0))
            {
                case 0x6F46: // SPN: display condition, then the name in the GSM alphabet
                    data = Concat(new byte[] { 1 }, Encoding.ASCII.GetBytes(home.Short));
                    break;
                case 0x6FCD: // SPDI: the networks shown with the provider's name
                    byte[] plmns = Concat(Plmn(home.Plmn), Plmn(myNetworks[1].Plmn));
                    data = Concat(new byte[] { 0xA3, (byte)(plmns.Length + 2), 0x80, (byte)plmns.Length }, plmns);
                    break;
                case 0x6FAD: // AD: operation mode, and the MNC length
                    data = new byte[] { 0, 0, 0, (byte)(home.Plmn.Length - 3) };
                    break;
                case 0x6F15: // CSP: service groups; the last one (C0) carries the PLMN mode bit
                    data = new byte[] { 1, 0xFF, 2, 0xFF, 3, 0xFF, 4, 0xFF, 5, 0xFF, 6, 0xFF, 7, 0xFF, 8, 0xFF, 9, 0xFF, 0xC0, 0x80 };
                    break;
                default:
                    return Answer("+CRSM: 148,4");
            }
            byte[] read = new byte[Number(p, 4, data.Length)];
            for (int i = 0; i < read.Length; i++)
            {
                read[i] = i < data.Length ? data[i] : (byte)0xFF;
            }
            return Answer("+CRSM: 144,0," + Q(Hex(read)));
        }

        /// <summary>The EF_DIR record of the USIM application.</summary>
        private static string UsimApplication()
        {
            string label = Hex(Encoding.ASCII.GetBytes("USIM"));
            string body = "4F10A0000000871002FFFFFFFF8907090000" + "50" + (label.Length / 2).ToString("X2") + label;
            return "61" + (body.Length / 2).ToString("X2") + body;
        }

        /// <summary>A PLMN as the SIM stores it: three octets of swapped BCD, F for a 2-digit MNC.</summary>
        private static byte[] Plmn(string plmn)
        {
            string d = plmn.Length == 5 ? plmn + "F" : plmn;
            return HexBytes("" + d[1] + d[0] + d[5] + d[2] + d[4] + d[3]);
        }

        private static byte[] Concat(byte[] a, byte[] b)
        {
            byte[] result = new byte[a.Length + b.Length];
            a.CopyTo(result, 0);
            b.CopyTo(result, a.Length);
            return result;
        }

        #endregion

        #region Radio and networks

        private bool IsRadioOn
        {
            get { return myCfun == 1 || myCfun == 5 || myCfun == 6; }
        }

        private bool IsRegistered
        {
            get { return myRegStat == 1 || myRegStat == 5; }
        }

        private bool IsAttached
        {
            get { return IsRegistered && myAttachWanted; }
        }

        private string Function(string op, List<string> p)
        {
            if (op == "?")
            {
                return Answer("+CFUN: " + myCfun);
            }
            if (op == "=?")
            {
                return Answer("+CFUN: (0,1,4-6),(0-1)");
            }
            int level = Number(p, 0, -1);
            if (level != 0 && level != 1 && level != 4 && level != 5 && level != 6)
            {
                return Cme(4);
            }
            if (Number(p, 1, 0) == 1)
            {
                // Reset: the card starts again and asks for its codes.
                myPinGiven = false;
                myPhoneGiven = false;
                myGpsMode = 0;
            }
            if (level != myCfun)
            {
                // A radio that stays on in another mode loses its network while the mode changes,
                // then searches and registers again.
                myReselecting = IsRadioOn && level != 0 && level != 4;
                if (myReselecting)
                {
                    Later(1500, () => { myReselecting = false; UpdateRegistration(); });
                }
                myCfun = level;
                if (myE2cfunReports)
                {
                    Later(300, () => Emit(string.Format("*E2CFUN: 1,{0},0", myCfun)));
                }
            }
            UpdateRegistration();
            return Ok();
        }

        /// <summary>Which network the card is on, from radio, SIM and selection; reports changes with +CREG.</summary>
        private void UpdateRegistration()
        {
            Network serving = null;
            int act = 0;
            int stat = 0;
            if (myReselecting)
            {
                stat = 2;
            }
            else if (IsRadioOn && SimReady && myCopsMode != 2)
            {
                Network wanted = myCopsMode == 1 ? myNetworks.Find(n => n.Plmn == myManualPlmn) : myNetworks[0];
                act = wanted == null ? -1 : Technology(wanted, myCopsMode == 1 ? myManualAct : -1);
                if (act < 0)
                {
                    stat = 2;
                    act = 0;
                }
                else if (wanted.Forbidden)
                {
                    stat = 3;
                }
                else
                {
                    serving = wanted;
                    stat = wanted == myNetworks[0] ? 1 : 5;
                }
            }
            bool changed = stat != myRegStat || serving != myServing;
            myServing = serving;
            myAct = act;
            myRegStat = stat;
            if (!IsAttached && myLinkUp)
            {
                myLastCause = "SM38 Network failure";
                DisconnectData(ConnectionReason.CmeError);
            }
            if (changed)
            {
                string cell = serving != null ? "," + Q(serving.Lac) + "," + Q(serving.Cell) : string.Empty;
                // Queued, so that they follow the final result of the command that caused them.
                string creg = "+CREG: " + stat + (myCregMode == 2 ? cell : string.Empty);
                string cgreg = "+CGREG: " + (IsAttached ? stat : 0) + (myCgregMode == 2 ? cell : string.Empty);
                if (myCregMode > 0)
                {
                    Later(0, () => Emit(creg));
                }
                if (myCgregMode > 0)
                {
                    Later(0, () => Emit(cgreg));
                }
            }
        }

        /// <summary>The radio technology used on the network (0 GSM, 2 UTRAN), or -1 when the radio level or the request rules it out.</summary>
        private int Technology(Network network, int requested)
        {
            bool umts = network.Umts > 0 && myCfun != 5;
            bool gsm = network.Gsm > 0 && myCfun != 6;
            if (requested == 2 || (requested < 0 && umts))
            {
                return umts ? 2 : -1;
            }
            return (requested == 0 || requested < 0) && gsm ? 0 : -1;
        }

        /// <summary>The bearer now in use on one technology, as *ERINFO reports it.</summary>
        private int Bearer(int act)
        {
            if (!IsRegistered || act != myAct)
            {
                return 0;
            }
            return act == 2 ? myServing.Umts : myServing.Gsm;
        }

        private string Registration(string op, List<string> p, ref int mode, string prefix)
        {
            if (op == "=")
            {
                mode = Number(p, 0, 0);
                return Ok();
            }
            if (op == "?")
            {
                int stat = prefix == "+CGREG" && !IsAttached ? 0 : myRegStat;
                string cell = mode == 2 && myServing != null ? "," + Q(myServing.Lac) + "," + Q(myServing.Cell) : string.Empty;
                Info(prefix + ": " + mode + "," + stat + (stat == 0 ? string.Empty : cell));
            }
            return Ok();
        }

        private string Operator(string op, List<string> p)
        {
            if (op == "?")
            {
                if (myServing == null)
                {
                    return Answer("+COPS: " + myCopsMode);
                }
                string name = myCopsFormat == 0 ? myServing.Long : myCopsFormat == 1 ? myServing.Short : myServing.Plmn;
                return Answer(string.Format("+COPS: {0},{1},{2},{3}", myCopsMode, myCopsFormat, Q(name), myAct));
            }
            if (op == "=?")
            {
                if (!IsRadioOn)
                {
                    return Cme(30);
                }
                List<string> found = new List<string>();
                foreach (Network n in myNetworks)
                {
                    foreach (int act in new int[] { 2, 0 })
                    {
                        if (Technology(n, act) == act)
                        {
                            int stat = n.Forbidden ? 3 : (n == myServing && act == myAct) ? 2 : 1;
                            found.Add(string.Format("({0},{1},{2},{3},{4})", stat, Q(n.Long), Q(n.Short), Q(n.Plmn), act));
                        }
                    }
                }
                return Answer("+COPS: " + string.Join(",", found.ToArray()));
            }
            int mode = Number(p, 0, 0);
            if (p.Count > 1)
            {
                myCopsFormat = Number(p, 1, 0);
            }
            if (mode == 3)
            {
                return Ok();
            }
            // Mode 4 is stored as plain manual selection, and a network that cannot be used is
            // refused with an error; in the standard, mode 4 falls back to automatic selection
            // when the manual choice fails.
            if (mode == 1 || mode == 4)
            {
                string wanted = Text(p, 2);
                Network network = myNetworks.Find(n => n.Plmn == wanted || n.Long == wanted || n.Short == wanted);
                if (network == null || Technology(network, Number(p, 3, -1)) < 0)
                {
                    return Cme(30);
                }
                if (network.Forbidden)
                {
                    return Cme(32);
                }
                mode = 1;
                myManualPlmn = network.Plmn;
                myManualAct = Number(p, 3, -1);
            }
            myCopsMode = mode;
            UpdateRegistration();
            return Ok();
        }

        private string Preferred(string op, List<string> p)
        {
            if (op == "=?")
            {
                return Answer("+CPOL: (1-" + PrefCapacity + "),(0-2)");
            }
            if (!SimReady)
            {
                return SimError(false);
            }
            if (op == "?")
            {
                for (int i = 1; i <= PrefCapacity; i++)
                {
                    if (myPreferred[i] != null)
                    {
                        Info("+CPOL: " + i + ",2," + Q(myPreferred[i]));
                    }
                }
                return Ok();
            }
            if (p.Count == 2 && p[0].Length == 0)
            {
                // AT+CPOL=,<format> only chooses the format.
                return Ok();
            }
            int index = Number(p, 0, Array.FindIndex(myPreferred, 1, s => s == null));
            if (index < 1 || index > PrefCapacity)
            {
                return Cme(index < 0 ? 20 : 21);
            }
            string plmn = Text(p, 2);
            if (string.IsNullOrEmpty(plmn))
            {
                myPreferred[index] = null;
                return Ok();
            }
            if (Number(p, 1, 2) != 2)
            {
                Network named = myNetworks.Find(n => n.Long == plmn || n.Short == plmn);
                if (named == null) return Cme(3);
                plmn = named.Plmn;
            }
            myPreferred[index] = plmn;
            return Ok();
        }

        private string CallForwarding(List<string> p)
        {
            if (!IsRegistered)
            {
                return Cme(30);
            }
            int reason = Number(p, 0, -1);
            int mode = Number(p, 1, -1);
            int classes = Number(p, 4, 7);
            if (reason < 0 || reason > 5 || mode < 0 || mode > 4)
            {
                return Cme(3);
            }
            int[] bits = { 1, 2, 4, 16, 32 };
            if (mode == 2)
            {
                foreach (int bit in bits)
                {
                    string number;
                    if ((classes & bit) != 0 && myForward.TryGetValue(reason * 64 + bit, out number))
                    {
                        Info(string.Format("+CCFC: 1,{0},{1},{2}", bit, Q(number), number.StartsWith("+") ? 145 : 129));
                    }
                }
                return myInfo.Count > 0 ? Ok() : Answer("+CCFC: 0," + classes);
            }
            string to = Text(p, 2);
            foreach (int bit in bits)
            {
                for (int r = 0; r <= 3; r++)
                {
                    bool hit = r == reason || reason == 4 || (reason == 5 && r > 0);
                    if ((classes & bit) == 0 || !hit) continue;
                    // Modes 1 (enable) and 3 (registration) act alike here, and 0 (disable) and 4
                    // (erasure) both remove the number; in the standard, a disabled forwarding
                    // keeps its registered number, so enabling it again without a number works
                    // there but gives error 3 here.
                    if (mode == 1 || mode == 3)
                    {
                        if (string.IsNullOrEmpty(to) && !myForward.ContainsKey(r * 64 + bit)) return Cme(3);
                        if (!string.IsNullOrEmpty(to)) myForward[r * 64 + bit] = to;
                    }
                    else
                    {
                        myForward.Remove(r * 64 + bit);
                    }
                }
            }
            return Ok();
        }

        #endregion

        #region Packet data

        internal bool IsLinkUp
        {
            get { lock (myLock) { return myLinkUp; } }
        }

        internal ConnectionReason LinkReason
        {
            get { lock (myLock) { return myLinkReason; } }
        }

        private string Attach(string op, List<string> p)
        {
            if (op == "?")
            {
                return Answer("+CGATT: " + (IsAttached ? 1 : 0));
            }
            if (op == "=")
            {
                bool attach = Number(p, 0, 0) == 1;
                if (attach && !IsRegistered)
                {
                    return Cme(30);
                }
                myAttachWanted = attach;
                UpdateRegistration();
            }
            return Ok();
        }

        /// <summary>Brings the data link up, which the network allows only while attached.</summary>
        internal bool ConnectData()
        {
            lock (myLock)
            {
                return LinkUp();
            }
        }

        private bool LinkUp()
        {
            if (!IsAttached)
            {
                myLastCause = "SM30 Activation rejected";
                myLinkReason = ConnectionReason.CmeError;
                return false;
            }
            if (!myLinkUp)
            {
                myLinkUp = true;
                myLinkReason = ConnectionReason.UserInitiated;
                myLinkStart = DateTime.Now;
                myLinkBase = Loopback();
            }
            return true;
        }

        internal void DisconnectData(ConnectionReason reason)
        {
            lock (myLock)
            {
                if (myLinkUp && reason == ConnectionReason.UserInitiated)
                {
                    myLastCause = "SM36 Regular deactivation";
                }
                myLinkUp = false;
                myLinkReason = reason;
            }
        }

        /// <summary>
        /// Traffic of the data link since it came up: bytes and frames sent and received, errors
        /// and milliseconds; counted from this machine's loopback interface.
        /// </summary>
        internal ulong[] LinkCounters()
        {
            lock (myLock)
            {
                ulong[] result = new ulong[6];
                if (myLinkUp)
                {
                    // The counts come from the machine's loopback traffic, not from a data link as
                    // with the real driver; where /proc/net/dev does not exist, as on Windows, the
                    // read throws an IOException and all five counters stay 0, while the
                    // milliseconds still run.
                    ulong[] now = Loopback();
                    for (int i = 0; i < 5; i++)
                    {
                        result[i] = now[i] - myLinkBase[i];
                    }
                    result[5] = (ulong)(DateTime.Now - myLinkStart).TotalMilliseconds;
                }
                return result;
            }
        }

        /// <summary>The loopback counters of /proc/net/dev: tx bytes, rx bytes, tx and rx packets, errors.</summary>
        private static ulong[] Loopback()
        {
            ulong[] result = new ulong[5];
            try
            {
                foreach (string line in File.ReadAllLines("/proc/net/dev"))
                {
                    string[] parts = line.Trim().Split(':');
                    if (parts.Length == 2 && parts[0].Trim() == "lo")
                    {
                        string[] f = parts[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        result[0] = ulong.Parse(f[8]);
                        result[1] = ulong.Parse(f[0]);
                        result[2] = ulong.Parse(f[9]);
                        result[3] = ulong.Parse(f[1]);
                        result[4] = ulong.Parse(f[2]) + ulong.Parse(f[10]);
                    }
                }
            }
            catch (IOException)
            {
            }
            return result;
        }

        #endregion

        #region SMS

        private int SmsUsed
        {
            get { return Array.FindAll(mySmsPdu, s => s != null).Length; }
        }

        private string MessageStorage(string op, List<string> p)
        {
            if (!SimReady)
            {
                return SimError(true);
            }
            if (op == "=" && p.Exists(m => m != "SM"))
            {
                return Cms(302);
            }
            string used = SmsUsed + "," + SmsCapacity;
            if (op == "?")
            {
                return Answer("+CPMS: " + Q("SM") + "," + used + "," + Q("SM") + "," + used + "," + Q("SM") + "," + used);
            }
            return Answer("+CPMS: " + used + "," + used + "," + used);
        }

        private string ReadSms(int index)
        {
            if (!SimReady)
            {
                return SimError(true);
            }
            if (index < 1 || index > SmsCapacity || mySmsPdu[index] == null)
            {
                // An empty or out-of-range index gives +CME ERROR: 21 here; a standard modem
                // answers SMS commands with +CMS ERROR, 321 for an invalid memory index.
                return Cme(21);
            }
            Info(string.Format("+CMGR: {0},,{1}", mySmsStat[index], TpduLength(mySmsPdu[index])));
            Info(mySmsPdu[index]);
            if (mySmsStat[index] == 0)
            {
                mySmsStat[index] = 1;
            }
            return Ok();
        }

        private string ListSms(int stat)
        {
            if (!SimReady)
            {
                return SimError(true);
            }
            for (int i = 1; i <= SmsCapacity; i++)
            {
                if (mySmsPdu[i] != null && (stat == 4 || stat == mySmsStat[i]))
                {
                    Info(string.Format("+CMGL: {0},{1},,{2}", i, mySmsStat[i], TpduLength(mySmsPdu[i])));
                    Info(mySmsPdu[i]);
                    if (mySmsStat[i] == 0)
                    {
                        mySmsStat[i] = 1;
                    }
                }
            }
            return Ok();
        }

        /// <summary>Deletes one message (flag 0), or all read (1), read and sent (2, 3) or all (4).</summary>
        private string DeleteSms(int index, int flag)
        {
            if (!SimReady)
            {
                return SimError(true);
            }
            if (flag == 0)
            {
                if (index < 1 || index > SmsCapacity || mySmsPdu[index] == null)
                {
                    return Cme(21);
                }
                mySmsPdu[index] = null;
                return Ok();
            }
            for (int i = 1; i <= SmsCapacity; i++)
            {
                int s = mySmsStat[i];
                if (flag == 4 || s == 1 || (flag >= 2 && s == 3) || (flag == 3 && s == 2))
                {
                    mySmsPdu[i] = null;
                }
            }
            return Ok();
        }

        /// <summary>AT+CMGS=n: the prompt, then the PDU of n octets (after the SMSC part) ends with Ctrl-Z.</summary>
        private string SubmitSms(int length)
        {
            if (!SimReady)
            {
                return SimError(true);
            }
            if (length < 7 || length > 164)
            {
                return Cms(304);
            }
            mySmsLength = length;
            myAwaiting = Awaiting.SmsPdu;
            myOut.Append("\r\n> ");
            return null;
        }

        /// <summary>
        /// Sends the SMS-SUBMIT. One to the own number comes back as an SMS-DELIVER stored on the
        /// SIM (+CMTI); a status report (+CDS) follows when one was asked for.
        /// </summary>
        private string SendSms(string pdu)
        {
            myAwaiting = Awaiting.Command;
            int first, toa, dcs;
            string to;
            byte[] userData;
            try
            {
                byte[] b = HexBytes(pdu);
                int at = b[0] + 1;
                if (b.Length - at != mySmsLength)
                {
                    return Cms(304);
                }
                first = b[at];
                int digits = b[at + 2];
                toa = b[at + 3];
                to = Digits(b, at + 4, digits);
                int pos = at + 4 + (digits + 1) / 2;
                dcs = b[pos + 1];
                int vpf = (first >> 3) & 3;
                pos += 2 + (vpf == 2 ? 1 : vpf == 0 ? 0 : 7);
                userData = new byte[b.Length - pos];
                Array.Copy(b, pos, userData, 0, userData.Length);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                return Cms(304);
            }
            if (!IsRegistered)
            {
                return Cms(331);
            }
            int reference = myMessageReference = (myMessageReference + 1) % 256;
            string number = (toa == 145 ? "+" : string.Empty) + to;
            string own = myOwnNumber.TrimStart('+');
            if (own == to || (to.Length >= 8 && own.EndsWith(to)))
            {
                byte[] deliver = Concat(new byte[] { (byte)(first & 0x40) }, userData);
                Later(1500, () =>
                {
                    int index = Array.FindIndex(mySmsPdu, 1, s => s == null);
                    if (index > 0)
                    {
                        StoreSms(index, 0, DeliverPdu(myOwnNumber, dcs, deliver));
                        Emit(string.Format("+CMTI: {0},{1}", Q("SM"), index));
                    }
                });
            }
            if ((first & 0x20) != 0)
            {
                Later(2500, () =>
                {
                    // Every report carries status 00 (received by the recipient), whatever the
                    // number was; a network reports how the delivery really went.
                    string report = "06" + reference.ToString("X2") + Address(number) + Timestamp() + Timestamp() + "00";
                    Emit("+CDS: " + report.Length / 2 + "\r\n" + report);
                });
            }
            return Answer("+CMGS: " + reference);
        }

        private void StoreSms(int index, int stat, string pdu)
        {
            mySmsStat[index] = stat;
            mySmsPdu[index] = pdu;
        }

        /// <summary>
        /// An SMS-DELIVER with the SMSC in front; userData starts with a UDHI flag octet, then UDL and UD.
        /// </summary>
        private string DeliverPdu(string from, int dcs, byte[] userData)
        {
            string smsc = Address(mySmsc).Substring(2);
            int first = 0x04 | userData[0];
            return (smsc.Length / 2).ToString("X2") + smsc + first.ToString("X2") + Address(from) + "00" + dcs.ToString("X2")
                + Timestamp() + Hex(userData).Substring(2);
        }

        /// <summary>Number of digits, type and swapped BCD digits of an address.</summary>
        private static string Address(string number)
        {
            string digits = number.TrimStart('+');
            string padded = digits.Length % 2 == 1 ? digits + "F" : digits;
            StringBuilder swapped = new StringBuilder();
            for (int i = 0; i < padded.Length; i += 2)
            {
                swapped.Append(padded[i + 1]).Append(padded[i]);
            }
            return digits.Length.ToString("X2") + (number.StartsWith("+") ? "91" : "81") + swapped;
        }

        private static string Digits(byte[] b, int start, int count)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                int octet = b[start + i / 2];
                result.Append("0123456789*#abc"[(i % 2 == 0 ? octet : octet >> 4) & 0x0F]);
            }
            return result.ToString();
        }

        /// <summary>The present time as an SMS time stamp: swapped BCD with the zone in quarter hours.</summary>
        private static string Timestamp()
        {
            DateTime now = DateTime.Now;
            int quarters = (int)(TimeZoneInfo.Local.GetUtcOffset(now).TotalMinutes / 15);
            string text = now.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture) + Math.Abs(quarters).ToString("00");
            StringBuilder swapped = new StringBuilder();
            for (int i = 0; i < text.Length; i += 2)
            {
                swapped.Append(text[i + 1]).Append(text[i]);
            }
            if (quarters < 0)
            {
                // The sign is bit 3 of the zone octet, in its tens digit.
                swapped[13] = (swapped[13] - '0' + 8).ToString("X")[0];
            }
            return swapped.ToString();
        }

        /// <summary>UDHI flag octet, UDL and the text packed in the GSM 7-bit alphabet (letters, digits and spaces as in ASCII).</summary>
        private static byte[] Pack7Bit(string text)
        {
            List<byte> packed = new List<byte>();
            int bits = 0;
            int carry = 0;
            foreach (char c in text)
            {
                carry |= (c & 0x7F) << bits;
                bits += 7;
                while (bits >= 8)
                {
                    packed.Add((byte)carry);
                    carry >>= 8;
                    bits -= 8;
                }
            }
            if (bits > 0)
            {
                packed.Add((byte)carry);
            }
            packed.InsertRange(0, new byte[] { 0, (byte)text.Length });
            return packed.ToArray();
        }

        private static int TpduLength(string pdu)
        {
            return pdu.Length / 2 - 1 - int.Parse(pdu.Substring(0, 2), NumberStyles.HexNumber);
        }

        #endregion

        #region Phonebook

        private string PhonebookStorage(string op, List<string> p)
        {
            if (!SimReady)
            {
                return SimError(false);
            }
            if (op == "=")
            {
                return p[0] == "SM" ? Ok() : Cme(3);
            }
            int used = Array.FindAll(myBookNumber, s => s != null).Length;
            return Answer("+CPBS: " + Q("SM") + "," + used + "," + PhonebookCapacity);
        }

        private string ReadPhonebook(string op, List<string> p)
        {
            if (!SimReady)
            {
                return SimError(false);
            }
            if (op == "=?")
            {
                return Answer(string.Format("+CPBR: (1-{0}),{1},{2}", PhonebookCapacity, NumberLength, NameLength));
            }
            int first = Number(p, 0, 0);
            int last = Number(p, 1, first);
            if (first < 1 || last > PhonebookCapacity || last < first)
            {
                return Cme(21);
            }
            for (int i = first; i <= last; i++)
            {
                if (myBookNumber[i] != null)
                {
                    Info(string.Format("+CPBR: {0},{1},{2},{3}", i, Q(myBookNumber[i]), myBookType[i], Q(myBookName[i])));
                }
            }
            return Ok();
        }

        /// <summary>AT+CPBW=index,"number",type,"name" writes (no index: the first free one); AT+CPBW=index deletes.</summary>
        private string WritePhonebook(List<string> p)
        {
            if (!SimReady)
            {
                return SimError(false);
            }
            int index = Number(p, 0, Array.FindIndex(myBookNumber, 1, s => s == null));
            if (index < 1 || index > PhonebookCapacity)
            {
                return Cme(index < 0 ? 20 : 21);
            }
            string number = Text(p, 1);
            if (number == null)
            {
                myBookNumber[index] = null;
                return Ok();
            }
            string name = Text(p, 3) ?? string.Empty;
            if (number.TrimStart('+').Length > NumberLength)
            {
                return Cme(26);
            }
            if (name.Length > NameLength)
            {
                return Cme(24);
            }
            myBookNumber[index] = number;
            myBookType[index] = Number(p, 2, number.StartsWith("+") ? 145 : 129);
            myBookName[index] = name;
            return Ok();
        }

        #endregion

        #region GPS, toolkit and calls

        /// <summary>0 off, 1 searching for a few seconds after it is turned on, then 2 locked and tracking.</summary>
        private int GpsStatus(DateTime now)
        {
            if (myGpsMode == 0)
            {
                return 0;
            }
            return (now - myGpsStart).TotalSeconds < 4 ? 1 : 2;
        }

        private string GpsControl(string op, List<string> p)
        {
            if (op == "?")
            {
                return Answer(string.Format("*E2GPSCTL: {0},{1},{2}", myGpsMode, myGpsInterval, myGpsDebug));
            }
            if (op == "=?")
            {
                return Answer("*E2GPSCTL: (0-4),(1-7200),(0-1)");
            }
            int mode = Number(p, 0, -1);
            if (mode < 0 || mode > 4)
            {
                return Cme(4);
            }
            if (mode != 0 && myGpsMode == 0)
            {
                myGpsStart = DateTime.Now;
            }
            myGpsMode = mode;
            myGpsInterval = Math.Max(1, Number(p, 1, myGpsInterval));
            myGpsDebug = Number(p, 2, 0);
            myGpsNextReport = DateTime.Now;
            if (myGpsReports && mode == 0)
            {
                Later(100, () => ReportGps(DateTime.Now));
            }
            return Ok();
        }

        /// <summary>*E2GPSSTAT while the receiver runs: on each change and once per fix interval.</summary>
        private void ReportGps(DateTime now)
        {
            int status = GpsStatus(now);
            Emit(string.Format("*E2GPSSTAT: 1,{0}", status));
            myGpsLastStatus = status;
            myGpsNextReport = status == 1 ? myGpsStart.AddSeconds(4) : now.AddSeconds(myGpsInterval);
        }

        /// <summary>Whether the receiver is on, for the NMEA port.</summary>
        internal bool IsGpsOn
        {
            get { lock (myLock) { return myGpsMode != 0; } }
        }

        /// <summary>An incoming voice call from the number: +CRING (or RING) and +CLIP.</summary>
        private string Ring(string number)
        {
            if (!IsRegistered)
            {
                return Cme(30);
            }
            // The call is announced once; a real modem repeats RING or +CRING for as long as the
            // call keeps ringing.
            Later(200, () =>
            {
                Emit(myCrc ? "+CRING: VOICE" : "RING");
                if (myClip && !string.IsNullOrEmpty(number))
                {
                    Emit("+CLIP: " + Q(number) + "," + (number.StartsWith("+") ? 145 : 129));
                }
            });
            return Ok();
        }

        #endregion
    }
}
