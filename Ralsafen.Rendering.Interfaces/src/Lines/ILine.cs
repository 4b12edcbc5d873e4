/*
 * A scene object drawn as one segment from Start to End.
 */
using System.Numerics;

namespace Ralsafen.Rendering.Interfaces.Lines
{
  public interface ILine : ISceneObject
  {
    Vector3 Start { get; }

    Vector3 End { get; }
  }
}
