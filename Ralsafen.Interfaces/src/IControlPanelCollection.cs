using System;
using System.Collections.Generic;
using Ralsafen.Interfaces.Collections;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// control panel collection interface
    /// </summary>
    public interface IControlPanelCollection : IEnumerable<IControlPanel>
    {
        /// <summary>
        /// Event to be called when control panel is disposed
        /// </summary>
        event EventHandler<ControlPanelCollectionChangedEventArgs> OnDisposed;

        /// <summary>
        /// Event to be called when control panel is added
        /// </summary>
        event EventHandler<ControlPanelCollectionChangedEventArgs> OnAdded;

        /// <summary>
        /// The count of control panels
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Index on the control panel collection
        /// </summary>
        /// <param name="id">The EntityId of the control panel</param>
        IControlPanel this[ulong id] { get; }

        /// <summary>
        /// Method to clear the control panel collection
        /// </summary>
        void Clear();

        /// <summary>
        /// Method to add a control panel to the control panel collection
        /// </summary>
        /// <param name="control">The control panel to be added</param>
        void Add(IControlPanel control);

        /// <summary>
        /// Method to check if a control panel has been inserted
        /// </summary>
        /// <param name="controlpanel">The control panel to check as IControlPanel</param>
        /// <returns>Returns true if the control panel is inserted, false if not</returns>
        bool Contains(IControlPanel controlpanel);

        /// <summary>
        /// The method to remove a control panel from the control panels collection
        /// </summary>
        /// <param name="control">The control panel to remove</param>
        void Remove(IControlPanel control);
    }
}
