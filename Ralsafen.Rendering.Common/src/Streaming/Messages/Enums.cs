/*
 * Defines the numeric codes for streamed request, notification, message and search kinds.
 */
namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    public enum RequestTypes
    {
        Scene,
        SingleMesh,
        Texture,
        /// <summary>
        /// Pinned to 5, so Texture stays 2 and the values 3 and 4 have no member.
        /// </summary>
        ServerInfo = 5,
    }

    public enum NotificationTypes
    {
        /// <summary>
        /// Values run implicitly from 0 to 4 in declaration order, so reordering changes them.
        /// </summary>
        SceneCleared,
        MeshObjectRemoved,
        FloorRemoved,
        TextRemoved,
        TextWithLineRemoved,
    }

    /// <summary>
    /// Message type keys of the MessageHub header, the same numbers as the keys in Serialization.
    /// </summary>
    public enum MessageIds
    {
        Ping = 0,
        AddMesh = 1,
        Notify = 2,
        Request = 3,
        MeshData = 4,
        Matrix = 5,
        MeshChange = 6,
        AddFloor = 7,
        FloorChange = 8,
        AddText = 9,
        TextChange = 10,
        AddTextWithLine = 11,
        TextWithLineChange = 12,
        TextureData = 13,
        /// <summary>
        /// Set to 19, leaving 14 through 18 without a member here.
        /// </summary>
        ServerInfo = 19,
    }

    public enum SearchTypes
    {
        Any,
        Assembly,
        Load
    }
}
