using System;
using System.Resources;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// This class handles the log window.
    /// </summary>
    public class LogPresenter : ILogPresenter
    {
        private PresenterCore myCore;
        private ILogView myView;
        private bool myErrorLog;
        private bool myWarningLog;
        private bool myViewLog;
        private bool myPresenterLog;
        private bool myCardLog;
        private bool myDeviceLog;

        /// <summary>
        /// Indicates whether error log events are presented or not.
        /// </summary>
        /// <value><c>true</c> if error log events are presented; <c>false</c> if error log events are not presented.</value>
        public bool ErrorLog
        { get { return myErrorLog; } }

        /// <summary>
        /// Indicates whether warning log events are presented or not.
        /// </summary>
        /// <value><c>true</c> if warning log events are presented; <c>false</c> if warning log events are not presented.</value>
        public bool WarningLog
        { get { return myWarningLog; } }

        /// <summary>
        /// Indicates whether view log events are presented or not.
        /// </summary>
        /// <value><c>true</c> if view log events are presented; <c>false</c> if view log events are not presented.</value>
        public bool ViewLog
        { get { return myViewLog; } }

        /// <summary>
        /// Indicates whether presenter log events are presented or not.
        /// </summary>
        /// <value><c>true</c> if presenter log events are presented; <c>false</c> if presenter log events are not presented.</value>
        public bool PresenterLog
        { get { return myPresenterLog; } }

        /// <summary>
        /// Indicates whether card log events are presented or not.
        /// </summary>
        /// <value><c>true</c> if card log events are presented; <c>false</c> if card log events are not presented.</value>
        public bool CardLog
        { get { return myCardLog; } }

        /// <summary>
        /// Indicates whether device log events are presented or not.
        /// </summary>
        /// <value><c>true</c> if device log events are presented; <c>false</c> if device log events are not presented.</value>
        public bool DeviceLog
        { get { return myDeviceLog; } }

        /// <summary>
        /// Gets the PresenterCore which abstracts all the core functionalities.
        /// </summary>
        public PresenterCore PresenterCore
        { get { return myCore; } }

        /// <summary>
        /// Gets the view part of the three-tier architecture.
        /// </summary>
        internal ILogView View
        { get { return myView; } }

        /// <summary>
        /// Creates a log presenter part of the three-tier architecture.
        /// </summary>
        /// <param name="core">The PresenterCore which contains all the core functionalities.</param>
        /// <remarks>By default all log events presented.</remarks>
        public LogPresenter(PresenterCore core)
        {
            Log.Presenter("LogPresenter");
            myCore = core;
            // log filter settings
            myErrorLog = true;
            myWarningLog = true;
            myViewLog = true;
            myPresenterLog = true;
            myCardLog = true;
            myDeviceLog = true;
        }

        /// <summary>
        /// Shows the log window in cascade or maximized, depending on view implementation.
        /// </summary>
        public void Start()
        {
            // Subscriptions are made only when no window exists. Calling Start again while the
            // window is open reuses it and never registers OnLogReceived twice on the same source.
            if (myView == null)
            {
                // create a new log window
                myView = myCore.ViewCore.LogView(this);

                // subscribe to events
                if (myDeviceLog)
                {
                    myCore.CardCore.DeviceLogs.Subscribe(OnLogReceived);
                }
                if (myCardLog)
                {
                    myCore.CardCore.CardLogs.Subscribe(OnLogReceived);
                }
                if (myPresenterLog)
                {
                    myCore.CardCore.PresenterLogs.Subscribe(OnLogReceived);
                }
                if (myViewLog)
                {
                    myCore.CardCore.ViewLogs.Subscribe(OnLogReceived);
                }
                if (myWarningLog)
                {
                    myCore.CardCore.WarningLogs.Subscribe(OnLogReceived);
                }
                if (myErrorLog)
                {
                    myCore.CardCore.ErrorLogs.Subscribe(OnLogReceived);
                }
            }
            // These run on every Start, including when the window already exists. Synchronize lets
            // the view read back the current filter flags.
            myView.Start();
            myView.Synchronize();
        }

        /// <summary>
        /// Closes the log window and detaches it from every log source.
        /// </summary>
        public void ClickButtonClose()
        {
            // delete reference to view
            myView = null;

            // unsubscribe from events
            myCore.CardCore.DeviceLogs.Unsubscribe(OnLogReceived);
            // All six sources are unsubscribed whatever the flags say, so no handler is left
            // registered after close.
            myCore.CardCore.CardLogs.Unsubscribe(OnLogReceived);
            myCore.CardCore.PresenterLogs.Unsubscribe(OnLogReceived);
            myCore.CardCore.ViewLogs.Unsubscribe(OnLogReceived);
            myCore.CardCore.WarningLogs.Unsubscribe(OnLogReceived);
            myCore.CardCore.ErrorLogs.Unsubscribe(OnLogReceived);
        }

        /// <summary>
        /// The clear button clears the log text content.
        /// </summary>
        public void ClickButtonClear()
        {
            Log.Presenter("Log Click Button Clear");
            // This clears only the displayed text. The saved file comes from CardCore, not from
            // the text box, so clearing and filtering do not change what ClickButtonSave writes.
            myView.SetTxtOutput(String.Empty);
        }

        /// <summary>
        /// The save button saves the log text content to a specified filename.
        /// </summary>
        public void ClickButtonSave(string fileName)
        {
            Log.Presenter("Log Click Button Save " + fileName);
            myCore.CardCore.SaveLogFile(fileName);
        }

        /// <summary>
        /// Receives text from any subscribed log source and appends it to the window.
        /// </summary>
        private void OnLogReceived(object sender, CardTextEventArgs e)
        {
            // The culture override runs for every received event, before any text is appended.
            Utilities.CultureOverride();
            // Note: If presented on main form it may occur before log form is opened so check event args.
            if (myView != null && e.Text != null)
            {
                // Empty events and events arriving while no window is open are discarded, so they
                // never reach the display.
                myView.AppendTxtOutput(e.Text);
            }
        }

        /// <summary>
        /// Controls whether error log events are presented or not.
        /// </summary>
        /// <param name="flag"><c>true</c> if error log events are presented; <c>false</c> if error log events are not presented.</param>
        public void ClickCheckBoxError(bool flag)
        {
            // This early return keeps each flag and its subscription in step. Without it, ticking
            // a box that is already checked would subscribe the handler again, and every message
            // could then appear twice.
            if (flag == myErrorLog)
            {
                return;
            }
            myErrorLog = flag;
            
            if (flag)
            {
                myCore.CardCore.ErrorLogs.Subscribe(OnLogReceived);
            }
            else
            {
                myCore.CardCore.ErrorLogs.Unsubscribe(OnLogReceived);
            }
            // myView is dereferenced here, so these checkbox handlers expect the log window to be
            // open.
            myView.Synchronize();
        }

        /// <summary>
        /// Controls whether warning log events are presented or not.
        /// </summary>
        /// <param name="flag"><c>true</c> if warning log events are presented; <c>false</c> if warning log events are not presented.</param>
        public void ClickCheckBoxWarning(bool flag)
        {
            // Unchanged state returns at once, so the subscription stays single.
            if (flag == myWarningLog)
            {
                return;
            }
            myWarningLog = flag;
            
            if (flag)
            {
                myCore.CardCore.WarningLogs.Subscribe(OnLogReceived);
            }
            else
            {
                myCore.CardCore.WarningLogs.Unsubscribe(OnLogReceived);
            }
            myView.Synchronize();
        }

        /// <summary>
        /// Controls whether view log events are presented or not.
        /// </summary>
        /// <param name="flag"><c>true</c> if view log events are presented; <c>false</c> if view log events are not presented.</param>
        public void ClickCheckBoxView(bool flag)
        {
            // Unchanged state returns at once, so the subscription stays single.
            if (flag == myViewLog)
            {
                return;
            }
            myViewLog = flag;
            
            if (flag)
            {
                myCore.CardCore.ViewLogs.Subscribe(OnLogReceived);
            }
            else
            {
                myCore.CardCore.ViewLogs.Unsubscribe(OnLogReceived);
            }
            myView.Synchronize();
        }

        /// <summary>
        /// Controls whether presenter log events are presented or not.
        /// </summary>
        /// <param name="flag"><c>true</c> if presenter log events are presented; <c>false</c> if presenter log events are not presented.</param>
        public void ClickCheckBoxPresenter(bool flag)
        {
            // Unchanged state returns at once, so the subscription stays single.
            if (flag == myPresenterLog)
            {
                return;
            }
            myPresenterLog = flag;
            
            if (flag)
            {
                myCore.CardCore.PresenterLogs.Subscribe(OnLogReceived);
            }
            else
            {
                myCore.CardCore.PresenterLogs.Unsubscribe(OnLogReceived);
            }
            myView.Synchronize();
        }

        /// <summary>
        /// Controls whether card log events are presented or not.
        /// </summary>
        /// <param name="flag"><c>true</c> if card log events are presented; <c>false</c> if card log events are not presented.</param>
        public void ClickCheckBoxCard(bool flag)
        {
            // Unchanged state returns at once, so the subscription stays single.
            if (flag == myCardLog)
            {
                return;
            }
            myCardLog = flag;
            
            if (flag)
            {
                myCore.CardCore.CardLogs.Subscribe(OnLogReceived);
            }
            else
            {
                myCore.CardCore.CardLogs.Unsubscribe(OnLogReceived);
            }
            myView.Synchronize();
        }

        /// <summary>
        /// Controls whether device log events are presented or not.
        /// </summary>
        /// <param name="flag"><c>true</c> if device log events are presented; <c>false</c> if device log events are not presented.</param>
        public void ClickCheckBoxDevice(bool flag)
        {
            // Unchanged state returns at once, so the subscription stays single.
            if (flag == myDeviceLog)
            {
                return;
            }
            myDeviceLog = flag;
            
            if (flag)
            {
                myCore.CardCore.DeviceLogs.Subscribe(OnLogReceived);
            }
            else
            {
                myCore.CardCore.DeviceLogs.Unsubscribe(OnLogReceived);
            }
            myView.Synchronize();
        }
    } // class LogPresenter
}
