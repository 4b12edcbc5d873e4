/*
 * Exposes mesh objects by uint id, offers NextId and registers change observers.
 */
using System.Collections.Generic;

namespace Ralsafen.Rendering.Interfaces.Mesh
{
  public interface IMeshObjectProvider
  {
    uint NextId { get; }

    IReadOnlyDictionary<uint, IMeshObject> Objects { get; }

    void Subscribe(IMeshObjectObserver observer);

    void Unsubscribe(IMeshObjectObserver observer);
  }
}
