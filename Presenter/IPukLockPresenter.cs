namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	/// <summary>
	/// PUK unlock: one command takes the PUK and the new PIN typed twice.
	/// </summary>
	public interface IPukLockPresenter
	{
		// public UCB commands
		int		NumRetries{ get; }

		//UI commands
		void ClickEnterButton(string puk, string pin1, string pin2);

		// implement public get property of PresenterCore object
		PresenterCore PresenterCore { get;}

		/// <summary>
		/// Called when the window closes.
		/// </summary>
		void	FormClosing();

	}
}
