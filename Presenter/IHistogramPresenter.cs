using System;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	// Interface specification for the IHistogramPresenter class

	public interface IHistogramPresenter
    {

        /// <summary>
        /// Size of the sample window; valid GetRateAtIndex indexes follow from it.
        /// </summary>
        uint NumberOfSamplesInWindow { get;} 
        /// <summary>
        /// Current position within the sample window.
        /// </summary>
        uint Index { get; }
        /// <summary>
        /// Two scales of the peak rate; the Rounded variants give a rounded top value for the
        /// histogram scale.
        /// </summary>
        ulong MaxRate { get; }
        ulong MaxRateKbps { get; }
        ulong RoundedMaxRate { get; }
        ulong RoundedMaxRateKbps { get; }
        /// <summary>
        /// Ready-to-show text, so the view never formats rates itself.
        /// </summary>
        string FormattedRoundedMaxRateKbps { get; }
        string FormattedRoundedMedianRateKbps { get; }

        /// <summary>
        /// Rate of one sample by index within the window.
        /// </summary>
        ulong GetRateAtIndex(uint index);

        // implement public get property of PresenterCore object

        PresenterCore PresenterCore { get; }
    }
}
