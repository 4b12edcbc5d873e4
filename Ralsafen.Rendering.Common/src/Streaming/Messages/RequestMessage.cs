/*
 * A protobuf contract for a request: the request type and the id it concerns.
 */
using ProtoBuf;

namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    [ProtoContract]
    public class RequestMessage
    {
        [ProtoMember(1)]
        public RequestTypes Type { get; set; }

        [ProtoMember(2)]
        public uint Id { get; set; }
    }
}
