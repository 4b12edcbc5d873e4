/*
 * Receives one callback per kind of mesh object change, such as colour, transform, geometry,
 * visibility, texture or layer, and a parameterless call when the scene is cleared.
 */
namespace Ralsafen.Rendering.Interfaces.Mesh
{
  public interface IMeshObjectObserver
  {
    void Added(IMeshObject meshObject);

    void Removed(IMeshObject meshObject);

    void ColorChanged(IMeshObject meshObject);

    void TransformChanged(IMeshObject meshObject);

    void GeometryChanged(IMeshObject meshObject);

    void VisibleChanged(IMeshObject meshObject);

    void TransparencyChanged(IMeshObject meshObject);

    void TextureChanged(IMeshObject meshObject);

    void SceneLayerChanged(IMeshObject meshObject);

    void SceneCleared();
  }
}
