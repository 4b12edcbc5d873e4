namespace Ralsafen.Interfaces
{
    /// <summary>
    /// A non-moving rigid part such as a conveyor bed or a guide.
    /// </summary>
    public interface IStatic : IRigidPart
    {
        /// <summary>
        /// Invoke when a load collides. Nothing happens if Linefmriction has been set.
        /// </summary>
        /// <param name="load">The colliding load.</param>
        /// <returns>Collide with load if true</returns>
        bool Collide(ILoad load);

        /// <summary>
        /// Gets a flag indicating if the material is temporary disabled
        /// </summary>
        bool MaterialDisabled { get; }
    }
}
