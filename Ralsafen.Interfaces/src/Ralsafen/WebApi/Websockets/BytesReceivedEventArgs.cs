/*
 * Bytes received from a websocket client, tagged with the client id.
 */
using System;

namespace Ralsafen.WebApi.Websockets
{
    public class BytesReceivedEventArgs : EventArgs
    {
        public string ClientId { get; set; }

        public byte[] Data { get; set; }
    }
}
