/*
 * A batch of per-object transform updates in protobuf form. Each entry pairs an object id with a
 * ushort flag set and a float array holding the transform.
 */
using System.Collections.Generic;
using System.Numerics;
using Ralsafen.Rendering.Interfaces;
using Ralsafen.Rendering.Interfaces.Floor;
using Ralsafen.Rendering.Interfaces.Mesh;
using Ralsafen.Rendering.Interfaces.Text;
using ProtoBuf;

namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    [ProtoContract]
    public class TransformMessage
    {
        [ProtoMember(1)]
        public List<IdFlagTransform> Transforms { get; set; }
    }

    [ProtoContract]
    public class IdFlagTransform
    {
        [ProtoMember(1)]
        public uint Id { get; set; }
        [ProtoMember(2)]
        public ushort Flags { get; set; }
        /// <summary>
        /// The transform is sent as raw floats rather than as a Matrix4x4, and the contract does
        /// not fix the array's length.
        /// </summary>
        [ProtoMember(3)]
        public float[] Transform { get; set; }
    }
}
