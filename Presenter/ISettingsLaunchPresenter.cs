/*
 * Settings presenter for three launch buttons. Each button has auto-launch, executable, icon and
 * argument properties, all read-only. Value changes come in through commands that take the new
 * value plus one bool per radio button, and the CheckedChangedRadioButton methods report radio
 * selection changes.
 */
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsLaunchPresenter : ISettingsSubPresenter
    {

        #region public methods and data exposed to the View
        bool AutoLaunchBtn1 { get; }
        bool AutoLaunchBtn2 { get; }
        bool AutoLaunchBtn3 { get; }
        string ExecutableBtn1 { get; }
        string ExecutableBtn2 { get; }
        string ExecutableBtn3 { get; }
        string IconBtn1 { get; }
        string IconBtn2 { get; }
        string IconBtn3 { get; }
        string ArgsBtn1 { get; }
        string ArgsBtn2 { get; }
        string ArgsBtn3 { get; }

        /// <summary>
        /// The three bools follow the value and match RadioButton1 through RadioButton3 by
        /// position.
        /// </summary>
        void ClickButtonBrowse(string filename, bool radio1, bool radio2, bool radio3);
        void ClickButtonIconBrowse(string filename, bool radio1, bool radio2, bool radio3);
        void ClickCheckBoxLaunch(bool enabled, bool radio1, bool radio2, bool radio3);
        void ChangedTextBoxArguments(string arguments, bool radio1, bool radio2, bool radio3);
        void CheckedChangedRadioButton1();
        void CheckedChangedRadioButton2();
        void CheckedChangedRadioButton3();
        #endregion  
    }
}
