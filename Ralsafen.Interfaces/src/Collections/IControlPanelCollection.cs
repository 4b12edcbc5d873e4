using System;
using System.Collections.Generic;

namespace Ralsafen.Interfaces.Collections
{
    /// <summary>
    /// Not IEnumerable, so foreach relies on the GetEnumerator pattern and LINQ cannot be applied
    /// directly.
    /// </summary>
    public interface IControlPanelCollection
    {
        /// <summary>
        /// Event Emitted when  Control Panel added.
        /// </summary>
        event EventHandler<ControlPanelCollectionChangedEventArgs> OnItemsAdded;

        /// <summary>
        /// Plain EventHandler, so handlers learn only that the collection was cleared, not which
        /// panels left it. Removal details come only through OnItemsRemoved.
        /// </summary>
        event EventHandler OnCleared;

        /// <summary>
        /// Event Emitted when  Control Panel removed.
        /// </summary>
        event EventHandler<ControlPanelCollectionChangedEventArgs> OnItemsRemoved;

        /// <summary>
        /// Number of active Control Panels
        /// </summary>
        /// <returns>Number of active Control Panels</returns>
        int Count();

        /// <summary>
        /// Number of active Control Panels.
        /// </summary>
        /// <param name="predicate">A function to test each Config for a condition.</param>
        /// <returns>Number of active Control Panels</returns>
        int Count(Func<IControlPanel, bool> predicate);

        /// <summary>
        /// Adds a new Control Panel
        /// </summary>
        /// <param name="controlpanel">The Control Panel</param>
        void Add(IControlPanel controlpanel);

        /// <summary>
        /// Index a Control Panel, i.e. move it to a location in a list of Control Panels
        /// </summary>
        /// <param name="index">Index in the list</param>
        /// <param name="controlpanel">The Control Panel</param>
        void Index(int index, IControlPanel controlpanel);

        /// <summary>
        /// Removes a Control Panel
        /// </summary>
        bool Remove(IControlPanel item);

        /// <summary>
        /// Membership is tested by item, because this collection exposes no keys.
        /// </summary>
        bool Contains(IControlPanel item);

        IEnumerator<IControlPanel> GetEnumerator();

        void Clear();
    }
}
