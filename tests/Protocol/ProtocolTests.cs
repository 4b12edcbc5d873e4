/*
 * Drives the STXETX, Vitronic and RFC1006 classes over loopback TCP, on a port from Wait.FreePort.
 * Each test runs them against one another or against a raw TcpListener or TcpClient that plays the
 * other side byte by byte. The socket tests hook their events before Open, so nothing raised while
 * connecting is missed, and they poll with Wait.Until rather than sleeping for a fixed time. For
 * the raw RFC1006 peers, ConnectionTpdu and DataTpdu build the frames, and ReadTpkt reads one
 * frame back without its header.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using Galrimex.Communication.Protocol;
using Galrimex.Utils;
using Xunit;

namespace Tests.Protocol
{
    public class ProtocolTests
    {
        /// <summary>
        /// A raw client sends this frame to the Vitronic server. The test expects the server to
        /// answer with the same bytes and not to pass the frame on as a message.
        /// </summary>
        private static readonly byte[] Heartbeat = { 0x02, 0x34, 0x30, 0x7C, 0x31, 0x7C, 0x03, 0x0D };

        /// <summary>
        /// The queue collects messages from whichever thread raises the event while the test polls.
        /// Payloads are decoded as ASCII.
        /// </summary>
        private static ConcurrentQueue<string> Messages(TCP tcp)
        {
            var messages = new ConcurrentQueue<string>();
            tcp.SocketDataReceived += data => messages.Enqueue(Encoding.ASCII.GetString(data));
            return messages;
        }

        [Fact]
        public void StxEtxExchangesMessagesBothWays()
        {
            var port = Wait.FreePort();
            var server = new STXETX(port, false);
            var client = new STXETX(port, "127.0.0.1", true);
            var atServer = Messages(server);
            var atClient = Messages(client);
            // Send before Open is expected to succeed and queue the text. "queued" must reach the
            // server once the connection exists.
            Assert.True(client.Send("queued"));
            server.Open();
            client.Open();
            try
            {
                Assert.True(Wait.Until(() => atServer.Count == 1));
                // The server's Send is retried until it returns true, since it can only succeed
                // once the client has connected.
                Assert.True(Wait.Until(() => server.Send("to client")));
                Assert.True(Wait.Until(() => atClient.Count == 1));
                Assert.Equal("queued", atServer.Single());
                Assert.Equal("to client", atClient.Single());
                // encode frames a payload with a leading 2 and a trailing 3, so {0x61} becomes {2,
                // 0x61, 3}.
                Assert.Equal(new byte[] { 2, 0x61, 3 }, server.encode(new byte[] { 0x61 }));
            }
            finally
            {
                client.Close();
                server.Close();
            }
        }

        [Fact]
        public void ClientReopenedWhileWaitingToReconnectConnectsOnce()
        {
            var port = Wait.FreePort();
            var client = new STXETX(port, "127.0.0.1", false);
            var refused = new ConcurrentQueue<string>();
            client.Diagnostic += refused.Enqueue;
            client.Open();
            var listener = new TcpListener(IPAddress.Loopback, port);
            try
            {
                // With nothing listening yet, the client reports refused connections through
                // Diagnostic. Closing and reopening it while it waits to retry must leave a single
                // connect loop.
                Assert.True(Wait.Until(() => refused.Count > 0));
                client.Close();
                client.Open();
                listener.Start();
                Assert.True(Wait.Until(listener.Pending));
                using (listener.AcceptSocket())
                {
                    // Two seconds leaves time for a second, duplicate connect to arrive. Only one
                    // accepted connection is expected.
                    Thread.Sleep(2000);
                    Assert.False(listener.Pending());
                }
            }
            finally
            {
                client.Close();
                listener.Stop();
            }
        }

        [Fact]
        public void ServerListensOnceItsPortIsFree()
        {
            var port = Wait.FreePort();
            // The blocker holds the port, so the server's first attempt to listen fails and is
            // reported. Once the blocker stops, the server is expected to retry and listen, and
            // the message queued before the client's Open must arrive.
            var blocker = new TcpListener(IPAddress.Any, port);
            blocker.Start();
            var server = new STXETX(port, false);
            var client = new STXETX(port, "127.0.0.1", true);
            var failed = new ConcurrentQueue<string>();
            server.Diagnostic += failed.Enqueue;
            var atServer = Messages(server);
            server.Open();
            try
            {
                Assert.True(Wait.Until(() => failed.Count > 0));
                blocker.Stop();
                client.Send("after");
                client.Open();
                Assert.True(Wait.Until(() => atServer.Count == 1));
            }
            finally
            {
                client.Close();
                server.Close();
            }
        }

        [Fact]
        public void VitronicDeliversMessagesAndAnswersHeartbeats()
        {
            var port = Wait.FreePort();
            var server = new Vitronic("server", port, false, true, 5000);
            var client = new Vitronic("client", port, "127.0.0.1", false, true, 100);
            var atServer = Messages(server);
            var atClient = Messages(client);
            server.Open();
            client.Open();
            try
            {
                Assert.True(Wait.Until(() => client.Send("hello")));
                Assert.True(Wait.Until(() => atServer.Count == 1));
                Assert.True(server.Send("back"));
                Assert.True(Wait.Until(() => atClient.Count == 1));
                // The pause lets any further traffic between the two sides arrive, so the
                // exact-list asserts below would catch anything extra surfacing as a message.
                System.Threading.Thread.Sleep(300);
                Assert.Equal(new[] { "hello" }, atServer);
                Assert.Equal(new[] { "back" }, atClient);
            }
            finally
            {
                // Only the client is closed here. The server stays open to accept the raw
                // connection below.
                client.Close();
            }

            using (var raw = new TcpClient("127.0.0.1", port))
            {
                var stream = raw.GetStream();
                stream.Write(Heartbeat, 0, Heartbeat.Length);
                var answer = new byte[Heartbeat.Length];
                var read = 0;
                stream.ReadTimeout = 5000;
                while (read < answer.Length) read += stream.Read(answer, read, answer.Length - read);
                Assert.Equal(Heartbeat, answer);
                // The heartbeat must not be delivered as a message, so "hello" stays the only
                // entry.
                Assert.Single(atServer);
            }
            server.Close();
        }

        /// <summary>
        /// Connection ID 5 is checked on the server side in Rfc1006ConnectsAndSplitsLongMessages.
        /// SendConnectionRequest is set on the side expected to open the RFC1006 connection.
        /// </summary>
        private static SocketInfoRFC1006 Info(string local, string remote, bool request) => new SocketInfoRFC1006
        {
            LocalTSAP = local, RemoteTSAP = remote, ConnectionID = 5, SendConnectionRequest = request,
        };

        /// <summary>
        /// Counts the frames with 0xF0 in their second byte. That is the layout DataTpdu builds
        /// after the 4-byte header, so Received is taken to get frames without that header.
        /// </summary>
        private class CountingRFC1006 : RFC1006
        {
            public int DataTpdus;

            public CountingRFC1006(int port, SocketInfoRFC1006 info) : base(port, false, info)
            {
            }

            protected override void Received(byte[] data, int length)
            {
                if (data[1] == 0xF0) DataTpdus++;
                base.Received(data, length);
            }
        }

        [Fact]
        public void Rfc1006ConnectsAndSplitsLongMessages()
        {
            var port = Wait.FreePort();
            // The server's own TSAP is given in the "0x10 0x01" form, and the client's confirm
            // then shows it as the bytes 0x10, 0x01. The TSAP "CLIENT" travels as ASCII.
            var server = new CountingRFC1006(port, Info("0x10 0x01", "CLIENT", false));
            var clientInfo = Info("CLIENT", "0x10 0x01", true);
            var client = new RFC1006(port, "127.0.0.1", true, clientInfo);
            RFC1006.ConnectionArgs requested = null, confirmed = null;
            server.ConnectionRequest += args => requested = args;
            client.ConnectionConfirmed += args => confirmed = args;
            var atServer = Messages(server);
            var atClient = Messages(client);
            // MaxTPDUBytes of 'x' plus "end" cannot fit in one frame. The test expects exactly two
            // data frames, reassembled into the original text. The message is sent before Open and
            // queued until the connection is up.
            var longMessage = new string('x', clientInfo.MaxTPDUBytes) + "end";
            client.Send(longMessage);
            server.Open();
            client.Open();
            try
            {
                Assert.True(Wait.Until(() => confirmed != null));
                // The request carries the client's connection ID, and its own TSAP arrives as
                // LocalTSAP in the server's event arguments.
                Assert.Equal(5, requested.ConnectionID);
                Assert.Equal("CLIENT", Encoding.ASCII.GetString(requested.LocalTSAP));
                Assert.Equal(new byte[] { 0x10, 0x01 }, confirmed.RemoteTSAP);
                Assert.True(Wait.Until(() => atServer.Count == 1));
                Assert.Equal(longMessage, atServer.Single());
                Assert.Equal(2, server.DataTpdus);

                server.Send("short");
                Assert.True(Wait.Until(() => atClient.Count == 1));
                Assert.Equal("short", atClient.Single());
            }
            finally
            {
                client.Close();
                server.Close();
            }
        }

        [Fact]
        public void Rfc1006ServerRejectsAWrongTsap()
        {
            var port = Wait.FreePort();
            var server = new RFC1006(port, false, Info("SERVER", "CLIENT", false));
            var client = new RFC1006(port, "127.0.0.1", false, Info("OTHER", "SERVER", true));
            var requested = false;
            var diagnostics = new ConcurrentQueue<string>();
            server.ConnectionRequest += args => requested = true;
            server.Diagnostic += diagnostics.Enqueue;
            server.Open();
            client.Open();
            try
            {
                // The client's local TSAP "OTHER" is not the "CLIENT" the server expects. The
                // server must report a diagnostic naming the TSAP and never raise
                // ConnectionRequest.
                Assert.True(Wait.Until(() => diagnostics.Any(d => d.Contains("TSAP"))));
                Assert.False(requested);
            }
            finally
            {
                client.Close();
                server.Close();
            }
        }

        /// <summary>
        /// Bytes 2 and 3 of the header hold the total length, header included, high byte first. For
        /// example, a header 3,0,0,20 is followed by 16 frame bytes.
        /// </summary>
        private static byte[] ReadTpkt(NetworkStream stream)
        {
            var header = new byte[4];
            var read = 0;
            while (read < 4) read += stream.Read(header, read, 4 - read);
            var tpdu = new byte[Converting.Bytes2Int16(header[2], header[3]) - 4];
            for (read = 0; read < tpdu.Length;) read += stream.Read(tpdu, read, tpdu.Length - read);
            return tpdu;
        }

        /// <summary>
        /// The default code is the one the raw listener sends back as its confirm, while
        /// RequestedPeer passes 0xE0 for its request. The called TSAP follows the 0xC1 byte and the
        /// calling TSAP follows 0xC2, each after its length.
        /// </summary>
        private static byte[] ConnectionTpdu(string calledTsap, string callingTsap, byte code = 0xD0)
        {
            var tpdu = new List<byte> { 0, code, 0, 0, 0, 5, 0, 0xC0, 1, 10, 0xC1, (byte)calledTsap.Length };
            tpdu.AddRange(Encoding.ASCII.GetBytes(calledTsap));
            tpdu.AddRange(new[] { (byte)0xC2, (byte)callingTsap.Length });
            tpdu.AddRange(Encoding.ASCII.GetBytes(callingTsap));
            // The first byte counts the bytes after itself. For "SERVER" and "CLIENT" the list has
            // 12+6+2+6 = 26 bytes, so the first byte is 25 and the header's length byte is 30.
            tpdu[0] = (byte)(tpdu.Count - 1);
            return new byte[] { 3, 0, 0, (byte)(tpdu.Count + 4) }.Concat(tpdu).ToArray();
        }

        [Fact]
        public void Rfc1006ClientReconnectsAfterAWrongConfirmAndKeepsItsQueue()
        {
            var port = Wait.FreePort();
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            var client = new RFC1006(port, "127.0.0.1", true, Info("CLIENT", "SERVER", true));
            var confirmedTsaps = new ConcurrentQueue<string>();
            client.ConnectionConfirmed += args => confirmedTsaps.Enqueue(Encoding.ASCII.GetString(args.RemoteTSAP));
            // The first confirm names "OTHER" instead of the expected "SERVER". The client is
            // expected to drop that connection and connect again, then send the message it queued
            // before Open on the second connection, raising ConnectionConfirmed only for the right
            // confirm.
            client.Send("queued");
            client.Open();
            try
            {
                using (var first = listener.AcceptTcpClient())
                {
                    ReadTpkt(first.GetStream());
                    var wrong = ConnectionTpdu("OTHER", "CLIENT");
                    first.GetStream().Write(wrong, 0, wrong.Length);
                    Assert.True(Wait.Until(listener.Pending));
                    using (var peer = listener.AcceptTcpClient())
                    {
                        var stream = peer.GetStream();
                        stream.ReadTimeout = 10000;
                        ReadTpkt(stream);
                        var right = ConnectionTpdu("SERVER", "CLIENT");
                        stream.Write(right, 0, right.Length);
                        // Skip(3) drops the three bytes in front of the text, laid out as in
                        // DataTpdu.
                        Assert.Equal("queued", Encoding.ASCII.GetString(ReadTpkt(stream).Skip(3).ToArray()));
                        Assert.True(Wait.Until(() => confirmedTsaps.Any()));
                        Assert.Equal(new[] { "SERVER" }, confirmedTsaps);
                    }
                }
            }
            finally
            {
                client.Close();
                listener.Stop();
            }
        }

        /// <summary>
        /// A raw 127.0.0.1 peer that has sent its connection request to an RFC1006 server and read
        /// the confirm.
        /// </summary>
        private static TcpClient RequestedPeer(int port)
        {
            var peer = new TcpClient("127.0.0.1", port);
            var request = ConnectionTpdu("CLIENT", "SERVER", 0xE0);
            peer.GetStream().Write(request, 0, request.Length);
            peer.GetStream().ReadTimeout = 10000;
            ReadTpkt(peer.GetStream());
            return peer;
        }

        /// <summary>
        /// The header's length is the text plus 7: 4 header bytes, then 2, 0xF0 and the last-part
        /// flag, 0x80 or 0. For "fresh", that is 5+7 = 12.
        /// </summary>
        private static byte[] DataTpdu(string text, bool last) =>
            new byte[] { 3, 0, 0, (byte)(text.Length + 7), 2, 0xF0, (byte)(last ? 0x80 : 0) }.Concat(Encoding.ASCII.GetBytes(text)).ToArray();

        [Fact]
        public async Task Rfc1006ServerDropsAPartOfAMessageFromALostConnectionAndStopsSendingOnALostOne()
        {
            var port = Wait.FreePort();
            var server = new RFC1006(port, false, Info("SERVER", "CLIENT", false));
            var atServer = Messages(server);
            server.Open();
            try
            {
                // The first probe waits until the server accepts a complete request. Each probe
                // connection is closed again at once.
                Assert.True(Wait.Until(() => { try { using (RequestedPeer(port)) return true; } catch (SocketException) { return false; } }));
                // This peer sends only a first part, not flagged as last, and then disconnects.
                // The server must discard that part, or "stale" would come before "fresh" from the
                // next peer.
                using (var first = RequestedPeer(port))
                {
                    var part = DataTpdu("stale", false);
                    first.GetStream().Write(part, 0, part.Length);
                }
                using (var second = RequestedPeer(port))
                {
                    var whole = DataTpdu("fresh", true);
                    second.GetStream().Write(whole, 0, whole.Length);
                    Assert.True(Wait.Until(() => atServer.Count == 1));
                    Assert.Equal("fresh", atServer.Single());

                    // 100 KiB needs many frames, so sending is still under way when the peer
                    // closes after reading one. Send is then expected to return false.
                    var sending = Task.Run(() => server.Send(new string('x', 100 * 1024)));
                    ReadTpkt(second.GetStream());
                    second.Close();
                    Assert.False(await sending);
                }
            }
            finally
            {
                server.Close();
            }
        }

        [Fact]
        public void Rfc1006SidesThatBothSendSignsOfLifeDoNotEchoThem()
        {
            var port = Wait.FreePort();
            var serverInfo = Info("SERVER", "CLIENT", false);
            var clientInfo = Info("CLIENT", "SERVER", true);
            // Both sides send signs of life every 200 ms. If each side answered the other's, they
            // would bounce back and forth and the count would climb far past the 20 allowed over
            // about one second.
            serverInfo.SignOfLife = clientInfo.SignOfLife = true;
            serverInfo.SignOfLifeInterval = clientInfo.SignOfLifeInterval = 200;
            var server = new RFC1006(port, false, serverInfo);
            var client = new RFC1006(port, "127.0.0.1", false, clientInfo);
            var signs = 0;
            server.SignOfLife += args => Interlocked.Increment(ref signs);
            server.Open();
            client.Open();
            try
            {
                Assert.True(Wait.Until(() => signs > 0));
                Thread.Sleep(1000);
                Assert.InRange(signs, 1, 20);
            }
            finally
            {
                client.Close();
                server.Close();
            }
        }

        [Fact]
        public void ConvertingKeepsNetworkByteOrder()
        {
            // NumberToBytes and Bytes2Int16 put the high byte first: 0x0102 is {1, 2}.
            // HexStringToBytes parses space-separated "0x" tokens. CopyBytes(1, source, 2) takes
            // two bytes from index 1, giving {2, 3}.
            Assert.Equal(new byte[] { 0x01, 0x02 }, Converting.NumberToBytes(0x0102));
            Assert.Equal(0x0102, Converting.Bytes2Int16(0x01, 0x02));
            Assert.Equal(new byte[] { 0x01, 0xAB }, Converting.HexStringToBytes("0x01 0xAB"));
            Assert.Equal(new byte[] { 2, 3 }, Converting.CopyBytes(1, new byte[] { 1, 2, 3, 4 }, 2));
            Assert.Equal("0x03 0x00", Converting.PrintBytesAsHex(new byte[] { 3, 0 }, 8));
        }
    }
}
