/*
 * Declares an enumerable collection of loads with change events, single and bulk add and remove,
 * and lookups by name, entity id, predicate or subtype.
 */
using System;
using System.Collections.Generic;

namespace Ralsafen.Interfaces.Collections
{
    public interface ILoadCollection : IEnumerable<ILoad>
    {
        event EventHandler<LoadCollectionChangedEventArgs> OnLoadsAdded;

        event EventHandler<LoadCollectionChangedEventArgs> OnLoadsRemoved;

        /// <summary>
        /// The new modifier hides IEnumerable&lt;ILoad&gt;.GetEnumerator with an identical
        /// signature, so foreach over an ILoadCollection variable binds to this member.
        /// </summary>
        new IEnumerator<ILoad> GetEnumerator();

        bool Any();

        IReadOnlyCollection<ILoad> Values { get; }

        void Add(ILoad load);

        void AddRange(IEnumerable<ILoad> loads);

        bool Remove(ILoad item);

        bool RemoveRange(IEnumerable<ILoad> loads);

        bool Contains(ILoad item);

        ILoad Get(string name);

        ILoad Get(ulong entityid);

        IReadOnlyCollection<ILoad> Get(Func<ILoad, bool> predicate);
        IReadOnlyCollection<ILoad> Where(Func<ILoad, bool> predicate);

        /// <summary>
        /// The predicate defaults to null, so Count() with no argument compiles against this
        /// member.
        /// </summary>
        int Count(Func<ILoad, bool> predicate = null);

        IReadOnlyCollection<T> OfType<T>() where T : ILoad;

        void Clear();
    }
}
