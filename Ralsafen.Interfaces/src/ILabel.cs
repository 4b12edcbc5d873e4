/*
 * Declares a label exposing only a read-only three-dimensional position vector.
 */
using System.Numerics;

namespace Ralsafen.Interfaces
{
    public interface ILabel
    {
        Vector3 Position { get; }
    }
}
