/*
 * Presenter for an operator-selection settings page, extending ISettingsSubPresenter.
 * ClickButtonRetrieve returns the operators as an untyped ArrayList, SetOperatorNumber and
 * ClickbuttonSetOperator choose one, and settable flags record which button was clicked and
 * whether setting the operator finished.
 */
using System.Windows.Forms;
using System.Collections;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsCurrentPresenter : ISettingsSubPresenter
    {
        ArrayList OperatorList { get; }
        string CurrentNetwork { get; set; }
        string OperatorNumber { get; }

        bool AutocheckedOperator { get; set; }
        bool RadioOn { get; }
        bool ConfirmSetOperator { get; }
        bool ClickedRetriveButton { get; set; }
        bool ClickedSetButton { get; set; }
        bool setOperatorFinished { get; set; }
        void SetOperatorNumber(string OperatorNumber, string gSpecifier);

        ArrayList ClickButtonRetrieve();
        void ClickbuttonSetOperator();

        // force the presenter to require the radio be re-enabled before
        // anything can be done
        bool ReEnableRequired{get; set;}
    }
}
