/*
 * A protobuf search result that echoes the search type and text and lists the uint ids of the
 * objects found.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    [ProtoContract]
    public class SearchObjectResultMessage
    {
        [ProtoMember(1)]
        public SearchTypes Type { get; set; }

        [ProtoMember(2)]
        public string SearchString { get; set; }

        [ProtoMember(3)]
        public List<uint> ObjectsFound { get; set; }
    }
}
