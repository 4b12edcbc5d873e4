/*
 * A catalog entry that constructs an assembly and exposes its parent catalog, its properties and a
 * glyph.
 */
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    public interface ICatalogItem
    {
        IAssembly Construct();

        ICatalog Parent { get; }

        object Properties { get; }

        ImageSource Glyph { get; }
    }
}
