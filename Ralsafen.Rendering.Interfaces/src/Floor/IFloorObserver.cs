/*
 * Receives floor additions, removals, changes and scene clears from a provider.
 */
namespace Ralsafen.Rendering.Interfaces.Floor
{
  public interface IFloorObserver
  {
    void Added(IFloor item);

    void Removed(IFloor item);

    void Changed(IFloor item);

    void SceneCleared();
  }
}
