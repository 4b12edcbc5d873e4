using Ralsafen.Interfaces;
using System;
using System.Collections.Generic;

namespace Ralsafen.Common
{
    /// <summary>
    /// Keeps the loaded controllers keyed by unique name. Events report additions, removals and
    /// renames, so views can keep in step.
    /// </summary>
    public interface IModelControllerManager
    {
        /// <summary>
        /// Occurs when a controller was added to the manager
        /// </summary>
        event EventHandler<IModelController> OnControllerAdded;

        /// <summary>
        /// Occurs when a controller was removed from the manager
        /// </summary>
        event EventHandler<IModelController> OnControllerRemoved;

        /// <summary>
        /// Occurs when a controller's name has been changed
        /// </summary>
        event EventHandler<NameChangedEventArgs> OnControllerNameChanged;

        /// <summary>
        /// Loads the controller DLL.
        /// </summary>
        /// <param name="filepath">The filepath.</param>
        void LoadControllerPlugin(string filepath);

        /// <summary>
        /// Removes the controller.
        /// </summary>
        /// <param name="controllerName">Name of the controller.</param>
        /// <returns><c>True</c> if the controller was removed; otherwise <c>False</c></returns>
        bool RemoveController(string controllerName);

        /// <summary>
        /// Adds a controller.
        /// </summary>
        /// <param name="controller">The <see cref="IModelController"/> instance to be added.</param>
        void AddController(IModelController controller);

        /// <summary>
        /// Removes the controller.
        /// </summary>
        /// <param name="controller">The IModelController instance to be removed.</param>
        /// <returns><c>True</c> if the controller was removed; otherwise <c>False</c></returns>
        bool RemoveController(IModelController controller);

        /// <summary>
        /// Clears the loaded controllers.
        /// </summary>
        void ClearLoadedControllers();

        /// <summary>
        /// Gets the loaded controllers.
        /// </summary>
        /// <value>The loaded controllers.</value>
        IReadOnlyDictionary<string, IModelController> LoadedControllers { get; }

        /// <summary>
        /// Gets a value indicating whether [name of the is valid controller].
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns><c>true</c> if [name of the is valid controller] [the specified name]; otherwise, <c>false</c>.</returns>
        bool IsValidControllerName(string name);

        /// <summary>
        /// Gets the name of the unique controller.
        /// </summary>
        /// <param name="prefix">The prefix.</param>
        /// <returns>System.String.</returns>
        string GetUniqueControllerName(string prefix);
    }
}
