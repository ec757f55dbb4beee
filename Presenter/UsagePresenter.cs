/*
 * Supplies a usage dialog with period totals from a UsageStatistics object and long-running totals
 * from presenterCore.CumulativeStatistics. The constructor loads the persisted statistics through
 * RefreshStatistics. Duration, Sent, Received and LastReset each call GetTotalStatistics before
 * returning their formatted string, so every read recomputes the totals. Cumulative values and
 * AutoResetDay pass straight through to CumulativeStatistics, and UpdateAutoReset recomputes the
 * next reset date before persisting. Start creates the view on first use and synchronizes it;
 * FormClose drops the view so the next Start builds a new one.
 */
using System.Windows.Forms;

using Gardetix.TeldaLor.Pcsw.Card.Resources;
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    internal class UsagePresenter : IUsagePresenter
    {
        PresenterCore presenterCore;
        IUsageView view;
        UsageStatistics usageStatistics;

        public IUsageView View
        {
            get { return view; }
        }

        public string Duration
        {
            get
            {
                usageStatistics.GetTotalStatistics();
                return usageStatistics.TotalSecondsFormatted;
            }
        }

        public string Sent
        {
            get
            {
                usageStatistics.GetTotalStatistics();
                return usageStatistics.TxBytesFormatted;

            }
        }

        public string Received
        {
            get
            {
                usageStatistics.GetTotalStatistics();
                return usageStatistics.RxBytesFormatted;
            }
        }

        public string LastReset
        {
            get
            {
                usageStatistics.GetTotalStatistics();
                return usageStatistics.LastResetFormatted;
            }
        }

        /// Accumulated usage totals
        public string CumulativeTotalBytes
        {
            get
            {
                return presenterCore.CumulativeStatistics.CumulativeFormatted;
            }
        }

        public string PrevCumulativeTotalBytes
        {
            get
            {
                return presenterCore.CumulativeStatistics.PrevCumulativeFormatted;
            }
        }

        public string LastCumulativeReset
        {
            get
            {
                return presenterCore.CumulativeStatistics.LastCumulativeResetFormatted;
            }
        }

        public int AutoResetDay
        {
            get { return presenterCore.CumulativeStatistics.AutoResetDay; }
            set { presenterCore.CumulativeStatistics.AutoResetDay = value; }
        }

        public PresenterCore PresenterCore
        {
            get { return presenterCore; }
        }

        public UsagePresenter(PresenterCore core)
        {
            Log.Presenter("UsagePresenter");
            presenterCore = core;
            // usageStatistics is null until this runs, so it has to precede any property read or
            // ClickButtonReset.
            RefreshStatistics();
        }

        public void Start()
        {
            if (view == null)
            {
                view = presenterCore.ViewCore.UsageView(this);
            }
            view.Start();
            view.Synchronize();
        }

        public void FormClose()
        {
            view = null;
        }
        #region Event Handlers

        public void ClickButtonOk()
        {
            // Assumes Start has created the view; FormClose leaves view null.
            view.Stop();
        }

        public void ClickButtonReset()
        {
            // Resets only the loaded statistics object; ClearCumulative clears the cumulative
            // totals separately.
            usageStatistics.Reset();
        }

        public void CenterOnMainView()
        {
            presenterCore.ViewCore.CenterOnMainView(view as Form);
        }
        #endregion

        public void GetStatistics()
        {
            usageStatistics.GetTotalStatistics();
        }

        public object ClickMenuHelp(object sender, string HelpPage)
        {
            presenterCore.DisplyHelp(sender,HelpPage);
            // Always returns null, so callers get no value from the result.
            return null;
        }

        public void RefreshStatistics()
        {
            // Replaces the field with whatever GetPersistedStatistics returns.
            usageStatistics = UsageStatistics.GetPersistedStatistics(presenterCore);
        }

        public void ClearCumulative()
        {
            presenterCore.CumulativeStatistics.ResetCumulative();
        }

        public void UpdateAutoReset()
        {
            presenterCore.CumulativeStatistics.GenerateNextResetDate();
            // The next reset date is generated before persisting, so the saved state includes it.
            CumulativeUsageStatistics.MakeCumulativePersistent();
        }
    }
}
