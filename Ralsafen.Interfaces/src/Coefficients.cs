namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Surface friction coefficients
    /// </summary>
    public enum Coefficients
    {
        /// <summary>
        /// None is the first member, so it is the default value of this enum.
        /// </summary>
        None,
        Slippy,
        Smooth,
        Sticky,
        Custom
    }
}
