/*
 * Usage window contract: start, stop, and resynchronise the window from its presenter.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface IUsageView
    {
        void Start();
        void Stop();
        void Synchronize();
    }
}
