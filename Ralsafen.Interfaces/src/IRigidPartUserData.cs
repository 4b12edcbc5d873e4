/*
 * Per-part data record whose fields match the parameters of IPhysicsEngine setters: collision,
 * motor, direction, speed factor, radius and equal angular velocity. It also holds links back to
 * its part and load.
 */
using System.Numerics;

namespace Ralsafen.Interfaces
{
    public interface IRigidPartUserData
    {
        long UpdateStep { get; set; }
        Vector3 AngularVelocity { get; set; }
        int ContactType { get; set; }
        Collisions Collision { get; set; }
        Vector3 Direction { get; set; }
        float DirectionYCoordinate { get; set; }
        bool EqualAngularVelocity { get; set; }
        ILoad Load { get; set; }
        IElectricMotor Motor { get; set; }
        float Radius { get; set; }
        float SpeedFactor { get; set; }
        IRigidPart RigidPart { get; set; }
    }
}
