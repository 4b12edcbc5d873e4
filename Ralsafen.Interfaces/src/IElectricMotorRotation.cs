using Ralsafen.Interfaces.Collections;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines a rotary electric motor
    /// </summary>
    public interface IElectricMotorRotation : IElectricMotor
    {
        /// <summary>
        /// Read-only references; change contents through the collections themselves.
        /// </summary>
        IMotorRotationAssemblyCollection Assemblies { get; }

        IMotorRotationPartCollection Parts { get; }
    }
}
