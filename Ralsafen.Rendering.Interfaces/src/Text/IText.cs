/*
 * A text label placed by a transform, with a height, fore and back colours and a font family.
 */
using System.Numerics;

namespace Ralsafen.Rendering.Interfaces.Text
{
  public interface IText : ISceneObject
  {
    string Text { get; }

    float TextHeight { get; }

    Matrix4x4 Transformation { get; }

    int ColorArgb { get; }

    int BackColorArgb { get; }

    string FontFamilyName { get; }
  }
}
