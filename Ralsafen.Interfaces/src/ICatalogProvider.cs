/*
 * Validates catalog files, then lists, filters and orders CatalogItemData for a path, returning
 * read-only lists. skipBasicValidation defaults to false.
 */
using System.Collections.Generic;

namespace Ralsafen.Interfaces
{
    public interface ICatalogProvider
    {
        bool IsValidCatalogFileFormat(string fileName);

        bool IsCatalogAllowed(string fileName, bool skipBasicValidation = false);

        IReadOnlyList<CatalogItemData> GetLoadableCatalogs(string path, bool isExternal);

        IReadOnlyList<CatalogItemData> GetAllowedCatalogs(string path, bool isExternal);

        IReadOnlyList<CatalogItemData> PrioritizeAndFilterCatalogs(IReadOnlyList<CatalogItemData> catalogs);
    }
}
