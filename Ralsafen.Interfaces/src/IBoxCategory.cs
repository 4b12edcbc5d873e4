/*
 * A box category with a glyph image and a name-change event.
 */
using System;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    public interface IBoxCategory
    {
        event EventHandler OnNameChanged;
        ImageSource BoxGlyph { get; }
    }
}
