/*
 * Holds the int keys that MessageHub writes as frame headers, registers System.Numerics structs
 * with protobuf-net once, and provides extension methods that copy interface objects into their
 * protobuf contract classes. The vector and matrix types carry no contract attributes, so
 * RegisterTypesInProtoBuf has to run before any contract containing them is serialized or
 * deserialized.
 */
using System.Collections.Generic;
using System.Numerics;
using Ralsafen.Rendering.Common.Meshes;
using Ralsafen.Rendering.Interfaces;
using Ralsafen.Rendering.Interfaces.Floor;
using Ralsafen.Rendering.Interfaces.Mesh;
using Ralsafen.Rendering.Interfaces.Text;
using Ralsafen.Rendering.Interfaces.Texture;
using ProtoBuf.Meta;

namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    public static class Serialization
    {
        /// <summary>
        /// Each key becomes the 4-byte frame header. The numbering jumps from 14 to 19 and then to
        /// 30, so a new key has to avoid every value already listed.
        /// </summary>
        public const int KeepAliveMessageKey = 0;
        public const int AddMeshObjectMessageKey = 1;
        public const int NotificationMessageKey = 2;
        public const int RequestMessageKey = 3;
        public const int MeshDataMessageKey = 4;
        public const int TransformMessageKey = 5;
        public const int UpdateMessageKey = 6;
        public const int AddFloorMessageKey = 7;
        public const int ChangedFloorMessageKey = 8;
        public const int AddTextMessageKey = 9;
        public const int ChangedTextMessageKey = 10;
        public const int AddTextWithLineMessageKey = 11;
        public const int ChangedTextWithLineMessageKey = 12;
        public const int TextureMessageKey = 13;
        public const int StringMessageKey = 14;
        public const int ServerInfoMessageKey = 19;

        public const int DataMessageKey = 30;

        /// <summary>
        /// This flag makes later calls return early instead of adding the same types to
        /// RuntimeTypeModel.Default again.
        /// </summary>
        private static bool initialized;
        public static void RegisterTypesInProtoBuf()
        {
            if (initialized) return;
            // Each struct is added without default behaviour, and its members are listed
            // explicitly. The listed order assigns field numbers 1, 2, 3 and so on, so reordering
            // changes the wire format.
            RuntimeTypeModel.Default.Add(typeof(Quaternion), false).Add("X", "Y", "Z", "W"); //structs are actually not supported... but working most of the times
            RuntimeTypeModel.Default.Add(typeof(Vector3), false).Add("X", "Y", "Z");
            RuntimeTypeModel.Default.Add(typeof(Vector2), false).Add("X", "Y");
            // The matrix travels row by row, M11 through M44, as fields 1 to 16.
            RuntimeTypeModel.Default.Add(typeof(Matrix4x4), false).Add("M11", "M12", "M13", "M14", "M21",
                "M22", "M23", "M24", "M31", "M32", "M33", "M34", "M41",
                "M42", "M43", "M44");
            initialized = true;
        }

        public static SerializableMeshData ToSerializable(this IMeshData meshData)
        {
            // The lists are copied, so later edits to the source mesh do not alter the message.
            // The List constructor throws ArgumentNullException on a null source, and MeshData
            // only guarantees that TextureCoordinates is non-null.
            return new SerializableMeshData
            {
                Id = meshData.Id,
                Indices = new List<int>(meshData.Indices),
                Normals = new List<Vector3>(meshData.Normals),
                Positions = new List<Vector3>(meshData.Positions),
                TextureCoordinates = new List<Vector2>(meshData.TextureCoordinates),
            };
        }

        public static SerializableMeshObject ToSerializable(this IMeshObject meshObject)
        {
            // Only the mesh id is copied, not the geometry. A null MeshData on the source makes
            // this line throw NullReferenceException.
            return new SerializableMeshObject
            {
                ColorArgb = meshObject.ColorArgb,
                Id = meshObject.Id,
                MeshId = meshObject.MeshData.Id,
                StaticGeometry = meshObject.StaticGeometry,
                Transformation = meshObject.Transformation,
                TextureId = meshObject.TextureId,
                Visible = meshObject.Visible,
                SceneLayer = meshObject.SceneLayer
            };
        }

        public static SerializableText ToSerializable(this IText text)
        {
            return new SerializableText
            {
                Id = text.Id,
                BackColorArgb = text.BackColorArgb,
                ColorArgb = text.ColorArgb,
                Text = text.Text,
                TextHeight = text.TextHeight,
                Transformation = text.Transformation,
                Visible = text.Visible,
                FontFamilyName = text.FontFamilyName,
                SceneLayer = text.SceneLayer
            };
        }

        public static SerializableTextWithLine ToSerializable(this ITextWithLine text)
        {
            return new SerializableTextWithLine
            {
                Id = text.Id,
                ArrowStart = text.ArrowStart,
                ArrowEnd = text.ArrowEnd,
                ColorArgb = text.ColorArgb,
                Text = text.Text,
                TextHeight = text.TextHeight,
                Transformation = text.Transformation,
                Visible = text.Visible,
                Length = text.Length,
                Start = text.Start,
                End = text.End,
                SceneLayer = text.SceneLayer
            };
        }

        /// <summary>
        /// GridOptions is not copied, which matches the contract class, where it is not serialized.
        /// </summary>
        public static SerializableFloor ToSerializable(this IFloor floor)
        {
            return new SerializableFloor
            {
                Position = floor.Position,
                BoundsVisible = floor.BoundsVisible,
                ColorArgb = floor.ColorArgb,
                Mode = floor.Mode,
                Size = floor.Size,
                Text = floor.Text,                
                Visible = floor.Visible,
                TextureTiling = floor.TextureTiling,
                Yaw = floor.Yaw,
                Id = floor.Id,
                BitmapArray = floor.BitmapArray
            };
        }

        /// <summary>
        /// BitmapArray is assigned by reference, so the message shares the source's byte array.
        /// </summary>
        public static SerializableTexture ToSerializable(this ITexture texture)
        {
            return new SerializableTexture
            {
                Id = texture.Id,
                Name = texture.Name,
                BitmapArray = texture.BitmapArray,
                Format=texture.Format,
            };
        }

    }
}
