/*
 * Forwards presenter text to the card's logger with a prefix and a level, and can mirror all six
 * card log streams into one file. SaveToFileSupported(true) must come before Start for the file to
 * open, and Start opens it at most once. Until Start sets the card, LogString drops messages.
 */
using System;
using System.IO;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Log Message Utility
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Null until Start runs; LogString checks it before forwarding.
        /// </summary>
        internal static ICardCore myCard;
        private static bool mySaveToFile;
        private static StreamWriter myLogFile;


        public static void Start(ICardCore card)
        {
            myCard = card;
            // The null check keeps a second Start from reopening the file or subscribing the
            // handler again.
            if (mySaveToFile && myLogFile == null)
            {
                StartLogFile();
            }
        }

        /// <summary>
        /// When supported, Start begins writing the lines of every log (device, card, presenter,
        /// view, warnings and errors) to WirelessManager.log in the application data folder.
        /// </summary>
        public static void SaveToFileSupported(bool supported)
        {
            mySaveToFile = supported;
        }

        private static void StartLogFile()
        {
            // The file is overwritten, not appended, each time it opens. AutoFlush sends every
            // line straight to the file.
            myLogFile = new StreamWriter(PresenterCore.GetFilePath(true) + "\\WirelessManager.log", false);
            myLogFile.AutoFlush = true;

            // One handler serves all six streams, so their lines land in one file in arrival
            // order.
            EventHandler<CardTextEventArgs> handler = new EventHandler<CardTextEventArgs>(OnLogText);
            myCard.DeviceLogs.Subscribe(handler);
            myCard.CardLogs.Subscribe(handler);
            myCard.PresenterLogs.Subscribe(handler);
            myCard.ViewLogs.Subscribe(handler);
            myCard.WarningLogs.Subscribe(handler);
            myCard.ErrorLogs.Subscribe(handler);
        }

        /// <summary>
        /// Log lines arrive on thread-pool threads, already time-stamped and ended.
        /// </summary>
        private static void OnLogText(object sender, CardTextEventArgs e)
        {
            // Locking on the writer keeps lines from concurrent threads from interleaving
            // mid-write.
            lock (myLogFile)
            {
                myLogFile.Write(e.Text);
            }
        }


        public static void LogString(LogLevels level, string text)
        {
            if (myCard != null)
            {
                myCard.LogString(level, text);
            }
        }

        internal static void Presenter(string text)
        {
            // For example, Presenter("x") logs "PRES x" at UIMessage level.
            LogString(LogLevels.UIMessage, "PRES " + text);
        }

        internal static void View(string text)
        {
            LogString(LogLevels.ViewMessage, "VIEW " + text);
        }

        internal static void Warning(string text)
        {
            LogString(LogLevels.SecurityMessage, "WARNING PRES " + text);
        }


        internal static void Error(string text)
        {
            LogString(LogLevels.SystemMessage, "**ERROR** PRES " + text);
        }
    }
}
