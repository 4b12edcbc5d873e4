/*
 * Axis extents from Min to Max with their sizes, plus a ray hit test taking an origin and a
 * direction.
 */
using System.Numerics;

namespace Ralsafen.Rendering.Interfaces.Mesh
{
  public interface IBoundingBox
  {
    Vector3 Max { get; }

    Vector3 Min { get; }

    float Height { get; }

    float Length { get; }

    float Width { get; }

    Vector3 Size { get; }

    bool Intersect(Vector3 rayOrigin, Vector3 rayDirection);
  }
}
