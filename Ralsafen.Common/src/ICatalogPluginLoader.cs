using System.Collections.Generic;
using Ralsafen.Interfaces;

namespace Ralsafen.Common
{
    /// <summary>
    /// A loader for catalog plugins; one file may give several plugins.
    /// </summary>
    public interface ICatalogPluginLoader : IPluginLoader, IPluginProvider
    {
        /// <summary>
        /// Loads the catalog plugin.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="arg">The argument.</param>
        /// <returns>The loaded IReadOnlyCollection&lt;IPlugin&gt;.</returns>
        IReadOnlyCollection<IPlugin> LoadCatalogPlugin(string filePath, object arg = null);
    }
}
