/*
 * Result of a password prompt: an id, the password text and the Ok or Cancel choice.
 */
namespace Ralsafen.Interfaces.UI.Services
{
    public interface IPasswordResult
    {
        string Id { get; set; }

        string Password { get; set; }

        PasswordBoxResult PasswordBoxResult { get; set; }
    }
}
