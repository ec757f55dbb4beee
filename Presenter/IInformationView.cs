/*
 * Information view contract of three calls: Start, Stop and Synchronize.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	public interface IInformationView
	{
		void Start();
		void Stop();
		void Synchronize();
	}
}
