using Ralsafen.Interfaces;

namespace Ralsafen.Common
{
    /// <summary>
    /// A loader for engine plugins; each call returns one engine.
    /// </summary>
    public interface IEnginePluginLoader : IPluginLoader, IPluginProvider
    {
        /// <summary>
        /// Loads the engine plugin.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="arg">The argument.</param>
        /// <returns>The loaded IEngine.</returns>
        IEngine LoadEnginePlugin(string filePath, object arg = null);
    }
}
