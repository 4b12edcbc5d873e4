/*
 * Places mesh data in the scene with a transform, a colour, a texture id and a static flag.
 */
using System.Numerics;

namespace Ralsafen.Rendering.Interfaces.Mesh
{
  public interface IMeshObject : ISceneObject
  {
    IMeshData MeshData { get; }

    Matrix4x4 Transformation { get; }

    int ColorArgb { get; }

    int TextureId { get; }

    bool StaticGeometry { get; }
  }
}
