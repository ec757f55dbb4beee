using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// SIM lock and phone lock page.
    /// </summary>
    public interface ISettingsLockPresenter : ISettingsSubPresenter
    {
        #region Public methods and data exposed to the View
        // Properties

        // Get the SIM lock, initial on/off state
        bool InitialOnOffState
        {
            // State when the page opened, for comparison with the current choice.
            get;
        }

        // Get the phone lock, initial state
        PSLockState InitialPhoneLockState
        {
            // Initial phone lock state.
            get;
        }

        // Is the SIM card in the NOT_LOCKED state
        bool SimLocked
        {
            // SIM lock state.
            get;
        }

        // SIM values
        void SimOnCheckedChanged();
        /// <summary>
        /// Check box and button handlers for the two lock groups.
        /// </summary>
        void PhoneLockCheckedChanged();
        void ClickButtonChangePin();
        void ClickButtonChangePhoneLockCode();
        #endregion
    }
}
