namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    public enum RequestTypes
    {
        Scene,
        SingleMesh,
        Texture,
        /// <summary>
        /// Explicit value 5 pins ServerInfo's number; values 3 and 4 are unassigned, so inserting
        /// members here would renumber nothing above.
        /// </summary>
        ServerInfo = 5,
    }

    public enum NotificationTypes
    {
        /// <summary>
        /// Members take implicit values from zero, so reordering changes their numbers.
        /// </summary>
        SceneCleared,
        MeshObjectRemoved,
        FloorRemoved,
        TextRemoved,
        TextWithLineRemoved,
    }

    public enum SearchTypes
    {
        Any,
        Assembly,
        Load
    }
}
