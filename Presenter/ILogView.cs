/*
 * Log view contract: Start, Synchronize, and appending or replacing text output.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ILogView
    {
        void Start();
        void Synchronize();
        void AppendTxtOutput(string txt);
        void SetTxtOutput(string txt);
    }
}
