/*
 * Flash memory settings page adding free-memory and restore-install commands to
 * ISettingsSubPresenter.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	public interface ISettingsFlashPresenter : ISettingsSubPresenter
	{
		void ClickButtonFreeMemory();
		void ClickButtonRestoreInstall();
	}
}
