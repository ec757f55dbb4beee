using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// The presenter of the connection password 
    /// </summary>
    public interface IConnectionPasswordPresenter
    {
        /// <summary>
        /// Click Ok button method 
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        void ClickButtonOk(string userName, string password);

        /// <summary>
        /// Click Cancel button method.
        /// </summary>
        void ClickButtonCancel();

        /// <summary>
        /// Gets the password
        /// </summary>
        string Password { get; }

        /// <summary>
        /// Gets or sets the user name
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// Gets or sets the view dialog result.
        /// </summary>
        DialogResult ViewDialogResult { get; set; }

        /// <summary>
        /// Gets connection profile name
        /// </summary>
        string ConnectionProfileName { get; }

        /// <summary>
        /// Gets the root PresenterCore
        /// </summary>
        PresenterCore PresenterCore { get; }

        /// <summary>
        /// Center of main view method to ensure that no part of the 
        /// password dialog is outside the screen
        /// </summary>
        void CenterOnMainView();
    }
}
