/*
 * Reports a websocket client connecting, with its id and route. The constructor takes clientId
 * first and route second.
 */
using System;

namespace Ralsafen.WebApi.Websockets
{
    public class ClientConnectedEventArgs : EventArgs
    {
        public ClientConnectedEventArgs(string clientId, string route)
        {
            this.Route = route;
            this.ClientId = clientId;
        }

        public string ClientId { get; set; }

        public string Route { get; set; }
    }
}
