/*
 * Lock settings view extending ISettingsSubView. The presenter shows or hides PIN and
 * phone-lock-code fields, enables buttons and groups, reads radio and group states, pulls the
 * typed codes as strings, and shows or hides entry errors.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsLockView : ISettingsSubView
    {
        #region public methods exposed to the Presenter

        // Methods 
        // Show/hide change pin 
        void ShowChangePasswordControls(bool show);
        void ShowCurrentPasswordControl(bool show);

        // Show/hide phone lock code controls
        void ShowChangePhoneLockCodeControls(bool show);
        void ShowCurrentPhoneLockCodeControl(bool show);

        // Enable/disable buttons
        void EnableApplyButton(bool enable);
        void EnableChangePinButton(bool enable);
        void EnableChangePhoneLockCodeButton(bool enable);


        // Get checked state of radio buttons
        void EnableSimLockGroup(bool enable);
        void EnablePhoneLockGroup(bool enable);
        /// <summary>
        /// The SIM lock has one checked state; the phone lock has three radio states: on, off and
        /// auto.
        /// </summary>
        bool GetSimOnCheckedState();
        bool GetPhoneLockOnCheckedState();
        bool GetPhoneLockOffCheckedState();
        bool GetPhoneLockAutoCheckedState();
        bool GetSimGroupEnabled();
        bool GetPhoneLockGroupEnabled();

        // Get/set data values
        string GetCurrentPin();
        /// <summary>
        /// New values arrive together with a verify or confirm copy, so the presenter can compare
        /// them.
        /// </summary>
        string GetNewPin();
        string GetNewVerifyPin();
        string GetCurrentPhoneLockCode();
        string GetNewPhoneLockCode();
        string GetConfirmNewPhoneLockCode();

        // MVP button entry validations
        string GetPukLockEntryErrorText(PukLockEntryErrors whichError);
        void ShowEntryError(PukLockEntryErrors whichError);
        void HideEntryError();
        #endregion
    }
}
