using System.Collections.Generic;
using System.Linq;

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
                var leastUsed = _entries.OrderBy(pair => pair.Value.UseCount).ThenBy(pair => pair.Value.AddOrder).First().Key;
                _entries.Remove(leastUsed);
            }

            _entries.Add(key, new Entry { Value = val, AddOrder = _addCount++ });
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

            entry.UseCount++;
            return entry.Value;
        }

        private class Entry
        {
            public TValue Value { get; set; }

            public long UseCount { get; set; }

            public long AddOrder { get; set; }
        }
    }
}
