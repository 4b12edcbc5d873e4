/*
 * Byte-message transport keyed by string ids; receive and connection handlers and the logger are
 * set by method calls, not events.
 */
using System;
using Ralsafen.Rendering.Interfaces.Logging;

namespace Ralsafen.Rendering.Interfaces.Streaming
{
  public interface IGraphicsConnectionManager
  {
    void SetReceiveHandler(Action<byte[], string> bytesReceived);

    void SetLogger(ILogger logger);

    void SetConnectionHandlers(
      Action<string> connectionOpened,
      Action<string> connectionClosed);

    bool Send(byte[] bytes, string receiverId);
  }
}
