namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines visibility of Cad layout
    /// </summary>
    public enum CadLayoutVisibility
    {
        /// <summary>
        /// CAD will always be hidden
        /// </summary>
        Hidden,
        /// <summary>
        /// CAD editing is allowed
        /// </summary>
        Editing,
        /// <summary>
        /// CAD is always visible
        /// </summary>
        Always
    }
}
