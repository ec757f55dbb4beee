/*
 * Terminal window contract: start it, resynchronise it, replace or append output text, and add
 * commands to its command box.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ITerminalView
    {
        void Start();
        void Synchronize();
        void SetTxtOutput(string txt);
        void AppendTxtOutput(string txt); 
        void AddStringToCommandTextBox(string command);
    }
}
