/*
 * The protobuf form of a text label: id, visibility, string, height, placement matrix, foreground
 * and background ARGB colors, font family name and scene layer. Matrix4x4 travels as its sixteen M
 * fields, registered in Serialization.
 */
using System.Numerics;
using Ralsafen.Rendering.Interfaces;
using Ralsafen.Rendering.Interfaces.Text;
using ProtoBuf;

namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    [ProtoContract]
    public class SerializableText : IText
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
        public int ColorArgb { get; set; }

        [ProtoMember(7)]
        public int BackColorArgb { get; set; }

        [ProtoMember(8)]
        public string FontFamilyName { get; set; }
        [ProtoMember(9)]
        public string SceneLayer { get; set; }
    }
}
