namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Specifies the types of content to clear.
    /// </summary>
    public enum ClearFilter
    {
        /// <summary>
        /// Specifies that all available content should be cleared.
        /// </summary>
        All = 0,

        /// <summary>
        /// Specifies that all available content, except CAD content, should be cleared.
        /// </summary>
        PreserveCAD = 1
    }
}
