/*
 * Declares a one-method contract for views that set localizable resources.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ILocalizableView
    {
        void SetLocalizableResources();
    }
}
