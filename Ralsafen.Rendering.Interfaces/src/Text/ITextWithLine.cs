/*
 * A line from ILine's Start to End that carries a label, optional arrows at either end, a colour
 * and a length.
 */
using System.Numerics;
using Ralsafen.Rendering.Interfaces.Lines;

namespace Ralsafen.Rendering.Interfaces.Text
{
  public interface ITextWithLine : ILine
  {
    string Text { get; }

    float TextHeight { get; }

    Matrix4x4 Transformation { get; }

    bool ArrowEnd { get; }

    bool ArrowStart { get; }

    int ColorArgb { get; }

    float Length { get; }
  }
}
