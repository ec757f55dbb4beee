/*
 * Tests the card's command engine without its threads. Each test builds a Bench whose CardCore
 * sits on a ScriptedModem and a OneModemRas, creates agents that each queue one command, and calls
 * Tick, which runs CmdCenter and then Agency once per round on the test thread. ScriptedModem
 * records every write, queues the canned reply stored under that command, and hands the queued
 * text back through Read, so Replies must be set before ticking. Each agent is created after its
 * Bench.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Gardetix.TeldaLor.Pcsw.Card;
using Xunit;

namespace WirelessManager.Tests
{
    /// <summary>
    /// CmdCenter's line rules and the Agency's queue, driven tick by tick through a CardCore that
    /// is built but not started, on a scripted modem.
    /// </summary>
    public class CardEngineTests
    {
        [Fact]
        public void ActiveCommandDropsEchoStripsTagKeepsContinuationAndFinal()
        {
            Bench bench = new Bench();
            // The reply opens with the command's echo. The test expects the echo gone, the
            // "+CGATT: " tag cut from the first line, and the untagged continuation and final OK
            // kept, giving "1", "second line", "OK".
            bench.Modem.Replies["AT+CGATT?"] = "AT+CGATT?\r\n+CGATT: 1\r\nsecond line\r\nOK\r\n";
            Probe probe = new Probe("AT+CGATT?", "+CGATT", AgentAccess.All, AgentPriority.Normal, AgentAction.Next);
            bench.Tick(4);

            Assert.Single(probe.Done);
            Assert.Equal(ATCmdResult.Ok, probe.Done[0].Result);
            Assert.Equal(new[] { "1", "second line", "OK" }, Probe.Lines(probe.Done[0]));
        }

        [Fact]
        public void CmeErrorGivesResultAndNumericCode()
        {
            Bench bench = new Bench();
            // The whole reply is one error line, and the number after the colon, 16, is expected
            // as ErrorCode beside the CmeError result.
            bench.Modem.Replies["AT+CPIN?"] = "+CME ERROR: 16\r\n";
            Probe probe = new Probe("AT+CPIN?", "+CPIN", AgentAccess.All, AgentPriority.Normal, AgentAction.Next);
            bench.Tick(4);

            Assert.Equal(ATCmdResult.CmeError, probe.Done[0].Result);
            Assert.Equal(16, probe.Done[0].ErrorCode);
        }

        [Fact]
        public void AlertTakesWholeLineWhileCommandRunsAndStrayLineIsDropped()
        {
            Bench bench = new Bench();
            List<string> creg = new List<string>();
            bench.Core.Agency.AddAlert(new Alert("+CREG", line => { creg.Add(line); return true; }));
            // Three lines arrive while AT+CSQ runs. "noise" fits neither the command's prefix nor
            // an alert and should vanish. The +CREG line goes whole to the alert, not to the
            // command. Only the +CSQ line, cut to "17,99", and OK reach the probe.
            bench.Modem.Replies["AT+CSQ"] = "noise\r\n+CREG: 1,\"00C3\",\"A1B2\"\r\n+CSQ: 17,99\r\nOK\r\n";
            Probe probe = new Probe("AT+CSQ", "+CSQ", AgentAccess.All, AgentPriority.Normal, AgentAction.Next);
            bench.Tick(4);

            Assert.Equal(new[] { "+CREG: 1,\"00C3\",\"A1B2\"" }, creg.ToArray());
            Assert.Equal(new[] { "17,99", "OK" }, Probe.Lines(probe.Done[0]));
        }

        [Fact]
        public void IdleLinesGoToFirstRegisteredMatchingPrefix()
        {
            Bench bench = new Bench();
            List<string> cmti = new List<string>();
            List<string> cmt = new List<string>();
            // A "+CMTI" line also starts with "+CMT", so the order of these two registrations
            // decides who takes it. The test expects the first registered to win, and "+CMT: ,24",
            // which only the second prefix fits, to go to the second.
            bench.Core.Agency.AddAlert(new Alert("+CMTI", line => { cmti.Add(line); return true; }));
            bench.Core.Agency.AddAlert(new Alert("+CMT", line => { cmt.Add(line); return true; }));
            bench.Tick(1);
            bench.Modem.Push("+CMTI: \"SM\",3\r\n+CMT: ,24\r\n");
            bench.Tick(1);

            Assert.Equal(new[] { "+CMTI: \"SM\",3" }, cmti.ToArray());
            Assert.Equal(new[] { "+CMT: ,24" }, cmt.ToArray());
        }

        [Fact]
        public void HigherPriorityGoesFirstAndAccessGatesAgents()
        {
            Bench bench = new Bench();
            foreach (string at in new[] { "AT+A", "AT+B", "AT+C" })
            {
                bench.Modem.Replies[at] = "OK\r\n";
            }
            // They are registered in the order A, C, B. B's Rush puts it ahead of the earlier
            // Normal A. C is Rush but needs Connected access, and it is expected never to be
            // written on this card, which never connects.
            new Probe("AT+A", "", AgentAccess.All, AgentPriority.Normal, AgentAction.Next);
            new Probe("AT+C", "", AgentAccess.Connected, AgentPriority.Rush, AgentAction.Next);
            new Probe("AT+B", "", AgentAccess.Init, AgentPriority.Rush, AgentAction.Next);
            bench.Tick(8);

            Assert.Equal(new[] { "AT+B", "AT+A" }, bench.Modem.Written.ToArray());
        }

        [Fact]
        public void RetryWithoutPeriodWaitsTenSeconds()
        {
            Bench bench = new Bench();
            bench.Modem.Replies["AT+R"] = "ERROR\r\n";
            new Probe("AT+R", "", AgentAccess.All, AgentPriority.Normal, AgentAction.Retry);
            // Each tick passes 200 to both Run calls. 40 ticks come to 8000 and 55 to 11000,
            // either side of the ten seconds in the test's name, so only the later count shows the
            // second write.
            bench.Tick(40);
            Assert.Single(bench.Modem.Written);

            bench.Tick(15);
            Assert.Equal(2, bench.Modem.Written.Count);
        }

        [Fact]
        public void CommandWithoutReplyTimesOut()
        {
            Bench bench = new Bench();
            // AT+SILENT has no entry in Replies, so the modem never answers.
            Probe probe = new Probe("AT+SILENT", "", AgentAccess.All, AgentPriority.Normal, AgentAction.Abort);
            // Eight ticks make 1600, under the 2000 that Probe gives its CmdAt, so nothing has
            // finished yet; sixteen ticks make 3200, past it.
            bench.Tick(8);
            Assert.Empty(probe.Done);

            bench.Tick(8);
            Assert.Equal(ATCmdResult.Timeout, probe.Done[0].Result);
            Assert.Equal("TIMEOUT", probe.Done[0].ResponseLine(0));
        }

        [Fact]
        public void ExpressIoctlMarshalsInputAndOutput()
        {
            Bench bench = new Bench();
            Pair seen = new Pair();
            int bytes = 0;
            // The input {5, 0} reaches ScriptedModem.Ioctl, which writes {6, 5} back; the handler
            // reads the output buffer into a Pair.
            new IoProbe(new Pair { A = 5, B = 0 }, cmd =>
            {
                bytes = cmd.BytesRead;
                seen = (Pair)Marshal.PtrToStructure(cmd.Output, typeof(Pair));
                return AgentAction.Next;
            });
            bench.Tick(3);

            Assert.Equal(DeviceIoctlCode.GprsQueryStatus, bench.Modem.LastIoctl);
            // BytesRead is Ioctl's return value, the output length, and two four-byte ints make 8.
            Assert.Equal(8, bytes);
            Assert.Equal(6, seen.A);
            Assert.Equal(5, seen.B);
        }

        /// <summary>
        /// Sequential layout keeps A before B, so the marshalled bytes match what Ioctl reads and
        /// writes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct Pair
        {
            public int A;
            public int B;
        }

        /// <summary>A card built but not started; Tick runs the core thread's loop body.</summary>
        private sealed class Bench
        {
            internal readonly ScriptedModem Modem = new ScriptedModem();
            internal readonly CardCore Core;

            internal Bench()
            {
                // No GPS is given and the core itself is never started, so its loops run only when
                // Tick calls them.
                Core = new CardCore(Modem, new OneModemRas());
                Core.Agency.Start();
            }

            internal void Tick(int count)
            {
                for (int i = 0; i < count; i++)
                {
                    Core.CmdCenter.Run(200);
                    Core.Agency.Run(200);
                }
            }
        }

        private sealed class Probe : Agent
        {
            internal readonly List<CmdAt> Done = new List<CmdAt>();

            internal Probe(string at, string prefix, AgentAccess access, AgentPriority priority, AgentAction action)
            {
                Access = access;
                Priority = priority;
                // The handler records the command and returns the action fixed at construction.
                // The timeout test's tick counts are set either side of this 2000.
                AddCmd(new CmdAt(this, at, prefix, 2000, cmd => { Done.Add(cmd); return action; }));
                Register();
            }

            internal static string[] Lines(CmdAt cmd)
            {
                List<string> lines = new List<string>();
                for (int i = 0; i < cmd.ResponseCount; i++)
                {
                    lines.Add(cmd.ResponseLine(i));
                }
                return lines.ToArray();
            }
        }

        private sealed class IoProbe : Agent
        {
            internal IoProbe(Pair input, CmdIoHandler handler)
            {
                Access = AgentAccess.All;
                // The empty Pair is the output buffer that Ioctl fills; Priority is left at its
                // default.
                AddCmd(new CmdIo(this, handler, DeviceIoctlCode.GprsQueryStatus, input, new Pair()));
                Register();
            }
        }

        /// <summary>Test fake of the control port: answers each written command from Replies.</summary>
        internal sealed class ScriptedModem : IDevice
        {
            /// <summary>
            /// Keyed by the command with trailing CR and LF trimmed, the form Write looks it up in.
            /// </summary>
            internal readonly Dictionary<string, string> Replies = new Dictionary<string, string>();
            internal readonly List<string> Written = new List<string>();
            internal DeviceIoctlCode? LastIoctl;
            /// <summary>
            /// Text queued for Read, filled by Push and Write and emptied by Close.
            /// </summary>
            private readonly StringBuilder myPending = new StringBuilder();

            internal void Push(string text) { myPending.Append(text); }

            public bool Open(string path) { return true; }

            public void Close() { myPending.Length = 0; }

            public byte[] Read(int max)
            {
                // Hands out at most max characters and removes them, so long text spreads over
                // several reads; with nothing pending it returns an empty array.
                int count = Math.Min(max, myPending.Length);
                string text = myPending.ToString(0, count);
                myPending.Remove(0, count);
                return Encoding.ASCII.GetBytes(text);
            }

            public void Write(byte[] data)
            {
                string command = Encoding.ASCII.GetString(data).TrimEnd('\r', '\n');
                Written.Add(command);
                string reply;
                if (Replies.TryGetValue(command, out reply))
                {
                    Push(reply);
                }
            }

            /// <summary>Answers a Pair input {A, B} with {A + 1, A}.</summary>
            public int Ioctl(DeviceIoctlCode code, IntPtr input, int inputLength, IntPtr output, int outputLength)
            {
                LastIoctl = code;
                Pair request = (Pair)Marshal.PtrToStructure(input, typeof(Pair));
                Marshal.StructureToPtr(new Pair { A = request.A + 1, B = request.A }, output, false);
                // Reports the whole output buffer as written, whatever its size.
                return outputLength;
            }

            public string[] Version() { return new[] { "scripted" }; }
        }

        /// <summary>Test fake of dial-up: lists one control device that the search accepts.</summary>
        internal sealed class OneModemRas : IRas
        {
            public RasDevice[] GetDeviceList()
            {
                return new[] { new RasDevice("modem", "Sony Ericsson F3507g Mobile Broadband Module", "F3507g") };
            }

            /// <summary>
            /// Every member that would dial or read a connection throws NotSupportedException, and
            /// the state members report no connection.
            /// </summary>
            public RasDevice GetManagementDevice() { throw new NotSupportedException(); }
            public void CreateEntry() { throw new NotSupportedException(); }
            public int Dial(string user, string password) { throw new NotSupportedException(); }
            public void HangUp() { throw new NotSupportedException(); }
            public bool ConnectionExists { get { return false; } }
            public RasConnectionState ConnectionState { get { return RasConnectionState.Disconnected; } set { } }
            public uint LastError { get { return 0; } }
            public RasStatistics GetStatistics() { throw new NotSupportedException(); }
            public void SubscribeNotify(EventHandler handler) { }
            public void SubscribeDisconnected(EventHandler handler) { }
            public void SubscribeError(EventHandler handler) { }
        }
    }
}
