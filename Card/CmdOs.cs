using System;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// An operating system call (for example a RAS dial) run on the core thread by the command
    /// center; the handler does the call and reports through Notify.
    /// </summary>
    public class CmdOs : Cmd
    {
        private static DataText ourTextData;
        private readonly Agent myAgent;
        private readonly string myName;
        private readonly CmdOsHandler myHandler;

        internal CmdOs(Agent agent, string name, CmdOsHandler handler)
            : base(CmdType.Os)
        {
            myAgent = agent;
            myName = name;
            myHandler = handler;
            Log.Card(InfoString() + " constructor");
        }

        /// <summary>The text sink shared by all OS commands; CardCore exposes it as CmdOsData.</summary>
        public static DataText TextData
        {
            get { return ourTextData; }
            set { ourTextData = value; }
        }

        public string Name
        {
            get { return myName; }
        }

        /// <summary>Reports what the call did, to the log and the CmdOsData subscribers.</summary>
        internal void Notify(string text)
        {
            string line = myName + ": " + text + "\r\n";
            Log.Device(InfoString() + " " + text);
            if (ourTextData != null)
            {
                ourTextData.Notify(line);
            }
        }

        public override void Completed()
        {
            if (myHandler != null)
            {
                AgentAction action = myHandler(this);
                myAgent.Act(action);
            }
        }

        public string InfoString()
        {
            return String.Format("CmdOs {0} : <{1}>", Number, myName);
        }
    }
}
