/*
 * Creates a connection for the given integer id.
 */
namespace Ralsafen.Interfaces.Communication
{
    public interface ICommunicationService
    {
        IConnection Create(int id);
    }
}
