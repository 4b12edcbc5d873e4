using System;
using Ralsafen.Rendering.Interfaces.Logging;

namespace Ralsafen.WebApi.Websockets
{
    /// <summary>
    /// Keeps one route manager per route string and forwards route-addressed calls to it.
    /// </summary>
    public interface IWebsocketManager
    {
        event EventHandler<ClientConnectedEventArgs> OnClientConnected;

        event EventHandler<ClientConnectedEventArgs> OnClientDisconnected;

        bool UseAuthorization { get; }

        ILogger Logger { get; }

        /// <summary>
        /// Register a route's manager before Send, SendRaw or IsConnectionAllowed use that route.
        /// </summary>
        void RegisterRouteManager(string route, IWebsocketRouteManager manager);

        /// <summary>
        /// Use this where a route may have no manager registered.
        /// </summary>
        bool TryGetRouteManager(string route, out IWebsocketRouteManager routeManager);

        bool HasConnectedClients(string route);

        void Register(IWebSocketConnection connection);

        void Unregister(IWebSocketConnection connection);

        /// <summary>
        /// The request is typed object so the web host type does not appear in this contract.
        /// </summary>
        bool IsConnectionAllowed(string route, object request);

        /// <summary>
        /// Returns bool, so a send to a route that cannot take it reports failure instead of
        /// throwing.
        /// </summary>
        bool Send(string route, string messageTypeId, object obj);

        /// <summary>
        /// Sends raw data, would behave similar to "Send" but client would have to parse data manually.
        /// </summary>
        /// <param name="route">The route.</param>
        /// <param name="messageTypeId">The message type identifier.</param>
        /// <param name="bytes">The bytes.</param>
        /// <returns>True if successfully sent.</returns>
        bool SendRaw(string route, string messageTypeId, byte[] bytes);
    }
}
