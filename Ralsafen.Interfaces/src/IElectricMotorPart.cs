/*
 * A rigid mesh part linked to an electric motor through a settable reference.
 */
using Ralsafen.Rendering.Interfaces;
using Ralsafen.Rendering.Interfaces.Mesh;

namespace Ralsafen.Interfaces
{
    public interface IElectricMotorPart : IRigidPart, IMeshObject
    {
        IElectricMotor Motor { get; set; }
    }
}
