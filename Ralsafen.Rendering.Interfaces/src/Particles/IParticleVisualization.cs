/*
 * A particle set: position and int colour arrays, a single particle size and particle mesh data.
 */
using System.Numerics;
using Ralsafen.Rendering.Interfaces.Mesh;

namespace Ralsafen.Rendering.Interfaces.Particles
{
  public interface IParticleVisualization : ISceneObject
  {
    Vector3[] Positions { get; }

    float ParticleSize { get; }

    int[] Colors { get; }

    IMeshData ParticleMeshData { get; }
  }
}
