namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines a box for the electric curve area
    /// </summary>
    public interface IElectricMotorCurveArea : IElectricMotorPart
    {
        float HeightDifference { get; set; }

        /// <summary>
        /// Length is read-only, while Radius and HeightDifference can be set.
        /// </summary>
        float Length { get; }

        float Radius { get; set; }
    }
}
