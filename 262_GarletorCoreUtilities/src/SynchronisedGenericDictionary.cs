using System;
using System.Collections;
using System.Collections.Generic;
using Garletor.Core.Utilities;

namespace Garletor.Core.Utilities
{
    /// <summary>
    /// Thread-safe generic IDictionary implementation.
    /// </summary>
    public class SynchronisedGenericDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        /// <summary>
        /// Every locked member takes this one lock object, so compound steps such as check-then-add
        /// run as a unit.
        /// </summary>
        private readonly object _lock = new object();
        private readonly IDictionary<TKey, TValue> _dictionary;

        /// <summary>
        /// Construct a SynchronisedGenericDictionary
        /// </summary>
        public SynchronisedGenericDictionary()
            : this(5)
        {
        }

        /// <summary>
        /// Construct a SynchronisedGenericDictionary with the specified initial capacity.
        /// </summary>
        /// <param name="size"></param>
        public SynchronisedGenericDictionary(int size)
        {
            // Zero is rejected as well as negatives, so the smallest allowed capacity is 1; the
            // parameterless constructor uses 5.
            if (size <= 0)
            {
                throw new ArgumentOutOfRangeException("size");
            }
            // The capacity is only a starting size; the dictionary still grows past it.
            _dictionary = new Dictionary<TKey, TValue>(size);
        }

        #region IDictionary<object,object> Members

        /// <summary>
        /// Adds an item to the underlying dictionary.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void Add(TKey key, TValue value)
        {
            // Unlike the IDictionary contract, a duplicate key here replaces the stored value
            // instead of throwing.
            lock (_lock)
            {
                // check if key exists and if so, update value
                if (!_dictionary.ContainsKey(key))
                {
                    // The key is absent under the lock, so this Add cannot hit a duplicate.
                    _dictionary.Add(key, value);
                }
                else
                {
                    _dictionary[key] = value;
                }
            }
        }

        /// <summary>
        /// Returns true if dictionary contains the specified key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool ContainsKey(TKey key)
        {
            // read under the lock so it cannot overlap a write
            lock (_lock)
            {
                return _dictionary.ContainsKey(key);
            }
        }

        /// <summary>
        /// Returns all keys as an ICollection.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get
            {
                ICollection<TKey> collection;
                // The keys are copied into a new list under the lock, so callers can enumerate
                // after the lock is released; the copy does not reflect later changes.
                lock (_lock)
                {
                    // thread safe copy of keys
                    collection = new List<TKey>(_dictionary.Keys);
                }
                // Returned outside the lock because the list is private to this call.
                return collection;
            }
        }

        /// <summary>
        /// Removes the specified key if it is exist in the underlying dictionary.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool Remove(TKey key)
        {
            // A missing key returns false without touching the dictionary.
            lock (_lock)
            {
                if (_dictionary.ContainsKey(key))
                {
                    return _dictionary.Remove(key);
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the value associated with the specified key if it exists.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool TryGetValue(TKey key, out TValue value)
        {
            // The check and the read share one lock, so the key cannot vanish between them.
            lock (_lock)
            {
                if (_dictionary.ContainsKey(key))
                {
                    value = _dictionary[key];
                    return true;
                }
            }
            // On a miss the out value is default(TValue), e.g. 0 for int or null for a reference
            // type.
            value = default(TValue);
            return false;
        }

        /// <summary>
        /// Thread-safe copy of the items in the underlying dictionary as an ICollection interface.
        /// </summary>
        public ICollection<TValue> Values
        {
            get
            {
                ICollection<TValue> collection;
                lock (_lock)
                {
                    // Same snapshot rule as Keys: values are copied under the lock.
                    collection = new List<TValue>(_dictionary.Values); // thread safe copy of values
                }
                return collection;
            }
        }

        /// <summary>
        /// Thread-safe way to access underlying dictionary's key value.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public TValue this[TKey key]
        {
            // thread safe access to underlying dictionary key value.
            get
            {
                // A missing key yields default(TValue) instead of KeyNotFoundException, so an
                // absent key and a stored default (such as 0) look the same.
                lock (_lock)
                {
                    if (_dictionary.ContainsKey(key))
                    {
                        return _dictionary[key];
                    }
                }
                return default(TValue);
            }
            set
            {
                // The setter adds or replaces under the lock, so it never throws on a new key.
                lock(_lock)
                {
                    if (_dictionary.ContainsKey(key))
                    {
                        _dictionary[key] = value;
                    }
                    else
                    {
                        _dictionary.Add(key, value);
                    }
                }
            }
        }

        #endregion

        #region ICollection<object> Members

        /// <summary>
        /// Thread-safe add.
        /// </summary>
        /// <param name="item"></param>
        public void Add(KeyValuePair<TKey, TValue> item)
        {
            // This overload passes straight to the inner Add, so a duplicate key throws
            // ArgumentException, unlike Add(key, value).
            lock (_lock)
            {
                _dictionary.Add(item);
            }
        }

        /// <summary>
        /// Thread-safe clear of underlying dictionary.
        /// </summary>
        public void Clear()
        {
            lock (_lock)
            {
                _dictionary.Clear();
            }
        }

        /// <summary>
        /// Thread-safe check for existance of item in underlying dictionary.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            // read under the lock so it cannot overlap a write
            lock (_lock)
            {
                return _dictionary.Contains(item);
            }
        }

        /// <summary>
        /// Thread-safe copy of underlying dictionary into array.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="arrayIndex"></param>
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            lock (_lock)
            {
                // The array needs room for Count entries starting at arrayIndex; holding the lock
                // keeps Count steady during the copy.
                _dictionary.CopyTo(array, arrayIndex);
            }
        }

        /// <summary>
        /// Thread-safe count of entries in underlying dictionary.
        /// </summary>
        public int Count
        {
            get { return _dictionary.Count; } // this is thread-safe and doesn't require locking
        }

        /// <summary>
        /// Wrapper for underlying dictionary.
        /// </summary>
        public bool IsReadOnly
        {
            get { return _dictionary.IsReadOnly; } // this is thread-safe and doesn't require locking
        }

        /// <summary>
        /// Thread-safe removal of specified item from underlying dictionary.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            lock (_lock)
            {
                // This removes the entry only when both the key and the value match.
                return _dictionary.Remove(item);
            }
        }

        #endregion

        #region IEnumerable<object> Members

        /// <summary>
        /// Introduced for IEnumerable, but it is not thread-safe 
        /// so callers should not rely on this method during concurrent changes.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return _dictionary.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Implementation of IEnumerator for actual IDictionary.
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
