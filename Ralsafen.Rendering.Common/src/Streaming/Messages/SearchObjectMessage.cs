/*
 * A protobuf contract for a search query: a search type and the search text.
 */
using ProtoBuf;

namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    [ProtoContract]
    public class SearchObjectMessage
    {
        [ProtoMember(1)]
        public SearchTypes Type { get; set; }

        [ProtoMember(2)]
        public string SearchString { get; set; }
    }
}
