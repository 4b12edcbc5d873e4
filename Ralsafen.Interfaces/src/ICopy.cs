namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Interface for copy functions
    /// </summary>
    public interface ICopy
    {
        /// <summary>
        /// Copies the object
        /// </summary>
        object Copy();
    }
}
