using System;
using System.Collections.Generic;
using Ralsafen.Interfaces;


namespace Ralsafen.Common
{
    /// <summary>
    /// Keeps named model controllers; each name maps to one controller, but one controller may be
    /// registered under several names.
    /// </summary>
    public class ModelControllerManager : IModelControllerManager
    {
        private IControllerPluginLoader _controllerPluginLoader;

        /// <summary>
        /// Lazily resolved from the container when no loader was passed to the constructor; the
        /// result is cached after the first access.
        /// </summary>
        private IControllerPluginLoader ControllerPluginLoader => 
            _controllerPluginLoader ??= SharedFunctions.Resolve<IControllerPluginLoader>();


        /// <summary>
        /// Loaded controllers is a <c>Dictionary</c> where the key is the controller name and the value the IModelController object <br></br>
        /// The controller name must be unique, but the controller object can be one object
        /// </summary>
        private readonly Dictionary<string, IModelController> _controllerMap = new Dictionary<string, IModelController>(2);


        public ModelControllerManager(IControllerPluginLoader controllerPluginLoader = null)
        {
            _controllerPluginLoader = controllerPluginLoader;
        }


        public IReadOnlyDictionary<string, IModelController> LoadedControllers => _controllerMap;


        public event EventHandler<IModelController> OnControllerAdded;
        public event EventHandler<IModelController> OnControllerRemoved;
        public event EventHandler<NameChangedEventArgs> OnControllerNameChanged;


        public void LoadControllerPlugin(string filePath)
        {
            // Does nothing if the loader is null.
            ControllerPluginLoader?.LoadControllerPlugin(filePath, null);
        }


        /// <summary>
        /// Adds a ModelController to the ControllerManager and act as if this ControllerManager owns the ModelController<p></p>
        /// The ModelController will automatically receive events based on the type of interface it implement
        /// </summary>
        public void AddController(IModelController controller)
        {
            if (controller == null) throw new ArgumentNullException(nameof(controller));

            // A null name is turned into an empty string so it fails the whitespace check instead
            // of the dictionary throwing.
            var name = controller.Name ?? "";
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException("Controller Name must be a valid name");
            }

            if (_controllerMap.ContainsKey(name))
            {
                throw new ArgumentException("Controller Name must be unique");
            }

            _controllerMap.Add(name, controller);
            // Subscribing keeps the map key in step when the controller is renamed.
            controller.OnNameChanged += ControllerOnNameChanged;


            InvokeControllerAdded(controller);
        }


        /// <summary>
        /// Remove an controller based on the controller name<p></p>
        /// If an IModelController is loaded with several names it is only the name that must match, the IModelController will still handle events after the name has been removed but that name will not get any events
        /// </summary>
        public bool RemoveController(string controllerName)
        {
            if (string.IsNullOrEmpty(controllerName)) throw new ArgumentNullException(nameof(controllerName));

            // The lookup goes by name, but the overload below removes under controller.Name, which
            // may be a different key for a controller registered under several names.
            return _controllerMap.TryGetValue(controllerName, out var controller)
                ? RemoveController(controller)
                : false;
        }


        /// <summary>
        /// Remove an controller <br />
        /// If the controller with a specific name is present in the controller list and the controller pointer match, it will be removed
        /// </summary>
        public bool RemoveController(IModelController controller)
        {
            if (controller == null) throw new ArgumentNullException(nameof(controller));

            // Unsubscribe, notify and dispose only happen when the name was actually present.
            if (!_controllerMap.Remove(controller.Name)) return false;

            controller.OnNameChanged -= ControllerOnNameChanged;
            InvokeControllerRemoved(controller);
            // Disposed after listeners are told, so handlers still see a live controller.
            controller.Dispose();
            return true;
        }


        /// <summary>
        /// Disposes every controller without raising OnControllerRemoved.
        /// </summary>
        public void ClearLoadedControllers()
        {
            foreach (var model in _controllerMap.Values)
            {
                model.OnNameChanged -= ControllerOnNameChanged;
                model.Dispose();
            }

            _controllerMap.Clear();
        }


        public bool IsValidControllerName(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return false;
            else if (_controllerMap.ContainsKey(name)) return false;

            return true;
        }


        /// <summary>
        /// Get an unique model controller name based on the prefix <br></br>
        /// Calls <see cref="IsValidControllerName">IsValidControllerName</see> but attaches a number to the end of the name until an unique name is found
        /// </summary>
        public string GetUniqueControllerName(string prefix)
        {
            // Tries prefix1 through prefix999, e.g. "Script" becomes "Script1", then "Script2";
            // once all are taken it falls back to a GUID name.
            for (var i = 1; i < 1000; ++i)
            {
                var name = prefix + $"{i}";
                if (IsValidControllerName(name))
                {
                    return name;
                }
            }
            
            // Fallback logic
            return $"Script {Guid.NewGuid()}";
        }


        private void ControllerOnNameChanged(object sender, NameChangedEventArgs e)
        {
            if (sender is IModelController controller)
            {
                // Add throws if the new name is already taken, after the old entry has been
                // removed.
                _controllerMap.Remove(e.OldName);
                _controllerMap.Add(controller.Name, controller);
                OnControllerNameChanged?.Invoke(controller, e);
            }
        }


        private void InvokeControllerAdded(IModelController c)
        {
            // The controller is passed as both sender and argument.
            OnControllerAdded?.Invoke(c, c);           
        }


        private void InvokeControllerRemoved(IModelController c)
        {
            OnControllerRemoved?.Invoke(c, c);
        }
    }
}
