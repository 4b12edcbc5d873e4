using System;
using System.Collections.Generic;

namespace Ralsafen.WebApi.Websockets
{
    /// <summary>
    /// Represents the main interface when creating websocket manager,
    /// which has responsibility to manage communication with multiple
    /// clients on its normal route.
    /// </summary>
    public interface IWebsocketRouteManager
    {
        /// <summary>
        /// Connect and disconnect use the same argument type.
        /// </summary>
        event EventHandler<ClientConnectedEventArgs> OnClientConnected;

        event EventHandler<ClientConnectedEventArgs> OnClientDisconnected;

        /// <summary>
        /// Incoming data arrives as bytes, and the handler does any parsing.
        /// </summary>
        event EventHandler<BytesReceivedEventArgs> OnBytesReceived;

        string Route { get; }

        /// <summary>
        /// Read-only here; set by the implementation.
        /// </summary>
        bool UseAuthorization { get; }

        bool HasConnectedClients { get; }

        /// <summary>
        /// Determines whether a connection request to this route is allowed.
        /// </summary>
        /// <param name="request">The connection request.</param>
        /// <returns>True if connection is allowed.</returns>
        bool IsConnectionAllowed(object request);

        /// <summary>
        /// A read-only view of the clients currently registered on this route.
        /// </summary>
        IReadOnlyCollection<IWebSocketConnection> Clients { get; }

        /// <summary>
        /// Contains the key-value pair for filtering incoming requests.
        /// If the client's request parameters are not the same as specified
        /// here, then the connection should not be accepted.
        /// </summary>
        IDictionary<string, string> ClientFilter { get; }

        /// <summary>
        /// Register and Unregister change which clients Send and SendRaw reach.
        /// </summary>
        void Register(IWebSocketConnection connection);

        void Unregister(IWebSocketConnection connection);

        /// <summary>
        /// Serializes the object and sends it to the proper route. Should be serializable.
        /// </summary>
        /// <remarks>Sending to all clients on the defined route.</remarks>
        /// <param name="messageTypeId">The message type identifier.</param>
        /// <param name="obj">The object.</param>
        bool Send(string messageTypeId, object obj);

        /// <summary>
        /// Sends raw data, would behave similar to "Send" but client would have to parse data manually.
        /// </summary>
        /// <param name="messageTypeId">The message type identifier.</param>
        /// <param name="bytes">The bytes.</param>
        /// <returns>True if successfully sent.</returns>
        bool SendRaw(string messageTypeId, byte[] bytes);

        /// <summary>
        /// Addresses one client by its ClientId. The bool result reports failure, for example when
        /// no such client exists.
        /// </summary>
        bool SendToClient(string clientId, string messageTypeId, object obj);

        /// <summary>
        /// The raw counterpart of SendToClient; the client has to parse the bytes itself.
        /// </summary>
        bool SendRawToClient(string clientId, string messageTypeId, byte[] bytes);
    }
}
