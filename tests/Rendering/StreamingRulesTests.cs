/*
 * Covers two rules of the streaming format. The first is delta compression of a 4x4 matrix: a
 * 16-bit mask marks which fields differ, and only those fields travel, in field order. The second
 * is the message hub's framing: an int message id followed by the body, dispatched to the handler
 * registered for that id.
 */
using System;
using System.Numerics;
using Ralsafen.Rendering.Common.Streaming;
using Ralsafen.Rendering.Common.Streaming.Messages;
using Xunit;

namespace Tests.Rendering
{
    public class StreamingRulesTests
    {
        [Fact]
        public void MatrixCompressionSendsOnlyChangedFields()
        {
            var org = Matrix4x4.Identity;
            var moved = Matrix4x4.CreateTranslation(4, 0, 6);

            // The translation (4,0,6) changes only M41 and M43, which are fields 12 and 14 in row
            // order; M42 stays 0. So the mask is bits 12 and 14, ToArray yields just [4, 6], and
            // FromArray writes them back over the original.
            var flags = MatrixCompression.GetChangeFlags(org, moved);
            Assert.Equal((ushort)((1 << 12) | (1 << 14)), flags);
            var values = MatrixCompression.ToArray(moved, flags);
            Assert.Equal(new[] { 4f, 6f }, values);
            Assert.Equal(moved, MatrixCompression.FromArray(org, values, flags));

            // Mask 0 sends nothing and leaves the original as it is, while 0xFFFF sends all 16
            // fields.
            Assert.Empty(MatrixCompression.ToArray(moved, 0));
            Assert.Equal(org, MatrixCompression.FromArray(org, new float[0], 0));
            Assert.Equal(moved, MatrixCompression.FromArray(org, MatrixCompression.ToArray(moved, 0xFFFF), 0xFFFF));
        }

        [Fact]
        public void MessageHubFramesTypeAndBodyAndDropsWhatItCannotRoute()
        {
            Serialization.RegisterTypesInProtoBuf();
            var hub = new MessageHub();
            RequestMessage received = null;
            string from = null;
            hub.RegisterMessageHandler<RequestMessage>((int)MessageIds.Request, (m, s) => { received = m; from = s; });

            var frame = MessageHub.Serialize((int)MessageIds.Request, new RequestMessage { Type = RequestTypes.SingleMesh, Id = 7 });
            // The frame starts with the message id as a 4-byte int.
            Assert.Equal((int)MessageIds.Request, BitConverter.ToInt32(frame, 0));

            // Neither a 2-byte input, which is too short for a header, nor a Ping, which has no
            // handler, reaches the Request handler or throws.
            hub.HandleBytesReceived(new byte[] { 3, 0 }, "short");
            hub.HandleBytesReceived(MessageHub.AddHeader((int)MessageIds.Ping, new byte[0]), "unhandled");
            Assert.Null(received);

            hub.HandleBytesReceived(frame, "client");
            Assert.Equal(RequestTypes.SingleMesh, received.Type);
            Assert.Equal(7u, received.Id);
            Assert.Equal("client", from);
        }
    }
}
