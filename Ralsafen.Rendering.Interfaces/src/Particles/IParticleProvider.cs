/*
 * Exposes particle visualizations by uint id, offers NextId and registers add and remove
 * observers.
 */
using System.Collections.Generic;

namespace Ralsafen.Rendering.Interfaces.Particles
{
  public interface IParticleProvider
  {
    uint NextId { get; }

    IReadOnlyDictionary<uint, IParticleVisualization> Objects { get; }

    void Subscribe(IParticleObserver observer);

    void Unsubscribe(IParticleObserver observer);
  }
}
