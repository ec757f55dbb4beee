/*
 * Settings sub-view the RAT presenter drives. It can clear its RAT combo box and add items to it
 * one string at a time, enable or disable that box, and show a status message with a severity.
 */
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsRatView : ISettingsSubView
    {
        void AddStringToRATComboBox(string itemToAdd);

        void ClearRATComboBox();

        void EnableDisableRATSelectionComboBox(bool enable);

        void DisplayStatusMessage(string statusMessage, MessageDisplay.Severity severity, bool showInStatusStrip);
    }
}
