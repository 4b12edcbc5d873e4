/*
 * Like ILineList, but its points form several separate runs, one inner list each, sharing colour,
 * thickness and transform.
 */
using System.Collections.Generic;
using System.Numerics;

namespace Ralsafen.Rendering.Interfaces.Lines
{
  public interface IMultiPolyLineList : ISceneObject
  {
    IReadOnlyList<IReadOnlyList<Vector3>> PositionList { get; }

    int ColorArgb { get; }

    float Thickness { get; }

    Vector3 Scale { get; }

    Vector3 Position { get; }

    float Angle { get; set; }
  }
}
