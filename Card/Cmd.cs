using System.Threading;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    /// <summary>
    /// The kinds of command an agent queues: an AT command for the control port, a driver request
    /// (IOCTL) or an operating system call.
    /// </summary>
    public enum CmdType
    {
        At,
        Io,
        Os
    }

    /// <summary>
    /// Final result of an AT command. Ok to CmsError are the positions of the final result strings
    /// in CmdAt, so their values must not change.
    /// </summary>
    public enum ATCmdResult
    {
        Ok = 0,
        Error = 1,
        CmeError = 2,
        CmsError = 3,
        Unused,
        Special,
        Timeout
    }

    internal delegate AgentAction CmdAtHandler(CmdAt cmd);
    internal delegate AgentAction CmdIoHandler(CmdIo cmd);
    internal delegate AgentAction CmdOsHandler(CmdOs cmd);
    internal delegate void NotifyObjectSubscribersFunction(object item);
    internal delegate void NotifyTextSubscribersFunction(string text);

    /// <summary>
    /// A command an agent queues for the command center. Completed hands the outcome to the
    /// command's handler and the action it returns to the owning agent.
    /// </summary>
    public abstract class Cmd
    {
        private static int ourCount;
        private readonly CmdType myType;
        private readonly int myNumber;

        protected Cmd(CmdType type)
        {
            myType = type;
            myNumber = Interlocked.Increment(ref ourCount);
        }

        public CmdType Type
        {
            get { return myType; }
        }

        /// <summary>Running number, for log identification.</summary>
        protected int Number
        {
            get { return myNumber; }
        }

        /// <summary>Called by the command center once the command has its outcome.</summary>
        public abstract void Completed();
    }
}
