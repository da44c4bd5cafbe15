using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Odf.Datacontainers
{
    /// <summary>
    /// Wraps the List class and overloads a few methods to resemble the behaviour of a Dictionary object
    /// </summary>
    class KeyValueCollection<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        /// <summary>
        /// The amount of items in the collection
        /// </summary>
        public int Count => items.Count;

        /// <summary>
        /// Index search on a key.
        /// </summary>
        /// <param name="key">The key to search for</param>
        /// <returns>Returns the value for the first result of the key or the default value when the key isnt found</returns>
        public TValue this[TKey key]
        {
            // Linear scan, so lookups cost O(n). A missing key returns default(TValue), null for
            // strings, instead of throwing, unlike Dictionary.
            get
            {
                foreach (var item in items)
                {
                    // Calls Equals on the stored key, so a null key in the list throws
                    // NullReferenceException here.
                    if (item.Key.Equals(key))
                    {
                        return item.Value;
                    }
                }

                return default(TValue);

            }
            set
            {
                // The indexer setter always overwrites: earlier entries with the key are removed
                // and the new pair goes to the end, so assigning changes its position in
                // enumeration order.
                this.Add(key, value, true);
            }
        }

        /// <summary>
        /// Adds a key value pair to the collection
        /// </summary>
        /// <param name="key">The key to add</param>
        /// <param name="value">The value to add</param>
        /// <param name="overwrite">If true, it will remove the key first when it was found. Set to false to throw an exception when the key was already found</param>
        public void Add(TKey key, TValue value, bool overwrite = false)
        {
            // Pairs keep insertion order, which is why a List is used instead of a Dictionary;
            // enumeration returns them in the order added.
            if (this.ContainsKey(key))
            {
                if (overwrite)
                {
                    this.Remove(key);
                }
                else
                {
                    // Duplicate keys are rejected unless overwrite is true, so callers must opt in
                    // to replace a value.
                    throw new ArgumentException(string.Format("The key '{0}' already exists in collection.", key), "key");
                }
            }

            this.items.Add(new KeyValuePair<TKey, TValue>(key, value));
        }

        /// <summary>
        /// Removes the given key value pair from the collection
        /// </summary>
        /// <param name="item">The item to remove</param>
        public void Remove(KeyValuePair<TKey, TValue> item)
        {
            // Matches the whole pair, key and value both, and removes only the first match.
            this.items.Remove(item);
        }

        /// <summary>
        /// Removes a key from the collection
        /// </summary>
        /// <param name="key">The key to remove</param>
        public void Remove(TKey key)
        {
            //Because the same key may be inserted twice in the collection,
            //we loop over each one and remove them all. This prevents future problems
            for (var i = this.items.Count - 1; i >= 0; i--)
            {
                // Walking backwards keeps the remaining indexes valid after each RemoveAt.
                if (this.items[i].Key.Equals(key))
                {
                    this.items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Returns true when the key was found in the collection
        /// </summary>
        /// <param name="key">The key to test for</param>
        /// <returns>True when the key was found</returns>
        public bool ContainsKey(TKey key)
        {
            // Passing a null key is allowed here, but a stored null key makes Equals throw.
            return items.Any(e => e.Key.Equals(key));
        }

        /// <summary>
        /// Returns a value enumerator for the collection
        /// </summary>
        /// <returns>The enumerator</returns>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>
        /// Returns a untyped enurator
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        private List<KeyValuePair<TKey, TValue>> items = new List<KeyValuePair<TKey, TValue>>();

    }
}
