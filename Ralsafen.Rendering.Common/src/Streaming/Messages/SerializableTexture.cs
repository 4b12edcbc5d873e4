/*
 * The protobuf form of a texture: an int id, a name, raw image bytes and a format string.
 */
using Ralsafen.Rendering.Interfaces.Texture;
using ProtoBuf;

namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    [ProtoContract]
    public class SerializableTexture : ITexture
    {
        [ProtoMember(1)]
        public int Id { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }
        [ProtoMember(3)]
        public byte[] BitmapArray { get; set; }

        [ProtoMember(4)]
        public string Format { get; set; }

    }
}
