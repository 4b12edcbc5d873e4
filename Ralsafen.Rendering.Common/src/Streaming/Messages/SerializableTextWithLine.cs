/*
 * The protobuf form of a text label with a line. It carries the label's id, visibility, string,
 * height and matrix, plus the line's Start and End points, Length, arrow flags for each end, ARGB
 * color and scene layer. The vectors and matrix depend on the struct registrations in
 * Serialization.RegisterTypesInProtoBuf.
 */
using System.Numerics;
using Ralsafen.Rendering.Interfaces.Text;
using ProtoBuf;

namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    [ProtoContract]
    public class SerializableTextWithLine : ITextWithLine
    {
        [ProtoMember(1)]
        public uint Id { get; set; }

        [ProtoMember(2)]
        public bool Visible { get; set; }

        [ProtoMember(3)]
        public string Text { get; set; }

        [ProtoMember(4)]
        public float TextHeight { get; set; }

        [ProtoMember(5)]
        public Matrix4x4 Transformation { get; set; }

        [ProtoMember(6)]
        public bool ArrowEnd { get; set; }

        [ProtoMember(7)]
        public bool ArrowStart { get; set; }

        [ProtoMember(8)]
        public int ColorArgb { get; set; }

        [ProtoMember(9)]
        public float Length { get; set; }

        [ProtoMember(10)]
        public Vector3 Start { get; set; }

        [ProtoMember(11)]
        public Vector3 End { get; set; }
        [ProtoMember(12)]
        public string SceneLayer { get; set; }
    }
}
