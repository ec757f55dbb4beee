using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Log Message Utility
    /// </summary>
    public static class Log
    {
        internal static ICardCore myCard;


        public static void Start(ICardCore card)
        {
            myCard = card;
        }


        /// <summary>
        /// Messages are dropped until Start supplies a card.
        /// </summary>
        public static void LogString(LogLevels level, string text)
        {
            if (myCard != null)
            {
                myCard.LogString(level, text);
            }
        }

        /// <summary>
        /// Each helper adds a prefix and a level, so the source and severity can be filtered in the
        /// shared log.
        /// </summary>
        internal static void Presenter(string text)
        {
            LogString(LogLevels.UIMessage, "PRES " + text);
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
