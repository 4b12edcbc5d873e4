/*
 * A coordinate system that reports only whether it is configured.
 */
using System.Numerics;

namespace Ralsafen.Interfaces
{
    public interface ICoordinateSystem
    {
        bool Configured { get; }
    }
}
