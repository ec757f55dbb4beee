/*
 * Collects log lines from the card code and routes them by source. Card, Device, Warning and Error
 * each call LogString with a fixed level, and Warning and Error also add a text prefix. LogString
 * checks the level against the mask set by SetLevel and adds a time stamp. It then keeps the line
 * in the bounded LogBook and passes it to the DataText that matches its level. LogBook guards its
 * queue with a lock, so lines can be added and saved from different threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("WirelessManager.Tests")]

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Log sources and severities, as flags: SetLevel enables any combination. The Presenter logs
    /// with UIMessage, SecurityMessage (warnings) and SystemMessage (errors).
    /// </summary>
    [Flags]
    public enum LogLevels
    {
        None = 0,
        DeviceMessage = 0x01,
        CardMessage = 0x02,
        UIMessage = 0x04,
        ViewMessage = 0x08,
        SecurityMessage = 0x10,
        SystemMessage = 0x20,
        /// <summary>
        /// The six single flags combined give 0x3F.
        /// </summary>
        All = DeviceMessage | CardMessage | UIMessage | ViewMessage | SecurityMessage | SystemMessage
    }

    /// <summary>
    /// The shared log of all parts. Each enabled line is time-stamped, kept for SaveLog and sent to
    /// the DataText of its level, which CardCore exposes to the log window.
    /// </summary>
    internal static class Log
    {
        /// <summary>
        /// Every level is enabled until SetLevel is called, and SetLevel replaces the whole mask
        /// rather than adding to it.
        /// </summary>
        private static LogLevels ourLevels = LogLevels.All;
        private static readonly LogBook ourBook = new LogBook();
        private static readonly DataText ourDeviceLogData = new DataText();
        private static readonly DataText ourCardLogData = new DataText();
        private static readonly DataText ourPresenterLogData = new DataText();
        private static readonly DataText ourViewLogData = new DataText();
        private static readonly DataText ourWarningLogData = new DataText();
        private static readonly DataText ourErrorLogData = new DataText();

        internal static DataText DeviceLogData { get { return ourDeviceLogData; } }
        internal static DataText CardLogData { get { return ourCardLogData; } }
        internal static DataText PresenterLogData { get { return ourPresenterLogData; } }
        internal static DataText ViewLogData { get { return ourViewLogData; } }
        internal static DataText WarningLogData { get { return ourWarningLogData; } }
        internal static DataText ErrorLogData { get { return ourErrorLogData; } }

        internal static void SetLevel(LogLevels levels)
        {
            ourLevels = levels;
        }

        internal static void Card(string text)
        {
            LogString(LogLevels.CardMessage, text);
        }

        internal static void Device(string text)
        {
            LogString(LogLevels.DeviceMessage, text);
        }

        internal static void Warning(string text)
        {
            LogString(LogLevels.SecurityMessage, "WARNING " + text);
        }

        internal static void Error(string text)
        {
            LogString(LogLevels.SystemMessage, "**ERROR** " + text);
        }

        /// <summary>
        /// Drops the text unless its level is enabled.
        /// </summary>
        internal static void LogString(LogLevels level, string text)
        {
            // A level passes if it shares any bit with the mask, so None is always dropped. A
            // combined level such as CardMessage | DeviceMessage passes, but DataFor returns null
            // for it, so it reaches only the book.
            if ((ourLevels & level) == 0)
            {
                return;
            }
            // Local time with milliseconds, for example "14:03:07.250 text" followed by CRLF. The
            // line end lets SaveLog join the lines with no separator.
            string line = DateTime.Now.ToString("HH:mm:ss.fff") + " " + text + "\r\n";
            // The line is stored before listeners are notified, so it is kept even if it has no
            // DataText.
            ourBook.Add(line);
            DataText data = DataFor(level);
            if (data != null)
            {
                data.Notify(line);
            }
        }

        internal static LogBook TheLog()
        {
            return ourBook;
        }

        /// <summary>
        /// Only the six single flags map to a DataText; None, All and any mix return null.
        /// </summary>
        private static DataText DataFor(LogLevels level)
        {
            switch (level)
            {
                case LogLevels.DeviceMessage: return ourDeviceLogData;
                case LogLevels.CardMessage: return ourCardLogData;
                case LogLevels.UIMessage: return ourPresenterLogData;
                case LogLevels.ViewMessage: return ourViewLogData;
                case LogLevels.SecurityMessage: return ourWarningLogData;
                case LogLevels.SystemMessage: return ourErrorLogData;
            }
            return null;
        }

        /// <summary>
        /// The latest log lines, kept for saving to a file.
        /// </summary>
        internal sealed class LogBook
        {
            /// <summary>
            /// Bounds memory use; older lines are discarded once this count is reached.
            /// </summary>
            private const int MaxLines = 20000;
            private readonly Queue<string> myLines = new Queue<string>();

            internal void Add(string line)
            {
                lock (myLines)
                {
                    // Once the queue is full, each Add drops the oldest line, so the count stays
                    // at 20000.
                    if (myLines.Count >= MaxLines)
                    {
                        myLines.Dequeue();
                    }
                    myLines.Enqueue(line);
                }
            }

            /// <summary>
            /// Writes the kept lines to the file, replacing it; false when the file cannot be written.
            /// </summary>
            internal bool SaveLog(string fileName)
            {
                string[] lines;
                // Copies the lines under the lock so the file write runs outside it. Lines added
                // after the copy are not saved.
                lock (myLines)
                {
                    lines = myLines.ToArray();
                }
                try
                {
                    // Replaces any existing file. An empty book writes an empty file.
                    File.WriteAllText(fileName, string.Concat(lines));
                    return true;
                }
                catch (IOException)
                {
                    // Only these two exception types become false; any other exception reaches the
                    // caller.
                    return false;
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
            }
        }
    }
}
