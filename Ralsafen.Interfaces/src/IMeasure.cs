/*
 * Declares a measurement marker running from Start to End, with a read-only Value string. Its
 * Color is System.Drawing.Color, not the WPF Media Color used elsewhere.
 */
using System.Drawing;
using System.Numerics;

namespace Ralsafen.Interfaces
{
    public interface IMeasure
    {
        Color Color { get; set; }
        Vector3 End { get; set; }
        Vector3 Position { get; set; }
        Vector3 Start { get; set; }
        string Value { get; }
        bool Visible { get; set; }
        float Yaw { get; set; }
        bool Edit { get; set; }

        void Dispose();

        FontSize FontSize { get; set; }

    }
}
