using System;
using Ralsafen.Rendering.Interfaces.Logging;
using Ralsafen.Rendering.Interfaces.Streaming;

namespace Example
{
    /// <summary>
    /// The application's part of scene streaming, done in-process: the server's connection manager
    /// and the client's web socket of one connection, handing each side's bytes to the other. Like
    /// a socket, it hands the client one message at a time.
    /// </summary>
    public class InProcessConnection : IGraphicsConnectionManager, IWebSocket
    {
        private Action<byte[], string> serverReceived;
        private Action<string> connectionOpened;
        private Action<string> connectionClosed;
        private Action<byte[]> clientReceived;
        private readonly object clientSync = new object();

        public string ClientId { get; }

        public event EventHandler OnOpen;
        public event EventHandler OnClose;

        public InProcessConnection(string clientId)
        {
            ClientId = clientId;
        }

        public void Open()
        {
            connectionOpened?.Invoke(ClientId);
            OnOpen?.Invoke(this, EventArgs.Empty);
        }

        public void SetReceiveHandler(Action<byte[], string> bytesReceived) => serverReceived = bytesReceived;

        public void SetLogger(ILogger logger)
        {
        }

        public void SetConnectionHandlers(Action<string> opened, Action<string> closed)
        {
            connectionOpened = opened;
            connectionClosed = closed;
        }

        bool IGraphicsConnectionManager.Send(byte[] bytes, string receiverId)
        {
            if (receiverId != ClientId || clientReceived == null) return false;
            lock (clientSync) clientReceived(bytes);
            return true;
        }

        public void SetBytesReceivedHandler(Action<byte[]> bytesReceived) => clientReceived = bytesReceived;

        bool IWebSocket.Send(byte[] bytes)
        {
            if (serverReceived == null) return false;
            serverReceived(bytes, ClientId);
            return true;
        }

        public void Close()
        {
            connectionClosed?.Invoke(ClientId);
            OnClose?.Invoke(this, EventArgs.Empty);
        }
    }
}
