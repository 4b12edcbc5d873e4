namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Specifies where a collision has occurred.
    /// </summary>
    public enum Collisions
    {
        /// <summary>
        /// Specifies collision to both loads and equipment.
        /// </summary>
        Both,
        /// <summary>
        /// Specifies collision to loads only.
        /// </summary>
        Loads,
        /// <summary>
        /// Specifies collision to equipment only.
        /// </summary>
        Equipment
    }
}
