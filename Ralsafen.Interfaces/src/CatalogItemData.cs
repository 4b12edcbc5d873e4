/*
 * Describes one catalog entry by display name and file location, and derives the bare file name
 * from that location once, at construction.
 */
namespace Ralsafen.Interfaces
{
    public class CatalogItemData
    {
        public readonly string FileName;

        public readonly string Path;

        public CatalogItemData(string name, string path)
        {
            this.Name = name;
            // The full System.IO.Path name is needed here because the Path field hides the class;
            // for "lib/items/a.xml", FileName becomes "a.xml".
            this.FileName = System.IO.Path.GetFileName(path);
            this.Path = path;
        }

        public string Name { get; }

        public bool Checked { get; set; }

        public bool Locked { get; set; }

        public bool IsUsedInModel { get; set; }

        public bool IsExternal { get; set; }

        public override string ToString()
        {
            // Returns the full path, not Name.
            return this.Path;
        }
    }
}
