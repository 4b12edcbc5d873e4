namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines the friction coefficients between materials
    /// </summary>
    public interface IFriction
    {
        /// <summary>
        /// Raised when the coefficients change. Dynamic, Static and Restitution have no setters, so
        /// listeners use this to pick up new values.
        /// </summary>
        event System.EventHandler OnChanged;

        /// <summary>
        /// Returns the dynamic friction
        /// </summary>
        float Dynamic { get; }

        /// <summary>
        /// Returns the static friction
        /// </summary>
        float Static { get; }

        /// <summary>
        /// Returns the restitution
        /// </summary>
        float Restitution { get; }

        /// <summary>
        /// Specifies the type of coefficients
        /// </summary>
        Coefficients Coefficient { get; set; }
    }
}
