using System;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{

    /// <summary>
    /// Presenter of the about information
    /// </summary>
    public interface IAboutPresenter
    {
        /// <summary>
        /// Starts the view and returns the driver and application versions
        /// </summary>
        /// <returns></returns>
        string[] Version();

        /// <summary>
        /// The URL to the Help/About-page
        /// </summary>
        string HelpAboutUrl { get; }

        /// <summary>
        /// The driver version
        /// </summary>
        string DriverVersion { get; }

        /// <summary>
        /// The card model
        /// </summary>
        string CardModel { get; }

        /// <summary>
        /// The card version
        /// </summary>
        string CardVersion { get; }

        /// <summary>
        /// The serial number
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// The subscriber number
        /// </summary>
        string SubscriberNumber { get; }

        /// <summary>
        /// The Iccid
        /// </summary>
        string Iccid { get; }

        /// <summary>
        /// Click Close button method.
        /// </summary>
        void ClickButtonClose();

        /// <summary>
        /// Center of main view method to ensure that no part 
        /// of the is outside the screen
        /// </summary>
        void CenterOnMainView();

        /// <summary>
        /// The application version
        /// </summary>
        string ApplicationVersion { get; }

        /// <summary>
        /// Get root PresenterCore
        /// </summary>
        PresenterCore PresenterCore { get; }
    }

    /// <summary>
    /// View of the about information
    /// </summary>
    public interface IAboutView
    {
        /// <summary>
        /// Starts the view
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the view
        /// </summary>
        void Stop();
    }
}
