using System;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines the minimum functionality offered by a class that implements this interface.
    /// </summary>
    public interface IModelController : IDisposable
    {
        /// <summary>
        /// Gets raised when the name is changed.
        /// </summary>
        event EventHandler<NameChangedEventArgs> OnNameChanged;

        /// <summary>
        /// Gets raised when the enabled setting of the IModelController has been changed through the modelcontroller interface.
        /// This is not raised when the internal concept of enabled is changed (e.g. when a pallet got triggered to be disabled due to space occupation)
        /// </summary>
        event EventHandler OnEnabledChanged;

        /// <summary>
        /// Renaming the controller raises OnNameChanged.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// File the controller configuration is loaded from or saved to.
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// Indicates if this object is enabled. 
        /// </summary>
        /// <remarks>
        /// Disabled entities will not initialize.
        /// </remarks>
        bool Enable { get; set; }

        /// <summary>
        /// Indicates if this entity has been disposed.
        /// </summary>
        /// <remarks>
        /// Once the object has been disposed, it will be removed, and unaccessible.
        /// </remarks>
        bool Disposed { get; }

        /// <summary>
        /// Passes configuration information to the controller. It returns true when the info was
        /// accepted.
        /// </summary>
        bool SetInfo(object info);
    }
}
