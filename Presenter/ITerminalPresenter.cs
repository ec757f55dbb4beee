/*
 * Presenter contract for a command terminal window. It takes command text, key presses, Send,
 * Clear, Close and show-all toggles from the view, which reads SendEnabled and ShowAll back.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ITerminalPresenter 
    {
        void ClickButtonClose();
        bool SendEnabled { get; }
        bool ShowAll { get; }
        void ClickCheckBoxShowAll(bool flag); 
        void ClickButtonSend();
        void ClickButtonClear();
        bool PressKey(char key);
        void SetTextCommand(string text);
        
        PresenterCore PresenterCore { get; }
    }
}
