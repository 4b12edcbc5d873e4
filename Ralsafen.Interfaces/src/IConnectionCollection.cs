using System.Collections.Generic;
using Ralsafen.Interfaces.Collections;
using Ralsafen.Interfaces.Communication;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Connections collection interface
    /// </summary>
    public interface IConnectionCollection : IEnumerable<IConnection>
    {
        /// <summary>
        /// Construct method to create a connection
        /// </summary>
        /// <param name="id">The Id to insert as an int</param>
        /// <returns>Returns an IConnection</returns>
        IConnection Create(int id);

        /// <summary>
        /// The method to return the connection with the given Id 
        /// </summary>
        /// <param name="id">The Id to insert as an int</param>
        /// <returns>Returns the connection which matches the given Id</returns>
        IConnection this[int id] { get; }

        /// <summary>
        /// The method to return the connection matching to the given name
        /// </summary>
        /// <param name="name">The name of the connection</param>
        /// <returns>Returns the connection which matches the given name</returns>
        IConnection this[string name] { get; }

        /// <summary>
        /// A list of all connections 
        /// </summary>
        IReadOnlyList<IConnection> All { get; }

        /// <summary>
        /// The count of connections
        /// </summary>
        int Count { get; }

        /// <summary>
        /// The method to clear all connections
        /// </summary>
        void Clear();

        /// <summary>
        /// The method to add a connection
        /// </summary>
        /// <param name="connection">The connection to be added</param>
        void Add(IConnection connection);

        /// <summary>
        /// The method to remove a connection
        /// </summary>
        /// <param name="connection">The connection to remove</param>
        void Remove(IConnection connection);

        /// <summary>
        /// The method to check whether the given connection is in the connections collection
        /// </summary>
        /// <param name="connection">The connection to look for</param>
        /// <returns>Returns true if the connection is in the connection collection, false if not</returns>
        bool Contains(IConnection connection);
    }
}
