/*
 * Message writing window contract: start and stop it, resynchronise the whole window or only the
 * message, and focus the body.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface IWriteMessageView
    {
        void Start();
        void Stop();
        void SetBodyFocus();
        void Synchronize();
        void SynchronizeMessage();
    }
}
