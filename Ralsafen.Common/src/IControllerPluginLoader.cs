using System;
using Ralsafen.Interfaces;

namespace Ralsafen.Common
{
    /// <summary>
    /// A loader for controller plugins; each call gives a single controller instead of a
    /// collection.
    /// </summary>
    public interface IControllerPluginLoader : IPluginLoader, IPluginProvider
    {
        /// <summary>
        /// Loads the controller plugin.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="arg">The argument.</param>
        /// <returns>The loaded IModelController.</returns>
        IModelController LoadControllerPlugin(string filePath, object arg = null);

        /// <summary>
        /// Loads the controller plugin by using the supplied lambda function to create the argument just before calling the constructor.
        /// This is useful when the constructor is dependent on other assemblies that have to be loaded first.
        /// Otherwise, a FileNotFoundException will occur.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="arg">The argument.</param>
        /// <returns>The loaded IModelController.</returns>
        IModelController LoadControllerPlugin(string filePath, Func<object> arg);
    }
}
