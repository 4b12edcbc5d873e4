/*
 * Read-only physical shape data: mass, position, roll and yaw. Sphere descriptions add a radius.
 */
using System.Numerics;

namespace Ralsafen.Interfaces
{
    public interface IShapeDescription
    {
        float Mass { get; }
        Vector3 Position { get; }
        float Roll { get; }
        float Yaw { get; }
    }

    public interface ISphereDescription : IShapeDescription
    {
        float Radius { get; }
    }
}
