/*
 * Performance view contract of three calls: Start, Stop and Synchronize.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	public interface IPerformanceView
	{
		// Public methods
		void Start();
		void Stop();
		void Synchronize();
	}
}
