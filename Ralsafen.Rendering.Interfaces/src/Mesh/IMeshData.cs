/*
 * Geometry for meshes: indices, positions, normals and texture coordinates as read-only lists,
 * with an id and a bounding box.
 */
using System.Collections.Generic;
using System.Numerics;

namespace Ralsafen.Rendering.Interfaces.Mesh
{
  public interface IMeshData
  {
    uint Id { get; }

    IReadOnlyList<int> Indices { get; }

    IReadOnlyList<Vector3> Positions { get; }

    IReadOnlyList<Vector3> Normals { get; }

    IReadOnlyList<Vector2> TextureCoordinates { get; }

    IBoundingBox BoundingBox { get; }
  }
}
