/*
 * Presents an IDictionary through the read-only interface without copying it. The source
 * constructor keeps the caller's instance, so that caller's later edits show through, and
 * subclasses can change the contents through the protected field.
 */
using System.Collections;
using System.Collections.Generic;

namespace Ralsafen.Interfaces.Collections
{
    public class ReadOnlyDictionary<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
    {
        protected IDictionary<TKey, TValue> Dictionary;

        /// <summary>
        /// Starts with an empty Dictionary. A negative capacity throws ArgumentOutOfRangeException.
        /// </summary>
        public ReadOnlyDictionary(int capacity = 0)
        {
            this.Dictionary = new Dictionary<TKey, TValue>(capacity);
        }

        public ReadOnlyDictionary(IDictionary<TKey, TValue> source)
        {
            this.Dictionary = source;
        }

        public int Count => this.Dictionary.Count;

        public bool IsReadOnly => true;

        /// <summary>
        /// With the default Dictionary, a missing key throws KeyNotFoundException; call TryGetValue
        /// first to test for the key.
        /// </summary>
        public TValue this[TKey key] => this.Dictionary[key];

        public IEnumerable<TKey> Keys => this.Dictionary.Keys;

        public IEnumerable<TValue> Values => this.Dictionary.Values;

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return this.Dictionary.Contains(item);
        }

        public bool ContainsKey(TKey key)
        {
            // A null key returns false here instead of reaching Dictionary, which would throw
            // ArgumentNullException.
            if (key == null)
            {
                return false;
            }

            return this.Dictionary.ContainsKey(key);
        }

        public bool ContainsValue(TValue value)
        {
            // With a Dictionary behind it, this checks the values one by one, so the cost grows
            // with Count.
            return this.Dictionary.Values.Contains(value);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            this.Dictionary.CopyTo(array, arrayIndex);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return this.Dictionary.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return this.Dictionary.TryGetValue(key, out value);
        }
    }
}
