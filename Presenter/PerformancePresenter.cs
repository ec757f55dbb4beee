using System;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// The presenter of the performance 
    /// </summary>
    public class PerformancePresenter : IPerformancePresenter
    {
        private PresenterCore myCore;
        private IPerformanceView myView;
        private HistogramPresenter myRxHistogramPresenter;
        private HistogramPresenter myTxHistogramPresenter;
        private ulong myTime;

        /// <summary>
        /// Gets the formatted rx bytes
        /// </summary>
        public string RxFormattedTotal
        {
            get
            {
                return PresenterUtilities.FormatByteValue(myCore.CardCore.Connection.Statistics.RxBytes);
            }
        }

        /// <summary>
        /// Gets the formatted rx rate
        /// </summary>
        public string RxFormattedRate
        {
            get
            {
                return PresenterUtilities.FormatKbpsValue(PresenterUtilities.ConvertBpsToKbps(myCore.CardCore.Connection.Statistics.RxRate));
            }
        }

        /// <summary>
        /// Gets the formatted rx max rate
        /// </summary>
        public string RxFormattedRoundedMaxRate
        {
            get
            {
                return myRxHistogramPresenter.FormattedRoundedMaxRateKbps;
            }
        }

        /// <summary>
        /// Gets the formatted rx median rate
        /// </summary>
        public string RxFormattedRoundedMedianRate
        {
            get
            {
                return myRxHistogramPresenter.FormattedRoundedMedianRateKbps;
            }
        }

        /// <summary>
        /// Gets the formatted tx bytes
        /// </summary>
        public string TxFormattedTotal
        {
            get
            {
                return PresenterUtilities.FormatByteValue(myCore.CardCore.Connection.Statistics.TxBytes);
            }
        }

        /// <summary>
        /// Gets the formatted tx rate
        /// </summary>
        public string TxFormattedRate
        {
            get
            {
                return PresenterUtilities.FormatKbpsValue(PresenterUtilities.ConvertBpsToKbps(myCore.CardCore.Connection.Statistics.TxRate));
            }
        }

        /// <summary>
        /// Gets the formatted tx max rate
        /// </summary>
        public string TxFormattedRoundedMaxRate
        {
            get
            {
                return myTxHistogramPresenter.FormattedRoundedMaxRateKbps;
            }
        }

        /// <summary>
        /// Gets the formatted tx median rate
        /// </summary>
        public string TxFormattedRoundedMedianRate
        {
            get
            {
                return myTxHistogramPresenter.FormattedRoundedMedianRateKbps;
            }
        }

        /// <summary>
        /// Gets the rx histogram view
        /// </summary>
        public IHistogramView RxHistogramView
        {
            get
            {
                return myRxHistogramPresenter.View;
            }
        }

        /// <summary>
        /// Gets the tx histogram view
        /// </summary>
        public IHistogramView TxHistogramView
        {
            get
            {
                return myTxHistogramPresenter.View;
            }
        }

        /// <summary>
        /// Gets the connection duration
        /// </summary>
        public string ConnectionDuration
        {
            get
            {
                return myCore.MainRoot.ConnectionDuration;
            }
        }

        /// <summary>
        /// Gets the root PresenterCore
        /// </summary>
        public PresenterCore PresenterCore
        {
            get
            {
                return myCore;
            }
        }

        /// <summary>
        /// Construktor
        /// </summary>
        /// <param name="core"></param>
        public PerformancePresenter(PresenterCore core)
        {
            Log.Presenter("PerformancePresenter");
            myCore = core;
            // The histograms are made once, here; Start and Close only start and stop them.
            myTxHistogramPresenter = new HistogramPresenter(this);
            myRxHistogramPresenter = new HistogramPresenter(this);
        }

        /// <summary>
        /// Start method for starting the view
        /// </summary>
        public void Start()
        {
            // Sub presenters
            myRxHistogramPresenter.Start();
            myTxHistogramPresenter.Start();

            // The view
            if (myView == null)
            {
                myView = myCore.ViewCore.PerformanceView(this);
                myCore.CardCore.Connection.Statistics.Subscribe(OnStatisticsReceived);
            }
            myView.Start();

            // Initial values
            myTime = myCore.CardCore.Connection.Statistics.Milliseconds / 1000;
            myView.Synchronize();
        }

        /// <summary>
        /// Center of main view method to ensure that no part 
        /// of the is outside the screen
        /// </summary>
        public void CenterOnMainView()
        {
            myCore.ViewCore.CenterOnMainView(myView as System.Windows.Forms.Form);
        }

        /// <summary>
        /// Click Close button method.
        /// </summary>
        public void ClickButtonClose()
        {
            // The view
            myView = null;

            myRxHistogramPresenter.Stop();
            myTxHistogramPresenter.Stop();
            myCore.CardCore.Connection.Statistics.Unsubscribe(OnStatisticsReceived);
        }

        /// <summary>
        /// Click ok button method
        /// </summary>
        public void ClickButtonOk()
        {
            myView.Stop();
        }

        /// <summary>
        /// Click Clear button method
        /// </summary>
        public void ClickButtonClear()
        {
            myRxHistogramPresenter.Erase();
            myTxHistogramPresenter.Erase();
        }

        /// <summary>
        /// Gets the rx histogram presenter
        /// </summary>
        internal HistogramPresenter RxHistogramPresenter
        {
            get
            {
                return myRxHistogramPresenter;
            }
        }

        /// <summary>
        /// Gets the view
        /// </summary>
        internal IPerformanceView View
        {
            get
            {
                return myView;
            }
        }

        /// <summary>
        /// The handler of incoming statictics providing seconds
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">event arguments</param>
        private void OnStatisticsReceived(object sender, EventArgs e)
        {
            // Sets the card culture override before any values are formatted.
            Card.Utilities.CultureOverride();

            if (myView != null)
            {
                // Get seconds received
                ulong newTime = myCore.CardCore.Connection.Statistics.Milliseconds / 1000;
                // Computed before the comparison; if time goes back, the unsigned subtraction
                // wraps, so that case is handled first.
                int delta = (int)(newTime - myTime);
                // A card clock going backwards, for example a new connection, clears both
                // histograms and sets a new time base.
                if (newTime < myTime)
                {
                    myRxHistogramPresenter.Erase();
                    myTxHistogramPresenter.Erase();
                    myTime = newTime;
                    myView.Synchronize();
                }
                else if (delta > 0)
                {
                    // Add samples every seconds
                    for (int i = 0; i < delta; i++)
                    {
                        myRxHistogramPresenter.AddSample(myCore.CardCore.Connection.Statistics.RxRate);
                        myTxHistogramPresenter.AddSample(myCore.CardCore.Connection.Statistics.TxRate);
                    }
                    myTime = newTime;
                    myView.Synchronize();
                }
            }
        }

    }
}
