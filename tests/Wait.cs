using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    internal static class Wait
    {
        /// <summary>
        /// Polls the condition for up to ten seconds and returns its last value.
        /// </summary>
        public static bool Until(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(10);
            bool done;
            while (!(done = condition()) && DateTime.Now < end) Thread.Sleep(10);
            return done;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
