/*
 * Keys for miscellaneous text, here the application name and the exit confirmation.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public enum MiscMessages { ApplicationName, ConfirmExitText }
}
