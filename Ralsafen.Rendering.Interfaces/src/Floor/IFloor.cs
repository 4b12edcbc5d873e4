/*
 * Describes a floor plane: placement by position, yaw and size, visibility, a label, and
 * appearance chosen by Mode from an ARGB colour, grid options or bitmap bytes.
 */
using System.Drawing;
using System.Numerics;
using Ralsafen.Rendering.Interfaces.Mesh;

namespace Ralsafen.Rendering.Interfaces.Floor
{
  public interface IFloor
  {
    uint Id { get; }

    Vector3 Position { get; set; }

    float Yaw { get; set; }

    Vector2 Size { get; set; }

    bool BoundsVisible { get; set; }

    bool Visible { get; set; }

    string Text { get; set; }

    FloorMode Mode { get; set; }

    int ColorArgb { get; set; }

    byte[] BitmapArray { get; set; }

    GridOptions GridOptions { get; set; }

    bool TextureTiling { get; set; }
  }
}
