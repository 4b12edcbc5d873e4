/*
 * The protobuf form of a floor: its position, size, yaw, ARGB color, mode, visibility flags, label
 * text, tiling flag, raw bitmap bytes and id. The vector fields depend on the struct registrations
 * in Serialization.RegisterTypesInProtoBuf.
 */
using System.Drawing;
using System.Numerics;
using Ralsafen.Rendering.Interfaces;
using Ralsafen.Rendering.Interfaces.Floor;
using ProtoBuf;

namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    [ProtoContract]
    public class SerializableFloor : IFloor
    {
        [ProtoMember(1)]
        public Vector3 Position { get; set; }
        [ProtoMember(2)]
        public Vector2 Size { get; set; }
        [ProtoMember(3)]
        public float Yaw { get; set; }
        [ProtoMember(4)]
        public int ColorArgb { get; set; }
        [ProtoMember(5)]
        public FloorMode Mode { get; set; }
        [ProtoMember(6)]
        public bool Visible { get; set; }
        [ProtoMember(7)]
        public bool BoundsVisible { get; set; }
        [ProtoMember(8)]
        public string Text { get; set; }
        /// <summary>
        /// GridOptions has no ProtoMember, so it is not serialized and arrives at its default
        /// value.
        /// </summary>
        public GridOptions GridOptions { get; set; }
        [ProtoMember(9)]
        public bool TextureTiling { get; set; }
        [ProtoMember(10)]
        public byte[] BitmapArray { get; set; }
        [ProtoMember(11)]
        public uint Id { get; set; }
    }
}
