namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	// Interface specification for the IPerformancePresenter class
	
	public interface IPerformancePresenter 
	{

		// UI commands
		void	ClickButtonClose();
		/// <summary>
		/// OK and Close are separate; Clear resets the collected statistics.
		/// </summary>
		void	ClickButtonOk();
		void	ClickButtonClear();

		// Get properties
		string  RxFormattedTotal { get;} 
		/// <summary>
		/// Every value is preformatted text, for receive and transmit alike.
		/// </summary>
		string  RxFormattedRate { get;} 
		string  RxFormattedRoundedMaxRate { get;} 
		string  RxFormattedRoundedMedianRate { get;} 
			
		string  TxFormattedTotal { get; } 
		string  TxFormattedRate { get; }
		string  TxFormattedRoundedMaxRate { get; } 
		string  TxFormattedRoundedMedianRate { get; } 

		/// <summary>
		/// Formatted time of the current connection.
		/// </summary>
		string ConnectionDuration { get; }

		/// <summary>
		/// One histogram view per direction.
		/// </summary>
		IHistogramView RxHistogramView { get;}
		IHistogramView TxHistogramView { get;} 

		void CenterOnMainView();

		// implement public get property of PresenterCore object
		PresenterCore PresenterCore { get;}
	}
}
