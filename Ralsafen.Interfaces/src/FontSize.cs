namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Specifies label size.
    /// </summary>
    public enum FontSize
    {
        /// <summary>
        /// Specifies the label small label.
        /// </summary>
        Small,

        /// <summary>
        /// Specifies the label as medium label.
        /// </summary>
        Medium,

        /// <summary>
        /// Specifies the label large label.
        /// </summary>
        Large
    }
}
