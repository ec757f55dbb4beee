using System.Windows.Forms;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	/// <summary>
	/// Lifetime commands plus error display for the PUK window.
	/// </summary>
	public interface IPukLockView
	{
		// UCB methods
		void	Start();
		void	Stop();
		void	Synchronize();
	
		// public commands from presenter
		void ShowEntryError(PukLockEntryErrors whichError);
	}
}
