using Ralsafen.Interfaces.Properties;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Takes IMotor, the base of IElectricMotor, so any motor type can be passed.
    /// </summary>
    public interface IElectricMotorMonitor
    {
        /// <summary>
        /// Gets the status of the given electric motor
        /// </summary>
        IStatusProperties MotorStatus(IMotor motor);
    }
}
