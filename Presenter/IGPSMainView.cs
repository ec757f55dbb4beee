using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Commands the GPS presenter calls on its window.
    /// </summary>
    public interface IGPSMainView
    {
        #region public methods to expose to Presenter

        /// <summary>
        /// Stops event subscription and thread execution.
        /// Call this from Presenter.Stop()
        /// </summary>
        void Stop();

        /// <summary>
        /// Pairs with Stop: Start subscribes to events, Stop unsubscribes.
        /// </summary>
        void Start();

        /// <summary>
        /// Synchronizes all relevant UCB Presenter states with the View.
        /// Also intialize all GUI components
        /// Call this from Presenter event handlers and action commands
        /// </summary>
        void Synchronize();

        /// <summary>
        /// Synchronizes Log Messages to the RichTextBox when the Debug->Log menu
        /// item is clicked
        /// </summary>
        void SynchronizeLog();
        #endregion public methods to expose to Presenter
    }
}
