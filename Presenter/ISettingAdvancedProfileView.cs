/*
 * Advanced profile settings view with Start, Stop and Synchronize only.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	public interface ISettingAdvancedProfileView 
	{
		void Start();
		void Stop();
		void Synchronize();
	}
}
