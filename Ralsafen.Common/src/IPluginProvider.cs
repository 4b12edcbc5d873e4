using System.Collections.Generic;

namespace Ralsafen.Common
{
    /// <summary>
    /// Lists candidate plugin file paths for a loader to load.
    /// </summary>
    public interface IPluginProvider
    {
        /// <summary>
        /// Gets the plugin files.
        /// </summary>
        /// <returns>The plugin file paths.</returns>
        IEnumerable<string> GetPluginFiles();
    }
}
