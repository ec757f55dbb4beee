/*
 * Presenter contract for the usage statistics window. It gets and refreshes statistics, clears the
 * cumulative totals and handles Reset. It exposes duration, byte counts and reset times as strings
 * the view can show as they are, plus the AutoResetDay setting that can be read and written.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface IUsagePresenter
    {
        object ClickMenuHelp(object sender, string HelpPage);
        void CenterOnMainView();
        void FormClose();
        void ClickButtonOk();
        void ClickButtonReset();

        void GetStatistics();
        void ClearCumulative();
        void UpdateAutoReset();

        string Duration { get; }
        string CumulativeTotalBytes { get; }
        string PrevCumulativeTotalBytes { get; }
        string LastCumulativeReset { get; }
        int AutoResetDay { get; set; }
        string Sent { get; }
        string Received { get; }
        string LastReset { get; }

        void RefreshStatistics();

        PresenterCore PresenterCore { get; }

    }
}
