/*
 * Presenter contract for writing a text message. The view passes in address and body text and
 * triggers address lookup, Send and Close. It reads back Address, Body, MaxLength and SendAllowed.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface IWriteMessagePresenter
    {
        object ClickMenuHelp(object sender, string HelpPage);

        bool SendAllowed { get; }
        bool CheckChangedStatusReport { get; set; }

        void ClickButtonClose();
        void ClickButtonAddress();
        void SetTextAddress(string text);
        void SetTextBody(string text);
        void ClickButtonSend();

        /// <summary>
        /// Both strings are passed by ref, so an implementation can replace either of the caller's
        /// strings.
        /// </summary>
        bool CalculateChar(ref string text, ref string message);

        string Address { get; }

        string Body { get; }
        int MaxLength { get; }
        void CenterOnMessagesView();
        PresenterCore PresenterCore { get; }
    }
}
