namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// This class is an abstraction for a sub presenter associated with a tab page on the Settings form.
    /// </summary>
    public abstract class SettingsSubPresenter
    {
        #region properties
        /// <summary>
        /// Gets the view associated with this sub presenter.
        /// </summary>
        public abstract ISettingsSubView View { get; }

        /// <summary>
        /// Gets the main presenter.
        /// </summary>
        public abstract PresenterCore PresenterCore { get; }
        #endregion

        #region methods
        /// <summary>
        /// Called when view is loaded and subclass implements its logic.
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// Called to allow further initialization after view is loaded and populated with default data.
        /// </summary>
        public abstract void AfterViewLoad();

        /// <summary>
        /// Called before view is out of scope.
        /// </summary>
        public abstract void Stop();
        #endregion
    	
    } // class SettingsSubPresenter
}
