/*
 * Histogram view contract limited to Start, Stop and Synchronize calls.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
	public interface IHistogramView
	{
		void	Start();
		void	Stop();
		void	Synchronize();
	}
}
