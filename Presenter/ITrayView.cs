/*
 * Tray icon view contract: start, stop, resynchronise, and show balloon text.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ITrayView 
    {
        void Start();
        void Stop();
        void Synchronize(); 
        void ShowBalloon(string text);
    }
}
