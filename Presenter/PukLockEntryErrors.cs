/*
 * Errors from PUK, PIN and phone lock code entry: length errors, the 12 mismatches, incorrect
 * codes, PukDisableImminent and UnknownError.
 */
namespace Gardetix.TeldaLor.Pcsw.Presenter
{
    public enum PukLockEntryErrors
    {
        PukLengthError,
        PinLengthError,
        Pin12Mismatch,
        PhoneLockCodeLengthError,
        PhoneLockCode12Mismatch,
        PukDisableImminent,
        UnknownError,
        PinIncorrect,
        PhoneLockCodeIncorrect
    }
}
