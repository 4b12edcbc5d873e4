namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines an entity with addition notification capabilities
    /// </summary>
    public interface IEntityNotification : IEntity
    {
        /// <summary>
        /// Returns the notification message
        /// </summary>
        string Notification { get; }

        /// <summary>
        /// Returns true if the entity has a warning active
        /// </summary>
        bool Warning { get; }
    }
}
