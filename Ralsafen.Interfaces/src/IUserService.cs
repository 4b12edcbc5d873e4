/*
 * Looks up a user from a username and password.
 */
namespace Ralsafen.Interfaces
{
    public interface IUserService
    {
        IUser GetUser(string username, string password);
    }
}
