/*
 * Immutable grid settings: an enabled flag, an ARGB line colour and a line thickness, all fixed in
 * the constructor.
 */
using System.Drawing;

namespace Ralsafen.Rendering.Interfaces.Floor
{
  public class GridOptions
  {
    public readonly bool GridEnabled;

    public readonly int LineColorArgb;

    public readonly double LineThickness;

    /// <summary>
    /// Each read builds a new instance, and both presets use opaque dark grey (70, 70, 70) with
    /// thickness 1.0.
    /// </summary>
    public static GridOptions Default => new GridOptions(true, Color.FromArgb(70, 70, 70).ToArgb(), 1.0);

    public static GridOptions Disabled => new GridOptions(false, Color.FromArgb(70, 70, 70).ToArgb(), 1.0);

    public GridOptions(bool gridEnabled, int gridLineColor, double gridLineThickness)
    {
      GridEnabled = gridEnabled;
      LineColorArgb = gridLineColor;
      LineThickness = gridLineThickness;
    }
  }
}
