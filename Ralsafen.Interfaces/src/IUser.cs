/*
 * Read-only user identity: numeric id, name and email.
 */
namespace Ralsafen.Interfaces
{
    public interface IUser
    {
        int Id { get; }
        string Name { get; }
        string Email { get; }
    }
}
