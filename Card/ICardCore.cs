/*
 * Gives the Presenter and the card's agents one view of the card: an object for each card
 * subsystem, three settable flags, text channels for commands and logs, and the calls that start,
 * stop and drive the card.
 */
using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// The card as the Presenter and the card's own agents see it; CardCore implements it.
    /// </summary>
    public interface ICardCore
    {
        SystemStartup Startup { get; }
        SystemHardware Hardware { get; }
        SystemNetwork Network { get; }
        SystemConnection Connection { get; }
        SystemSubscriber Subscriber { get; }
        SystemMessages Messages { get; }
        SystemPhonebook Phonebook { get; }
        SystemGPS GPS { get; }
        SystemSTK STK { get; }

        /// <summary>
        /// These three are the only properties callers may set; every other property here is
        /// read-only.
        /// </summary>
        bool VoiceMailAlert { get; set; }
        int LastCfunSent { get; set; }
        bool IsSuspending { get; set; }

        /// <summary>
        /// Three command channels, AT, IO and OS, then six log channels, each held in its own
        /// DataText.
        /// </summary>
        DataText CmdAtData { get; }
        DataText CmdIoData { get; }
        DataText CmdOsData { get; }
        DataText DeviceLogs { get; }
        DataText CardLogs { get; }
        DataText PresenterLogs { get; }
        DataText ViewLogs { get; }
        DataText WarningLogs { get; }
        DataText ErrorLogs { get; }

        void LogString(LogLevels level, string text);
        bool SaveLogFile(string fileName);
        void SendATCmd(string at, int timeout, EventHandler<CardTextEventArgs> handler);
        void SetConnectionType(bool ConnectionTypeNdis);
        void SetUcs2State(bool useUcs2);
        void Start();
        void Stop();
        string[] Version();
    }
}
