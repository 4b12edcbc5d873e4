/*
 * One websocket client on a route. SendObject and SendRaw both tag the payload with a message type
 * id and return a Task.
 */
using System.Threading.Tasks;

namespace Ralsafen.WebApi.Websockets
{
    public interface IWebSocketConnection
    {
        string Route { get; }

        string ClientId { get; set; }

        string RemoteIp { get; }

        Task SendObject(string messageTypeId, object obj);

        Task SendRaw(string messageTypeId, byte[] data);
    }
}
