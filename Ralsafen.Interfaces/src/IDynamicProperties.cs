/*
 * Read-only physics settings: density, two friction values, bounciness and one rotation flag for
 * each axis.
 */
namespace Ralsafen.Interfaces
{
    public interface IDynamicProperties
    {
        float Density { get; }
        float Friction { get; }
        float StaticFriction { get; }
        float Bounciness { get; }
        bool RotateX { get; }
        bool RotateY { get; }
        bool RotateZ { get; }
    }
}
