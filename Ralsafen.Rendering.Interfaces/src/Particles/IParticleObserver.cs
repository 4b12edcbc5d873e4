/*
 * Receives particle visualizations as they are added or removed.
 */
namespace Ralsafen.Rendering.Interfaces.Particles
{
  public interface IParticleObserver
  {
    void Added(IParticleVisualization particles);

    void Removed(IParticleVisualization particles);
  }
}
