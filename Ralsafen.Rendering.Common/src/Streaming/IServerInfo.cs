/*
 * Exposes read-only server version and client id strings to callers.
 */
namespace Ralsafen.Rendering.Common.Streaming
{
    public interface IServerInfo
    {
        string ServerVersion
        {
            get;
        }

        string ClientId
        {
            get;
        }
    }
}
