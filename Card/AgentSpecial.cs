/*
 * Sends one caller-supplied AT command straight from the constructor and hands the whole response
 * back as text. The parser joins every response line, each followed by CRLF, notifies the DataText
 * subscribers with the result and returns Abort.
 */
using System.Text;

namespace Gardetix.TeldaLor.Pcsw.Card
{
    class AgentSpecial : Agent
    {
        DataText myData;

        public AgentSpecial(DataText data, string at, int timeout)
        {
            myData = data;
            Access = AgentAccess.All;
            Priority = AgentPriority.Rush;
            AddCmd(new CmdAt(this, at, System.String.Empty, timeout, new CmdAtHandler(Parser)));
            Register();

        }

        private AgentAction Parser(CmdAt cmd)
        {
            int i = 0;
            StringBuilder builder = new StringBuilder();
            string currentString;
            while ((currentString = cmd.ResponseLine(i++)) != null)
            {
                builder.Append(currentString);
                builder.Append("\r\n");
            }

            myData.Notify(builder.ToString());
            return AgentAction.Abort;
        }
    }
}
