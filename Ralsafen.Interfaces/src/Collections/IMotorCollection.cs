/*
 * Declares a string-keyed collection of electric motors with change events and lookups by key,
 * name or entity id.
 */
using System;
using System.Collections.Generic;

namespace Ralsafen.Interfaces.Collections
{
    public interface IMotorCollection
    {
        event EventHandler<MotorCollectionChangedEventArgs> OnItemsAdded;

        event EventHandler<MotorCollectionChangedEventArgs> OnItemsRemoved;

        /// <summary>
        /// The predicate defaults to null, so a plain Count() call binds here.
        /// </summary>
        int Count(Func<IElectricMotor, bool> predicate = null);

        IReadOnlyCollection<string> Keys { get; }

        IReadOnlyCollection<IElectricMotor> Values { get; }

        IReadOnlyCollection<T> OfType<T>() where T : IElectricMotor;

        void Add(IElectricMotor motor);

        bool Remove(IElectricMotor motor);

        IElectricMotor this[string key] { get; }

        bool ContainsKey(string key);

        /// <summary>
        /// Unlike the action point and section collections, enumeration yields key-value pairs
        /// rather than bare items.
        /// </summary>
        IEnumerator<KeyValuePair<string, IElectricMotor>> GetEnumerator();

        bool TryGetValue(string key, out IElectricMotor value);

        IElectricMotor Get(string name);

        IElectricMotor Get(ulong entityId);

        void Clear();
    }
}
