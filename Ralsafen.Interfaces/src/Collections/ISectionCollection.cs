/*
 * Declares a string-keyed section collection that raises events on additions and removals. It
 * offers key lookup, emptiness and predicate counts, and three Clear overloads.
 */
using System;
using System.Collections.Generic;

namespace Ralsafen.Interfaces.Collections
{
    public interface ISectionCollection
    {
        event EventHandler<SectionCollectionChangedEventArgs> OnItemsAdded;

        event EventHandler<SectionCollectionChangedEventArgs> OnItemsRemoved;

        int Count();

        int Count(Func<ISection, bool> predicate);

        bool Any();

        IReadOnlyCollection<string> Keys { get; }

        IReadOnlyCollection<ISection> Values { get; }

        void Add(ISection section);

        bool Remove(ISection section);

        ISection this[string key] { get; }

        bool ContainsKey(string key);

        bool Contains(ISection section);

        IEnumerator<ISection> GetEnumerator();

        bool TryGetValue(string key, out ISection value);

        void Update();

        void Clear();

        /// <summary>
        /// These Clear overloads extend the plain Clear with a createDefault flag, then also a
        /// ClearFilter argument.
        /// </summary>
        void Clear(bool createDefault);

        void Clear(ClearFilter filter, bool createDefault);
    }
}
