/*
 * Declares a string-keyed collection of action points that raises events on additions and
 * removals. Keys and Values are read-only views, so changes go through Add, Remove and Clear,
 * while lookups use the indexer, ContainsKey or TryGetValue.
 */
using System;
using System.Collections.Generic;

namespace Ralsafen.Interfaces.Collections
{
    public interface IActionPointCollection
    {
        event EventHandler<ActionPointCollectionChangedEventArgs> OnItemsAdded;

        event EventHandler<ActionPointCollectionChangedEventArgs> OnItemsRemoved;

        int Count();

        /// <summary>
        /// Counts only the action points for which the predicate returns true.
        /// </summary>
        int Count(Func<IActionPoint, bool> predicate);

        IReadOnlyCollection<string> Keys { get; }

        IReadOnlyCollection<IActionPoint> Values { get; }

        void Add(IActionPoint actionPoint);

        bool Remove(IActionPoint item);

        IActionPoint this[string key] { get; }

        bool ContainsKey(string key);

        bool Contains(IActionPoint item);

        IEnumerator<IActionPoint> GetEnumerator();

        bool TryGetValue(string key, out IActionPoint value);

        void Update();

        void Clear();
    }
}
