using System.Collections.Generic;
using System.Windows;
using Ralsafen.Interfaces.Collections;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Assembly collection interface
    /// </summary>
    public interface IAssemblyCollection : IEnumerable<IAssembly>
    {
        /// <summary>
        /// Indicates the count of the collection.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Indicates the all assemblies in model
        /// </summary>
        IReadOnlyCollection<IAssembly> All { get; }

        /// <summary>
        /// This is event called when an assembly attached to the collection.
        /// </summary>
        event System.EventHandler<AssemblyCollectionChangedEventArgs> OnAdded;

        /// <summary>
        /// This is event called when an assembly dettached from the collection.
        /// </summary>
        event System.EventHandler<AssemblyCollectionChangedEventArgs> OnRemoved;

        /// <summary>
        /// This is event called when the collection is cleared.
        /// </summary>
        event System.EventHandler OnCleared;

        /// <summary>
        /// The method creates an assembly according to the given catalogitem.
        /// </summary>
        /// <param name="catalogitem">A catalog item to insert</param>
        /// <returns>Returns a created assembly</returns>
        IAssembly Insert(ICatalogItem catalogitem);

        /// <summary>
        /// The method creates an assembly according to the given catalogitem on a defined position.
        /// </summary>
        /// <param name="catalogitem">A catalog item to insert</param>
        /// <param name="position">Position of the assembly upon creation</param>
        /// <returns>Returns a created assembly</returns>
        IAssembly Insert(ICatalogItem catalogitem, System.Numerics.Vector3 position);

        /// <summary>
        /// The method to attach an assembly to the collection.
        /// </summary>
        /// <param name="assembly">The assembly to attach</param>
        void Add(IAssembly assembly);

        /// <summary>
        /// The method to remove attachment of an assembly from the collection.
        /// </summary>
        /// <param name="assembly">The assembly to remove</param>
        void Remove(IAssembly assembly);

        /// <summary>
        /// The method to check whether the given assembly is in the collection or not.
        /// </summary>
        /// <param name="assembly">The assembly to look for</param>
        /// <returns>Returns true if the assembly is in the collection, false if not</returns>
        bool Contains(IAssembly assembly);

        /// <summary>
        /// Returns the assembly of the given name. If it was not found, returns null.
        /// </summary>
        /// <param name="name">The assembly name to search for</param>
        /// <returns>Returns the assembly with the given name. If it was not found, returns null.</returns>
        IAssembly Get(string name);

        /// <summary>
        /// Returns the assembly which is closest to the given position. If it was not found, returns null.
        /// </summary>
        /// <param name="position">The position</param>
        /// <returns>Returns the assembly which is closest to the given position. If it was not found, returns null.</returns>
        IAssembly GetClosest(System.Numerics.Vector3 position);

        /// <summary>
        /// Returns the assembly which is closest to the given position with the given name. If it was not found, returns null.
        /// </summary>
        /// <param name="name">The assembly name to search for</param>
        /// <param name="position">The position</param>
        /// <returns>Returns the assembly which is closest to the given position with the given name. If it was not found, returns null.</returns>
        IAssembly Get(string name, System.Numerics.Vector3 position);

        /// <summary>
        /// Returns the assemblies of the given type.
        /// </summary>
        /// <typeparam name="TResult">The assembly type to search for</typeparam>
        /// <returns>Returns the assemblies of the given type.</returns>
        IEnumerator<TResult> Get<TResult>() where TResult : IAssembly;

        /// <summary>
        /// Checks if an assembly has been inserted into the model
        /// </summary>
        /// <param name="name">Assembly name to check as string</param>
        /// <returns>Returns true if the assembly has been inserted, false if not</returns>
        bool Exist(string name);

        /// <summary>
        /// Returns the assembly of the given Entity Id. 
        /// </summary>
        /// <param name="id">Entity Id</param>
        /// <returns>Returns the assembly of the given Entity Id.</returns>
        IAssembly Get(ulong id);
    }
}
