/*
 * Exposes floors by uint id and registers observers for their changes, with NextId offering the
 * next identifier.
 */
using System.Collections.Generic;

namespace Ralsafen.Rendering.Interfaces.Floor
{
  public interface IFloorProvider
  {
    uint NextId { get; }

    IReadOnlyDictionary<uint, IFloor> Objects { get; }

    void Subscribe(IFloorObserver observer);

    void Unsubscribe(IFloorObserver observer);
  }
}
