/*
 * A catalog plugin that builds assemblies from its items and tracks one selected item. It can also
 * be cleared, locked or hidden.
 */
namespace Ralsafen.Interfaces
{
    public interface ICatalog : IPlugin, IApplicationExtension
    {
        void Clear();

        void ClearSelection();

        IAssembly CreateAssembly(ICatalogItem catalogitem);

        bool DoubleClickSupported { get; set; }

        bool Locked { get; set; }

        bool Visible { get; set; }

        /// <summary>
        /// The selected catalogitem
        /// </summary>
        ICatalogItem Selected { get; set; }
    }
}
