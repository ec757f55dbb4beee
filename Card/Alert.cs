using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// Pairs a response prefix with the callback that parses lines carrying it.
    /// </summary>
    public class Alert
    {
        /// <summary>Callback function signature for alerts</summary>
        public delegate bool AlertCallback(String response);

        readonly string myPrefix;
        AlertCallback myHandler;

        /// <summary>return the prefix</summary>
        public string Prefix { get { return(myPrefix); } }
        /// <summary>return the handler</summary>
        public AlertCallback Handler { get { return(myHandler); } }

    /// <summary>Contstructor</summary>
    public Alert(String prefix, AlertCallback parser)
    {
      myPrefix = prefix;
      myHandler = parser;
    }
    /// <summary> we're alerted to text.  process it</summary>
    public bool Process(string text)
    {
      // With no handler the text is logged and still reported as handled.
      if(myHandler != null)
        return(myHandler(text));
      Log.Warning("No Handler for Alert: "+text);
      return true;
    }
  }
}
