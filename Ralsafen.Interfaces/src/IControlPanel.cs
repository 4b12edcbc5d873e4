using System;
using System.Collections.Generic;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// The interface for the obejct for control panel
    /// </summary>
    public interface IControlPanel
    {
        /// <summary>
        /// Disposal uses a plain EventHandler, while renames carry old and new names in
        /// NameChangedEventArgs.
        /// </summary>
        event EventHandler OnDisposed;
        event EventHandler<NameChangedEventArgs> OnNameChanged;

        /// <summary>
        /// A settable List of object, so its items have no type checking and the whole list can be
        /// replaced.
        /// </summary>
        List<object> Controls { get; set; }

        /// <summary>
        /// The EntityId of the control panel.
        /// </summary>
        ulong EntityId { get; }

        /// <summary>
        /// The tabname of the control panel.
        /// </summary>
        string TabName { get; set; }

        /// <summary>
        /// Method to clear the control panel.
        /// </summary>
        void Clear();

        /// <summary>
        /// Method to deselect the control panel.
        /// </summary>
        void Deselect();

        /// <summary>
        /// Method to lock the control panel.
        /// </summary>
        void Lock();

        /// <summary>
        /// Method to unlock the control panel.
        /// </summary>
        void Unlock();
    }
}
