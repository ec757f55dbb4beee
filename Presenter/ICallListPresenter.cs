namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Presenter of CallList layer
    /// </summary>
    public interface ICallListPresenter
    {
        /// <summary>
        /// Click Reset button method
        /// </summary>
        void ClickResetButton();

        /// <summary>
        /// Click View incoming call log method
        /// </summary>
        void ClickViewIncomingCallLog();

        /// <summary>
        /// Gets the incoming call list
        /// </summary>
        CallListCollection IncomingCallList { get; }

        /// <summary>
        /// Form closing method
        /// </summary>
        void FormClosing();

        /// <summary>
        /// Click on the help menu item method
        /// </summary>
        /// <param name="sender">Item that was clicked</param>
        /// <param name="HelpPage">name of the subpage to be shown</param>
        /// <returns></returns>
        object ClickMenuHelp(object sender, string HelpPage);

        /// <summary>
        /// Gets the root PresenterCore
        /// </summary>
        PresenterCore PresenterCore { get; }
    }

    /// <summary>
    /// View of CallList layer
    /// </summary>
    public interface ICallListView
    {
        /// <summary>
        /// Starts the view
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the view
        /// </summary>
        void Stop();

        /// <summary>
        /// Updates the view
        /// </summary>
        void Synchronize();

        /// <summary>
        /// Disconnects the view
        /// </summary>
        void Disconnect();
    }
}
