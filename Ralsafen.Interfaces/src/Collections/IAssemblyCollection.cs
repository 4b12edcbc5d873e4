/*
 * Declares a name-keyed assembly collection that is also an ICollection of assemblies. It has
 * events for additions and removals, bulk add and remove, and lookups by name, entity id, runtime
 * type, predicate and position.
 */
using System;
using System.Collections.Generic;

namespace Ralsafen.Interfaces.Collections
{
    public interface IAssemblyCollection : ICollection<IAssembly>
    {
        event EventHandler<AssemblyCollectionChangedEventArgs> OnAssembliesAdded;

        event EventHandler<AssemblyCollectionChangedEventArgs> OnAssembliesRemoved;

        bool Any();

        IReadOnlyCollection<string> Keys { get; }

        IReadOnlyCollection<IAssembly> Values { get; }

        /// <summary>
        /// The incrementName flag exists only on this overload; the single-argument Add comes from
        /// ICollection.
        /// </summary>
        void Add(IAssembly assembly, bool incrementName);

        void AddRange(IEnumerable<IAssembly> assemblies);

        bool RemoveRange(IEnumerable<IAssembly> assemblies);

        bool ContainsKey(string name);

        IAssembly Get(string name);

        IAssembly Get(ulong entityid);

        IReadOnlyCollection<IAssembly> Get(Type type);

        IReadOnlyCollection<IAssembly> Get(Func<IAssembly, bool> predicate);

        /// <summary>
        /// An int indexer and a string indexer both exist, so the compile-time type of the argument
        /// picks the overload.
        /// </summary>
        IAssembly this[int index] { get; }

        IAssembly this[string name] { get; }

        bool TryGetAssembly(string name, out IAssembly assembly);

        /// <summary>
        /// The constraint restricts T to IAssembly subtypes, and the result is read-only.
        /// </summary>
        IReadOnlyCollection<T> OfType<T>() where T : IAssembly;
    }
}
