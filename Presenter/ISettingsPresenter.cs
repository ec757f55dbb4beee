using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Settings window with its tree of pages.
    /// </summary>
    public interface ISettingsPresenter
    {
        #region public methods and data exposed to the View
        void ClickButtonClose();
        void CenterOnMainView();
        void ClickButtonHelp(object sender, string HelpPage);
        /// <summary>
        /// Pages are chosen by tree node name.
        /// </summary>
        void ClickTreeNode(string name);

        // get availability of function settings pages
        bool ShowRestrictCalls { get; }
        /// <summary>
        /// Each flag tells whether that settings page is shown.
        /// </summary>
        bool ShowPreferredNetworks { get; }
        bool ShowRATAccess { get; }
        bool ShowFlashMemory { get; }
        bool ShowCallForwarding { get; }

        // handle pages dirty with a "generic" command accepted by the Presenter
        // # All Views call this method and the form calls this method
        bool AllowNodeSwitch();

        // implement public get property of PresenterCore object
        PresenterCore PresenterCore { get;}
        #endregion
    }
}
