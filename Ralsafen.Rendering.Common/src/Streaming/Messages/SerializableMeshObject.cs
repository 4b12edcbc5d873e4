/*
 * The protobuf form of a placed mesh instance: its id, transformation matrix, color, static and
 * visible flags, texture id and scene layer.
 */
using System.Numerics;
using Ralsafen.Rendering.Common.Meshes;
using Ralsafen.Rendering.Interfaces.Mesh;
using ProtoBuf;

namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    [ProtoContract]
    public class SerializableMeshObject : IMeshObject
    {
        [ProtoMember(1)]
        public uint Id { get; set; }

        [ProtoMember(2)]
        public Matrix4x4 Transformation { get; set; }

        [ProtoMember(3)]
        public int ColorArgb { get; set; }

        [ProtoMember(4)]
        public bool StaticGeometry { get; set; }

        [ProtoMember(5)]
        public bool Visible { get; set; }

        [ProtoMember(6)]
        public uint MeshId { get; set; }

        /// <summary>
        /// MeshData has no ProtoMember and is not serialized. Only MeshId travels, so after
        /// deserialization MeshData stays unset.
        /// </summary>
        public IMeshData MeshData { get; set; }

        [ProtoMember(7)]
        public int TextureId { get; set; }

        [ProtoMember(8)]
        public string SceneLayer { get; set; }
    }
}
