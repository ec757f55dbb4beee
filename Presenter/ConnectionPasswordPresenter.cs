/*
 * Collects a user name and password for a connection through a dialog view and keeps the entered
 * values after the dialog closes, so callers can read Password and UserName. Start creates the
 * view on first use through ViewCore, centers it on the main view and shows it. ClickButtonOk
 * stores both values before stopping the view, while ClickButtonCancel stops it and leaves the
 * earlier values in place.
 */
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public class ConnectionPasswordPresenter : IConnectionPasswordPresenter
    {
        PresenterCore presenterCore;
        IConnectionPasswordView view;
        string connectionPassword = string.Empty;
        string connectionUserName = string.Empty;
        /// <summary>
        /// Defaults to OK; only the setter changes it.
        /// </summary>
        private DialogResult viewDialogResult = DialogResult.OK;

        public IConnectionPasswordView View
        {
            get { return view; }
        }

        public string Password
        {
            get { return connectionPassword; }
        }

        public string UserName
        {
            get { return connectionUserName; }
            set { connectionUserName = value; }
        }

        public DialogResult ViewDialogResult
        {
            get { return viewDialogResult; }
            set{ viewDialogResult = value; }
        }

        public string ConnectionProfileName
        {
            get { return presenterCore.ConnectionProfileManager.ActiveProfile.Name; }
        }

        public PresenterCore PresenterCore
        {
            get { return presenterCore; }
        }

        internal ConnectionPasswordPresenter(PresenterCore core)
        {
            presenterCore = core;
        }

        #region Event Handlers

        public void Start()
        {
            if (view == null)
            {
                view = presenterCore.ViewCore.ConnectionPasswordView(this);
            }
            // The cast gives null when the view is not a Form.
            presenterCore.ViewCore.CenterOnMainView(view as Form);
            view.Start();
        }

        public void Stop()
        {
            if (view != null)
            {
                view.Stop();
            }
        }

        /// <summary>
        /// Requires Start to have created the view; unlike Stop, it does not check view for null.
        /// </summary>
        public void ClickButtonOk(string userName, string password)
        {
            connectionUserName = userName;
            connectionPassword = password;
            // Both values are stored before the view stops, so they are in place by the time Stop
            // is called.
            view.Stop();
        }

        public void ClickButtonCancel()
        {
            view.Stop();
        }

        public void CenterOnMainView()
        {
            presenterCore.ViewCore.CenterOnMainView(view as Form);
        }
        #endregion

    }
}
