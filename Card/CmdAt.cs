#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace Gardetix.TeldaLor.Pcsw.Card
{
    #region Public Methods

    /// <summary>
    /// CmdAt contains information about a command, the keep tracking aspect
    /// of it, and a handler pointer.
    /// </summary>
    public class CmdAt : Cmd
    {
        #region Fields

        private string myText;                          // Command
        private string myPrefix;                        // Expected prefix
        private int myTimeout;                          // Time in ms
        private string mySpecialResult;                 // whatever you say to test for a special value
        private string myTerminator;                    // what ends this command, default in constructor is OK

        private List<string> myResponses;               // All the lines in the result
        private ATCmdResult myResult;                    // Result; 0 is success
        private int myErrorCode;
        private CmdAtHandler myHandler;
        private Agent myAgent;

        #endregion

        #region Properties
        /// <summary>
        /// Command.
        /// </summary>
        public string Command
        {
            get { return myText; }
        }

        /// <summary>
        /// Terminator is the idenification of the end of the data of
        /// the total resulting data received for the command.
        /// </summary>
        internal string Terminator
        {
            get { return myTerminator; }
            set { myTerminator = value; }
        }

        /// <summary>
        /// Prefix.
        /// </summary>
        public string Prefix
        {
            get { return myPrefix; }
        }

        /// <summary>
        /// Special result.
        /// </summary>
        internal string SpecialResult
        {
            get { return mySpecialResult; }
            set { mySpecialResult = value; }
        }

        /// <summary>
        /// Timeout is the maximum amount of time that Core will wait for this
        /// command to be executed.
        /// </summary>
        public int Timeout
        {
            get { return myTimeout; }
        }

        /// <summary>
        /// The ClearResponses method removes all existing lines from the resulting text.
        /// </summary>
        public void ClearResponses()
        {
            myResponses.Clear();
        }

        /// <summary>
        /// The count of the lines in the resulting text.
        /// </summary>
        public int ResponseCount
        {
            get { return myResponses.Count; }
        }

        /// <summary>
        /// Get the response line on the given index if one exists.
        /// </summary>
        /// <param name="index">Zero based index.</param>
        /// <returns>The indicated result line or null, if the index is wrong.</returns>
        public string ResponseLine(int index)
        {
            // An index at or beyond the count gives null rather than an exception.
            if (myResponses == null || myResponses.Count <= index) { return null; }
            return myResponses[index];
        }

        /// <summary>
        /// Method to add a new response line to the list, the card uses this method
        /// to collect all the lines related to this command.
        /// </summary>
        /// <param name="text">Line to be added.</param>
        public void AddResponse(string text)
        {
            myResponses.Add(text);
        }
        /// <summary>
        /// Set the result code of this command.
        /// </summary>
        public ATCmdResult Result
        {
            get { return myResult; }
            set { myResult = value; }
        }

        /// <summary>
        /// Set the error code of this command.
        /// </summary>
        public int ErrorCode
        {
            get { return myErrorCode; }
            set { myErrorCode = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Internal constructor.
        /// </summary>
        /// <param name="agent">Command will be added to this agent.</param>
        /// <param name="cmd">AT-command.</param>
        /// <param name="prefix">A prefix that starts the result line(s).</param>
        /// <param name="timeout">Timeout value in ms.</param>
        /// <param name="handler">Pointer to a handler function.</param>
        internal CmdAt(Agent agent, string cmd, string prefix, int timeout, CmdAtHandler handler)
            : base(CmdType.At)
        {
            myAgent = agent;
            myHandler = handler;
            myText = cmd;
            // Every command starts with CRLF as its terminator; the internal setter can change it
            // per command.
            myTerminator = "\r\n";
            myPrefix = prefix;
            myTimeout = timeout;
            // The result stays Unused until HandleResult matches a final result or the special
            // result.
            myResult = ATCmdResult.Unused; 

            myResponses = new List<string>();

            Log.Card(InfoString() + " constructor");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Check if this is a result and handle it.
        /// </summary>
        /// <param name="text">Phrase to be checked.</param>
        /// <returns>True it this was a result; false otherwise.</returns>
        public virtual bool HandleResult(string text)
        {
            if (text == null) { return false; }
            // The index of the matched string is cast straight to ATCmdResult. This entry order
            // must line up with the enum values for OK, Error, CmeError and CmsError. Matching is
            // by StartsWith, so any line beginning with "OK" counts as success.
            for (int index = 0; index < resultStrings.Length; index++)
            {
                if (text.StartsWith(resultStrings[index]) == true)
                {
                    Log.Card(InfoString() + " Result " + index);
                    myResult = (ATCmdResult)index; 

                    // The final result line itself is kept as the last response line.
                    AddResponse(text);
                    switch (myResult)
                    {
                        case ATCmdResult.CmeError:
                        case ATCmdResult.CmsError:
                            // The prefix is removed, then colons and spaces are trimmed. For
                            // example, "+CME ERROR: 10" becomes "10", which gives error code 10.
                            text = text.Substring(resultStrings[index].Length);
                            text = text.Trim(new char[] { ':', ' ' });
                            Log.Card(InfoString() + " CMx Error");
                            int errorCode;
                            if (text.Length > 0 && int.TryParse(text, out errorCode))
                            {
                                Log.Card(InfoString() + " CME ERROR " + errorCode);
                            }
                            else
                            {
                                Log.Card(InfoString() + " CME ERROR (?)");
                                // A missing or non-numeric code is stored as 0.
                                errorCode = 0;
                            }
                            myErrorCode = errorCode;
                            break;
                        // A plain ERROR leaves ErrorCode as it was. It is only cleared on other
                        // results and set on CME/CMS errors.
                        case ATCmdResult.Error:
                            Log.Warning(InfoString() + " returned ERROR");
                            break;
                        default:
                            myErrorCode = 0;
                            break;
                    }

                    return true;
                }
            }

            // The special result is tested only after the standard results have failed to match.
            // Unlike those results, the matched line is not added to the responses and ErrorCode
            // is left unchanged.
            if (mySpecialResult != null && text.StartsWith(mySpecialResult) == true )
            {
                Log.Card("Got special result string: " + mySpecialResult);
                myResult = ATCmdResult.Special;
                return true;
            }

            return false;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// This function is called when this object is in the complete queue.
        /// That queue is filled when the agent does a CmdComplete action.
        /// </summary>
        public override void Completed()
        {
            if (myHandler != null)
            {
                // The action returned by the handler is handed back to the owning agent. Without a
                // handler, completion has no effect.
                AgentAction action = myHandler(this);
                myAgent.Act(action);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Helper function to construct a info string about this command.
        /// </summary>
        /// <returns>String containing info about this command object.</returns>
        public string InfoString()
        {
            return String.Format("CmdAt {0} : <{1} {2}>", Number, Command, Result);
        }

        #endregion

        #region Private Result Strings

        /// <summary>
        /// These are the prefixes of the final results. The position of each entry is its
        /// ATCmdResult value, so entries must not be reordered or inserted.
        /// </summary>
        private static string[] resultStrings = new string[] {"OK", "ERROR", "+CME ERROR", "+CMS ERROR"};

        #endregion
    }
    #endregion
}
