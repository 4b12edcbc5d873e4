using System;

namespace Ralsafen.Common
{

    /// <summary>
    /// Encapsulates methods to load a plugin/controller.
    /// </summary>
    public interface IPluginLoader
    {
        /// <summary>
        /// Called from outside this methods to really do all the unpleasant DLL loading stuff.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="arg">Can be null. An argument for the constructor of the plugins/controllers.</param>
        /// <returns>The loaded plugin object.</returns>
        object LoadPlugin(string filePath, object arg = null);

        /// <summary>
        /// The event is triggered when a plugin is about to be loaded.
        /// </summary>
        event EventHandler<PluginLoadingEventArgs> OnPluginLoading;

        /// <summary>
        /// The event is triggered when a new plugin is loaded successfully.
        /// </summary>
        event EventHandler<PluginLoadedEventArgs> OnPluginLoaded;

        /// <summary>
        /// The event is triggered when an error occurred while loading a plugin.
        /// </summary>
        event EventHandler<PluginLoadErrorEventArgs> OnPluginLoadError;
    }
}
