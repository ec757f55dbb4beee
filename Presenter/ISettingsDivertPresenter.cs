/*
 * Call-forwarding settings presenter, extending ISettingsSubPresenter. Checkbox flags exist for
 * voice (always, busy, no reply, not reachable), fax and data, each with an Intl twin, but
 * forwarding numbers exist for the six non-Intl cases only. ClickButtonRetrieve and SetPageDirty
 * are the two commands.
 */
using System.Windows.Forms;


namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ISettingsDivertPresenter : ISettingsSubPresenter
    {
        #region Properties

        bool IsVoiceAlwaysChecked { get; set; }
        bool IsVoiceWhenBusyChecked { get; set; }
        bool IsVoiceNoReplyChecked { get; set; }
        bool IsVoiceNotReachableChecked { get; set; }
        bool IsFaxAlwaysChecked { get; set; }
        bool IsDataAlwaysChecked { get; set; }
        bool IsVoiceIntlAlwaysChecked { get; set; }
        bool IsVoiceIntlWhenBusyChecked { get; set; }
        bool IsVoiceIntlNoReplyChecked { get; set; }
        bool IsVoiceIntlNotReachableChecked { get; set; }
        bool IsFaxIntlAlwaysChecked { get; set; }
        bool IsDataIntlAlwaysChecked { get; set; }

        // test property
        bool SuppressIntlChkBoxEvent { get; set; }

        /// <summary>
        /// Read-only, unlike the other properties in this region.
        /// </summary>
        bool IsRadioRegistered {get;}
        string CallForwardNumberVoiceAlways { get; set; }
        string CallForwardNumberVoiceWhenBusy { get; set; }
        string CallForwardNumberVoiceNoReply { get; set; }
        string CallForwardNumberVoiceNotReachable { get; set; }
        string CallForwardNumberFaxAlways { get; set; }
        string CallForwardNumberDataAlways { get; set; }

        #endregion
        void ClickButtonRetrieve();
        void SetPageDirty(bool IsDirty);
    }
}
