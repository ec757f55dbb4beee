/*
 * Declares view start, stop, refresh and an invalid-password popup.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	public interface IConnectionPasswordView
	{
		void Start();
		void Stop();
		void Synchronize();
		void PopupInvalidPasswordMessage();
	}
}
