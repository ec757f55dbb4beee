using System;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    /// <summary>
    /// Defines an element of the sample queue
    /// </summary>
    public struct Sample
    {
        private UInt64 rate;

        public UInt64 Rate
        {
            get { return rate; }
            set { rate = value; }
        }
    }

    /// <summary>
    /// Defines the HistogramPresenter class.
    /// </summary>
    public class HistogramPresenter : IHistogramPresenter
    {
        private PerformancePresenter myPresenter;
        private IHistogramView myView;

        private UInt32 myIndex;

        UInt32 numberOfSamplesInWindow = 30;
        UInt32 myAverWindowSize = 5;

        UInt64 maxRate;
        Sample[] mySamples;                     // contains all samples in the current window

        /// <summary>
        /// Defines number of measurements to be averaged.
        /// 
        /// This property has no effect and is only defined for safety.
        /// </summary>
        public UInt32 AveragingWindowSize
        {
            get
            {
                return myAverWindowSize;
            }
            set
            {
                myAverWindowSize = value;
            }
        }

        /// <summary>
        /// Defines number of samples to be displayed in the current window.
        /// </summary>
        public UInt32 NumberOfSamplesInWindow
        {
            get
            { return numberOfSamplesInWindow; }
            set
            {
                numberOfSamplesInWindow = value;
                // Replacing the array drops every stored sample, so each resize starts from an
                // all-zero window; myIndex is not reset and may point past the new length until
                // the next AddSample wraps it.
                mySamples = new Sample[numberOfSamplesInWindow];
            }
        }

        /// <summary>
        /// Current index inside the actual window.
        /// May not exceed windowSize
        /// </summary>
        public UInt32 Index
        {
            get { return myIndex; }
            set { myIndex = value; }
        }

        /// <summary>
        /// Maximum value of the sample in bits per second;
        /// values stored in read-only format.
        /// </summary>
        public UInt64 MaxRate
        {
            get { return maxRate; }
        }

        /// <summary>
        /// Maximum value of the sample in kbits per second.
        /// </summary>
        public UInt64 MaxRateKbps
        {
            get { return PresenterUtilities.ConvertBpsToKbps(maxRate); }
        }

        /// <summary>
        /// Maximum value of the sample in bits per second;
        /// values rounded to hundreds kbps.
        /// </summary>
        public UInt64 RoundedMaxRate
        {
            get
            {
                UInt64 roundedResult = 0;
                // Rounds up to the next multiple of 100 in bits per second, e.g. 1234 becomes 1300
                // and 1200 stays 1200.
                UInt64 remainder = maxRate % 100;
                if (remainder != 0)
                {
                    roundedResult = maxRate - remainder + 100;
                }
                else
                {
                    roundedResult = maxRate;
                }
                return roundedResult;
            }
        }

        /// <summary>
        /// Maximum value of the sample in kbits per second.
        /// </summary>
        public UInt64 RoundedMaxRateKbps
        {
            get
            {
                UInt64 roundedResult = 0;
                // Rounds the kbps value up to the next multiple of 100, e.g. 2345 kbps becomes
                // 2400, so the chart's top line is a round figure.
                UInt64 remainder = MaxRateKbps % 100;
                if (remainder != 0)
                {
                    roundedResult = MaxRateKbps - remainder + 100;
                }
                else
                {
                    roundedResult = MaxRateKbps;
                }
                return roundedResult;
            }
        }

        /// <summary>
        /// Formatted (rounded) maximum value of the downlink data rate (kbit/s).
        /// </summary>
        public string FormattedRoundedMaxRateKbps
        {
            get
            {
                return PresenterUtilities.FormatKbpsValue(RoundedMaxRateKbps);
            }
        }

        /// <summary>
        /// Formatted (rounded) median value of the downlink data rate (kbit/s).
        /// </summary>
        public string FormattedRoundedMedianRateKbps
        {
            get
            {
                // The median label is half of the rounded maximum, e.g. 2400 kbps gives 1200,
                // rather than a value computed from the samples.
                return PresenterUtilities.FormatKbpsValue(RoundedMaxRateKbps / 2);
            }
        }

        /// <summary>
        /// Reference to the current histogram view
        /// </summary>
        internal IHistogramView View
        {
            get { return myView; }
        }

        /// <summary>
        /// Reference to the presenter core.
        /// </summary>
        public PresenterCore PresenterCore
        {
            get { return myPresenter.PresenterCore; }
        }

        /// <summary>
        /// Creates a new instance of the HistogramPresenter class.
        /// </summary>
        /// <param name="presenter">
        /// Reference to the parent presenter.
        /// </param>
        internal HistogramPresenter(PerformancePresenter presenter)
        {
            myPresenter = presenter;

            //Initially 200 samples are kept and histogram shows only last 30
            numberOfSamplesInWindow = 200;
            myAverWindowSize = 5;

            // Samples queue
            mySamples = new Sample[numberOfSamplesInWindow];
        }

        /// <summary>
        /// Returns the rate at a given index.
        /// </summary>
        /// <param name="index">
        /// Index.
        /// </param>
        /// <returns>
        /// Requested rate.  Returns 0 for an invalid index.
        /// </returns>
        public UInt64 GetRateAtIndex(UInt32 index)
        {
            // Guards against reading past the array; also covers an index left beyond a shrunken
            // window.
            if (index < numberOfSamplesInWindow)
            {
                return mySamples[index].Rate;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Erase data
        /// </summary>
        public void Erase()
        {
            // A fresh array zeroes all samples and maxRate is cleared; myIndex is kept as it was.
            mySamples = new Sample[numberOfSamplesInWindow];
            maxRate = 0;
            myView.Synchronize();
        }

        /// <summary>
        /// Start histogram
        /// </summary>
        public void Start()
        {
            Log.Presenter("Histogram Start");

            if (myView == null)
            {
                // The view is created once and reused on each Start until Stop clears it.
                myView = myPresenter.PresenterCore.ViewCore.HistogramView(this);
            }

            myView.Start();
        }

        /// <summary>
        /// Stop histogram
        /// </summary>
        public void Stop()
        {
            // Erase calls Synchronize on the view, so it has to run before the view reference is
            // cleared.
            Erase();
            myView.Stop();
            myView = null;
        }

        /// <summary>
        /// Adds sample to the histogram
        /// </summary>
        /// <param name="rate">Sample value</param>
        internal void AddSample(UInt64 rate)
        {
            // with each new value:
            // Discard older measurement
            // Keep new measurement
            // Find max over new set

            if (myView == null)
            {
                return;
            }
            // The index is advanced before writing, so the first sample after construction lands
            // in slot 1, not 0. The modulo wraps it round the ring, e.g. with 200 slots index 199
            // goes to 0 and overwrites the oldest sample.
            myIndex = (myIndex + 1) % numberOfSamplesInWindow;      // Get the real index
            mySamples[myIndex].Rate = rate;                         // Get a sample

            // Get the maximum
            maxRate = 0;
            foreach (Sample sample in mySamples)
            {
                if (maxRate < sample.Rate)
                {
                    maxRate = sample.Rate;
                }
            }

            myView.Synchronize();
        }

    }
}
