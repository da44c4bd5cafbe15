using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Caching
{
    /// <summary>
    /// A cache of a fixed capacity that, when full, drops the entry read least often (of those
    /// read equally often, the one added first) to make room for a new one.
    /// </summary>
    internal class LfuCache<TKey, TValue> : ICache<TKey, TValue>
    {
        private readonly int _capacity;
        private readonly Dictionary<TKey, Entry> _entries = new Dictionary<TKey, Entry>();

        /// <summary>
        /// The entries in the order they are dropped in: least read first, then first added.
        /// </summary>
        private readonly SortedSet<Entry> _entriesByUse = new SortedSet<Entry>(Comparer<Entry>.Create((first, second) =>
            first.UseCount != second.UseCount ? first.UseCount.CompareTo(second.UseCount) : first.AddOrder.CompareTo(second.AddOrder)));

        private long _addCount;

        public LfuCache(int capacity)
        {
            _capacity = capacity;
        }

        /// <summary>
        /// Adding a key the cache holds replaces its value and keeps its use count.
        /// </summary>
        public void Add(TKey key, TValue val)
        {
            if (_entries.TryGetValue(key, out var entry))
            {
                entry.Value = val;
                return;
            }

            if (_capacity <= 0)
            {
                return;
            }

            if (_entries.Count >= _capacity)
            {
                var leastUsed = _entriesByUse.Min;
                _entriesByUse.Remove(leastUsed);
                _entries.Remove(leastUsed.Key);
            }

            var newEntry = new Entry { Key = key, Value = val, AddOrder = _addCount++ };
            _entries.Add(key, newEntry);
            _entriesByUse.Add(newEntry);
        }

        /// <summary>
        /// The value of the key, or the default value when the cache does not hold it.
        /// </summary>
        public TValue Get(TKey key)
        {
            if (!_entries.TryGetValue(key, out var entry))
            {
                return default(TValue);
            }

            _entriesByUse.Remove(entry);
            entry.UseCount++;
            _entriesByUse.Add(entry);
            return entry.Value;
        }

        private class Entry
        {
            public TKey Key { get; set; }

            public TValue Value { get; set; }

            public long UseCount { get; set; }

            public long AddOrder { get; set; }
        }
    }
}
