/*
 * A CAD drawing entity: its vertex array and a color held as one ARGB int.
 */
using System.Numerics;

namespace Ralsafen.Interfaces
{
    public interface ICadEntity
    {
        int ColorArgb { get; }
        Vector3[] Vertices { get; }
    }
}
