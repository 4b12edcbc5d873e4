/*
 * A byte-level socket with open and close events, a settable receive handler, Send and Close.
 */
using System;

namespace Ralsafen.Rendering.Interfaces.Streaming
{
  public interface IWebSocket
  {
    event EventHandler OnOpen;

    event EventHandler OnClose;

    void SetBytesReceivedHandler(Action<byte[]> bytesReceived);

    bool Send(byte[] bytes);

    void Close();
  }
}
