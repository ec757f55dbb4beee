/*
 * Declares Start and Synchronize plus appending or replacing text output; no Stop.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface IIoctlView
    {
        void Start();
        void Synchronize();
        void AppendTxtOutput(string txt);
        void SetTxtOutput(string txt);
    }
}
