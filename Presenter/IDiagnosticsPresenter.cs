using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	// Interface specification for the IDiagnosticsPresenter class

	public interface IDiagnosticsPresenter
	{
		/// <summary>
		/// Close and OK are separate commands, so each can be handled differently.
		/// </summary>
		void ClickButtonClose();
		void ClickButtonOk();
		/// <summary>
		/// Each flag below reports one condition the diagnostics window shows: card, SIM, radio,
		/// network and connection state.
		/// </summary>
		bool IsCardInserted { get;}
		bool IsCardCommunicating { get;}
		bool IsSimInserted { get;}
		bool IsSimUnlocked { get;}
		bool IsRadioOn { get;}
		bool IsRegistered { get;}
		bool IsAttached { get;}
		bool HasConnectionProfile { get;}
		bool IsConnected { get;} 


		/// <summary>
		/// The caller picks the target file name; this contract leaves choosing the path to the
		/// view.
		/// </summary>
		void ClickButtonSaveLog(string fileName);

		/// <summary>
		/// The sender and help page name are passed through; the returned object type is not fixed
		/// by this contract.
		/// </summary>
		object ClickMenuHelp(object sender, string HelpPage);

		// implement public get property of PresenterCore object
		PresenterCore PresenterCore { get;}
	}
}
