using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Galrimex.Communication.Protocol
{
    /// <summary>
    /// A TCP connection that the protocols build on: a server that listens on a port and serves one
    /// client at a time, or a client that connects to ip:port. Open starts it and keeps the
    /// connection up (a lost client connects anew, a server waits for the next client) until Close.
    /// Reading is asked for with Read; the bytes arrive in Received on the connection's thread.
    /// </summary>
    public abstract class TCP
    {
        public delegate void DiagnosticEvent(string message);
        public event DiagnosticEvent Diagnostic;

        public delegate void SocketDataReceivedEvent(byte[] data);
        public event SocketDataReceivedEvent SocketDataReceived;

        protected const int MAXBUFFERSIZE = 65536;
        private const int RECONNECTINTERVAL = 1000;

        protected int port;
        private readonly string ip;
        protected bool server;
        protected bool keepalive;

        private readonly bool bufferEnabled;
        private readonly ConcurrentQueue<byte[]> queue = new ConcurrentQueue<byte[]>();
        private readonly object sync = new object();
        private readonly object readSync = new object();
        private readonly object writeSync = new object();
        private volatile bool open;
        private volatile bool reconnectNow;
        private volatile int generation;
        private int readCount;
        private volatile Socket socket;
        private TcpListener listener;

        protected TCP(int port, bool bufferEnabled)
        {
            this.port = port;
            this.bufferEnabled = bufferEnabled;
            server = true;
        }

        protected TCP(int port, string ip, bool bufferEnabled)
        {
            this.port = port;
            this.ip = ip;
            this.bufferEnabled = bufferEnabled;
        }

        public abstract bool Send(string message);

        public abstract bool Send(byte[] data);

        public abstract void ConnectionEstablished();

        public virtual void ConnectionLost()
        {
        }

        protected abstract void Received(byte[] data, int length);

        protected virtual void ChangingState(States state)
        {
        }

        /// <summary>
        /// Starts listening (server) or connecting (client); does nothing while already open.
        /// </summary>
        public void Open()
        {
            lock (sync)
            {
                if (open) return;
                open = true;
                var current = ++generation;
                new Thread(() => Run(current)) { IsBackground = true, Name = "TCP " + port }.Start();
            }
        }

        /// <summary>
        /// Closes the connection, and the listener of a server, for good.
        /// </summary>
        public void Close()
        {
            Disconnect(false);
        }

        /// <summary>
        /// Closes the connection; with reconnect, a client connects anew and a server waits for
        /// the next client, otherwise the whole TCP is closed.
        /// </summary>
        protected void Disconnect(bool reconnect)
        {
            if (!reconnect)
            {
                TcpListener l;
                lock (sync)
                {
                    open = false;
                    l = listener;
                    listener = null;
                }
                l?.Stop();
            }
            Drop(null);
            if (!reconnect) ChangingState(States.Idle);
        }

        /// <summary>
        /// Drops the connection and opens it again; with immediately, a client connects anew
        /// without waiting the reconnect interval.
        /// </summary>
        protected void Reestablish(bool immediately)
        {
            reconnectNow = immediately;
            Disconnect(true);
        }

        /// <summary>
        /// Asks for exactly count bytes; Received gets them once they have all arrived.
        /// </summary>
        protected void Read(int count)
        {
            lock (readSync)
            {
                readCount = count;
                Monitor.PulseAll(readSync);
            }
        }

        /// <summary>
        /// Sends the bytes; without a connection they are queued when buffering is enabled.
        /// </summary>
        protected bool Write(byte[] data)
        {
            var s = socket;
            if (s == null)
            {
                if (!bufferEnabled) return false;
                queue.Enqueue(data);
                return true;
            }
            try
            {
                lock (writeSync)
                {
                    var sent = 0;
                    while (sent < data.Length)
                        sent += s.Send(data, sent, data.Length - sent, SocketFlags.None);
                }
                return true;
            }
            catch (Exception e)
            {
                NotifyDiagnostic("(port = " + port + "): " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends what was queued while there was no connection, in order; without a connection the
        /// queue is left as it is.
        /// </summary>
        protected void EmptyQueue()
        {
            while (socket != null && queue.TryDequeue(out var data))
                Write(data);
        }

        protected void NotifyDiagnostic(string message)
        {
            try
            {
                Diagnostic?.Invoke(message);
            }
            catch
            {
            }
        }

        protected void NotifySocketDataRecived(byte[] data)
        {
            try
            {
                SocketDataReceived?.Invoke(data);
            }
            catch (Exception e)
            {
                NotifyDiagnostic("(port = " + port + "): " + e.Message);
            }
        }

        /// <summary>
        /// Whether the thread started by the Open that made this generation still serves the TCP;
        /// after Close and Open, the thread started before stops.
        /// </summary>
        private bool Serving(int current) => open && generation == current;

        private void Run(int current)
        {
            while (Serving(current))
            {
                Socket s;
                try
                {
                    if (server)
                    {
                        TcpListener l;
                        lock (sync)
                        {
                            if (!Serving(current)) break;
                            if (listener == null)
                            {
                                var started = new TcpListener(IPAddress.Any, port);
                                started.Start();
                                listener = started;
                                ChangingState(States.Listening);
                            }
                            l = listener;
                        }
                        s = l.AcceptSocket();
                    }
                    else
                    {
                        ChangingState(States.Connecting);
                        s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        s.Connect(ip, port);
                    }
                }
                catch (Exception e)
                {
                    if (!Serving(current)) break;
                    ChangingState(States.Failed);
                    NotifyDiagnostic("(port = " + port + "): " + e.Message);
                    Thread.Sleep(RECONNECTINTERVAL);
                    continue;
                }
                Serve(s, current);
                if (!server && Serving(current) && !reconnectNow) Thread.Sleep(RECONNECTINTERVAL);
                reconnectNow = false;
            }
        }

        private void Serve(Socket s, int current)
        {
            lock (sync)
            {
                if (!Serving(current))
                {
                    s.Close();
                    return;
                }
                socket = s;
            }
            Read(0);
            ChangingState(States.Connected);
            ConnectionEstablished();
            try
            {
                while (socket == s)
                {
                    int count;
                    lock (readSync)
                    {
                        while (readCount <= 0 && socket == s)
                            Monitor.Wait(readSync, 100);
                        count = readCount;
                        readCount = 0;
                    }
                    if (count <= 0) break;

                    var buffer = new byte[count];
                    var received = 0;
                    while (received < count)
                    {
                        var n = s.Receive(buffer, received, count - received, SocketFlags.None);
                        if (n == 0) throw new SocketException((int)SocketError.ConnectionReset);
                        received += n;
                    }
                    Received(buffer, count);
                }
            }
            catch (Exception e)
            {
                if (socket == s) NotifyDiagnostic("(port = " + port + "): " + e.Message);
            }
            Drop(s);
        }

        /// <summary>
        /// Closes the given connection, or the current one when s is null, and tells the
        /// protocol once.
        /// </summary>
        private void Drop(Socket s)
        {
            lock (sync)
            {
                if (socket == null || (s != null && socket != s)) return;
                s = socket;
                socket = null;
            }
            lock (readSync) Monitor.PulseAll(readSync);
            try
            {
                s.Close();
            }
            catch
            {
            }
            ChangingState(States.Disconnected);
            ConnectionLost();
        }
    }
}
