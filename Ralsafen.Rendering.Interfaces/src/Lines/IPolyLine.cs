/*
 * A scene object whose points come as a single array.
 */
using System.Numerics;

namespace Ralsafen.Rendering.Interfaces.Lines
{
  public interface IPolyLine : ISceneObject
  {
    Vector3[] Positions { get; }

  }
}
