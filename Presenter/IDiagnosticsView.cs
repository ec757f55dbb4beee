/*
 * Diagnostics view contract limited to Start, Stop and Synchronize calls.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	public interface IDiagnosticsView
	{
		void Start();
		void Stop();
		void Synchronize();
	}
}
