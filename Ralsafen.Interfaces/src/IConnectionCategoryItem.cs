/*
 * A connection type shown in a category list, with a glyph and a name.
 */
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    public interface IConnectionCategoryItem
    {
        ImageSource Glyph { get; }
        string Name { get; }
        string Category { get; }
    }
}
