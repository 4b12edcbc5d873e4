/*
 * A catalog item that also carries a category name, a category image and a thumbnail.
 */
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    public interface ICatalogItemNested : ICatalogItem
    {
        string Category { get; }
        ImageSource CategoryImage { get; }
        ImageSource Thumbnail { get; }
    }
}
