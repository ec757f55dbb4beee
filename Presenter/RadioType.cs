/*
 * Radio kinds. Unknown is first and so is the default value.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public enum RadioType { Unknown, Gsm }
}
