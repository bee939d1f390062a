/*
 * Password change results; Succeeded is zero, and the two failures follow as 1 and 2.
 */
namespace Ixvoto.Enums
{
    public enum PasswordChangeResult
    {
        Succeeded = 0,
        WrongPreviousPassword,
        NewPasswordMistyping
    }
}
