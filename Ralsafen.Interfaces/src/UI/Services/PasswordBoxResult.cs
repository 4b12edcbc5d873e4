/*
 * Cancel is 0 and Ok is 1 by declaration order, so default(PasswordBoxResult) is Cancel.
 */
namespace Ralsafen.Interfaces.UI.Services
{
    public enum PasswordBoxResult
    {
        Cancel,

        Ok
    }
}
