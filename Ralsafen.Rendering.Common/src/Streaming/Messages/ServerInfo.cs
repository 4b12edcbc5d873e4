/*
 * A protobuf contract holding a server version string and a client id, as fields 1 and 2.
 */
using ProtoBuf;

namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    [ProtoContract]
    public class ServerInfo : IServerInfo
    {
        [ProtoMember(1)]
        public string ServerVersion { get; set; }
        [ProtoMember(2)]
        public string ClientId { get; set; }
    }
}
