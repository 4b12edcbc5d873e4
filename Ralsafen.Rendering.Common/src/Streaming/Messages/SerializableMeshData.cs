/*
 * The protobuf form of mesh geometry, using mutable Lists. Id, indices, positions, normals and
 * texture coordinates map to fields 1 to 5. No bounding box is carried.
 */
using System.Collections.Generic;
using System.Numerics;
using Ralsafen.Rendering.Common.Meshes;
using Ralsafen.Rendering.Interfaces.Mesh;
using ProtoBuf;

namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    [ProtoContract]
    public class SerializableMeshData
    {
        [ProtoMember(1)]
        public uint Id { get; set; }

        [ProtoMember(2)]
        public List<int> Indices { get; set; }

        [ProtoMember(3)]
        public List<Vector3> Positions { get; set; }

        [ProtoMember(4)]
        public List<Vector3> Normals { get; set; }

        [ProtoMember(5)]
        public List<Vector2> TextureCoordinates { get; set; }
    }
}
