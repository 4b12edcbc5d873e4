/*
 * Camera view state: heading, attitude, field of view, target point and distance, and an
 * orthogonal projection switch.
 */
using System.Numerics;

namespace Ralsafen.Interfaces
{
    public interface IView
    {
        double Heading { get; set; }
        double Attitude { get; set; }
        double FieldOfView { get; set; }
        Vector3 Target { get; set; }
        double TargetDistance { get; set; }
        string Name { get; }
        bool Orthogonal { get; set; }
    }
}
