/*
 * Main window contract: lifecycle and window-state calls, Restart at a pixel position, exit
 * confirmation, and popups for PIN, RAS, CME and W-disable errors.
 */
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	public interface IMainView
	{
		void Exit();
		void Stop();
		void Start();
		void Restart(int pixelX, int pixelY);
		void Hide();
		void Minimize();
		void Normalize();
		void Synchronize();
		void PopupWrongPin();
		bool ConfirmExitRequest();
		void PopupRasError(uint code);
		void PopupCmeeError(CmeeErrorCodes code);
		void PopupWDisableWarning();
	}
}
