/*
 * A scene object holding a list of points that share a colour, thickness, scale and position, plus
 * a settable angle.
 */
using System.Collections.Generic;
using System.Numerics;

namespace Ralsafen.Rendering.Interfaces.Lines
{
  public interface ILineList : ISceneObject
  {
    IReadOnlyList<Vector3> PositionList { get; }

    int ColorArgb { get; }

    float Thickness { get; }
    
    Vector3 Scale { get; }
    
    Vector3 Position { get; }
    
    float Angle { get; set; }
  }
}
