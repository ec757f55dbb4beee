/*
 * Declares a one-method contract for views that load custom images.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public interface ICustomizableView
    {
        void LoadCustomImages();
    }
}
