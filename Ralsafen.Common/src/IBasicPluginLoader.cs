using System.Collections.Generic;
using Ralsafen.Interfaces;

namespace Ralsafen.Common
{
    /// <summary>
    /// A plugin loader that can also list plugin files; it returns every plugin found in one file.
    /// </summary>
    public interface IBasicPluginLoader : IPluginLoader, IPluginProvider
    {
        /// <summary>
        /// Loads the basic plugin.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="arg">The argument.</param>
        /// <returns>The loaded IReadOnlyCollection&lt;IPlugin&gt;.</returns>
        IReadOnlyCollection<IPlugin> LoadBasicPlugin(string filePath, object arg = null);
    }
}
