namespace Garletor.Utilities.TWindow.DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// Mutable pair with a parameterless constructor, so XmlSerializer can rebuild it. Inside this
    /// namespace the name KeyValuePair refers to this class, not the System.Collections.Generic
    /// struct.
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    public class KeyValuePair<K, V> 
    {
        public KeyValuePair(K key, V value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// Required by XmlSerializer.
        /// </summary>
        public KeyValuePair()
        {
        }

        public K Key { get; set; }

        public V Value { get; set; }
    }

    /// <summary>
    /// Maps each key to a list. The Remove methods drop a key once its list is empty, so no key
    /// keeps an empty list after them.
    /// </summary>
    public class MultiDictionary<T, K> : Dictionary<T, List<K>>
	{
		/// <summary>
		/// Adds a value to a list, given a key entry in the dictionary.
		/// </summary>
		/// <param name="key">The key by which the list which will be added in the dictionary
		/// can be looked up.</param>
		/// <param name="newItem">The item which will be added to the list.</param>
		public void AddValue(T key, K newItem)
		{
			EnsureKey(key);
			this[key].Add(newItem);
		}

		/// <summary>
		/// Adds a collection of values to a list, given a key entry in the dictionary.
		/// </summary>
		/// <param name="key">The key by which the list which will be added in the dictionary
		/// can be looked up.</param>
		/// <param name="newItems">The collection of items which will be added to the list.</param>
		public void AddValues(T key, IEnumerable<K> newItems)
		{
			EnsureKey(key);
			this[key].AddRange(newItems);
		}

		/// <summary>
		/// Removes a value from the list with the corresponding key.
		/// </summary>
		public bool RemoveValue(T key, K value)
		{
			if (!ContainsKey(key))
			{
				return false;
			}

			// Returns true whenever the key exists, even if the value was not in its list.
			this[key].Remove(value);
			if (this[key].Count == 0)
			{
				Remove(key);
			}

			return true;
		}

		/// <summary>
		/// Removes all values from the given key that satisfy the given predicate.
		/// </summary>
		public bool RemoveAllValue(T key, Predicate<K> match)
		{
			if (!ContainsKey(key))
			{
				return false;
			}

			this[key].RemoveAll(match);
			if (this[key].Count == 0)
			{
				Remove(key);
			}
			return true;
		}

		/// <summary>
		/// Makes sure we have an instance of the list in the dictionary for the given key.
		/// </summary>
		/// <param name="key">The key to test.</param>
		private void EnsureKey(T key)
		{
			// A key that is present but holds a null list also gets a new list.
			if (!ContainsKey(key))
			{
				this[key] = new List<K>(1);
			}
			else
			{
				if (this[key] == null)
				{
					this[key] = new List<K>(1);
				}
			}
		}
	}
}
