namespace Ralsafen.Interfaces.Properties
{
    /// <summary>
    /// The status of a motor.
    /// </summary>
    public interface IStatusProperties
    {
    }
}
