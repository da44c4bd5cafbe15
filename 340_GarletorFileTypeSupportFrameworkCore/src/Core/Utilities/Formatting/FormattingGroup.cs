/*
 * Holds formatting items in a dictionary keyed by formatting name and passes the dictionary
 * interface straight to it. Items can be merged in from another group: OverrideWith lets the other
 * group's items replace same-named ones, while UnderrideWith only fills names still missing. Both
 * add clones, so the two groups do not share item objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting
{
    /// <summary>
    /// Formatting items by formatting name.
    /// </summary>
    [Serializable]
    public class FormattingGroup : IFormattingGroup
    {
        /// <summary>
        /// Add(item) keys each item by its FormattingName, but the indexer and Add(key, value)
        /// accept any key, so a key can differ from its item's name.
        /// </summary>
        private readonly Dictionary<string, IFormattingItem> _items = new Dictionary<string, IFormattingItem>();

        public FormattingGroup()
        {
        }

        public FormattingGroup(IEnumerable<IFormattingItem> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        public IFormattingItem this[string key]
        {
            get => _items[key];
            set => _items[key] = value;
        }

        public ICollection<string> Keys => _items.Keys;

        public ICollection<IFormattingItem> Values => _items.Values;

        public int Count => _items.Count;

        public bool IsReadOnly => false;

        public void Add(IFormattingItem formattingItem)
        {
            if (formattingItem == null)
            {
                throw new ArgumentNullException(nameof(formattingItem));
            }
            // Adding an item whose name is already present replaces the old item without throwing,
            // unlike Add(key, value), which throws on a duplicate key.
            _items[formattingItem.FormattingName] = formattingItem;
        }

        public void Add(string key, IFormattingItem value) => _items.Add(key, value);

        public void Add(KeyValuePair<string, IFormattingItem> item) => _items.Add(item.Key, item.Value);

        /// <summary>
        /// A null name gives false rather than the exception the dictionary would throw for a null
        /// key.
        /// </summary>
        public bool Contains(string formattingName) => formattingName != null && _items.ContainsKey(formattingName);

        public bool Contains(KeyValuePair<string, IFormattingItem> item) => ((ICollection<KeyValuePair<string, IFormattingItem>>)_items).Contains(item);

        public bool ContainsKey(string key) => _items.ContainsKey(key);

        public bool Remove(string key) => _items.Remove(key);

        public bool Remove(KeyValuePair<string, IFormattingItem> item) => ((ICollection<KeyValuePair<string, IFormattingItem>>)_items).Remove(item);

        public bool TryGetValue(string key, out IFormattingItem value) => _items.TryGetValue(key, out value);

        public void Clear() => _items.Clear();

        public void CopyTo(KeyValuePair<string, IFormattingItem>[] array, int arrayIndex) => ((ICollection<KeyValuePair<string, IFormattingItem>>)_items).CopyTo(array, arrayIndex);

        /// <summary>
        /// Given {Bold, Size} here and {Size, Italic} in the other group, the result has Bold, the
        /// other group's Size, and Italic. UnderrideWith with the same groups would keep this
        /// group's Size instead.
        /// </summary>
        public void OverrideWith(IFormattingGroup overridingFormatting)
        {
            if (overridingFormatting == null)
            {
                return;
            }
            foreach (var item in overridingFormatting.Values)
            {
                Add((IFormattingItem)item.Clone());
            }
        }

        public void UnderrideWith(IFormattingGroup underlyingFormatting)
        {
            if (underlyingFormatting == null)
            {
                return;
            }
            foreach (var item in underlyingFormatting.Values.Where(i => !_items.ContainsKey(i.FormattingName)))
            {
                Add((IFormattingItem)item.Clone());
            }
        }

        /// <summary>
        /// The copy is built from clones of every item, which Add re-keys by formatting name. An
        /// entry whose key differed from its item's name therefore appears under that name in the
        /// copy.
        /// </summary>
        public object Clone() => new FormattingGroup(_items.Values.Select(i => (IFormattingItem)i.Clone()));

        public IEnumerator<KeyValuePair<string, IFormattingItem>> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override bool Equals(object obj)
        {
            // Groups are equal when the counts match and each key here holds an equal item in the
            // other group; order does not matter.
            return obj is IFormattingGroup other && other.Count == Count
                && _items.All(kvp => other.TryGetValue(kvp.Key, out var item) && Equals(item, kvp.Value));
        }

        /// <summary>
        /// The hash XORs only the keys, so groups with equal keys but different items hash alike,
        /// which stays consistent with Equals; an empty group hashes to 0.
        /// </summary>
        public override int GetHashCode() => _items.Keys.Aggregate(0, (h, k) => h ^ k.GetHashCode());

        public override string ToString() => string.Join(";", _items.Values.Select(i => i.ToString()));
    }
}
