/*
 * Keeps prefetched translation results in a thread-safe map keyed by string. Segment keys come
 * from the segment's GenerateCacheKey. A lookup of an absent key gives null instead of throwing,
 * and adding an existing key replaces its entry.
 */
using System.Collections.Concurrent;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Util;

namespace Garletor.TranslationStudio.Editor.Translation
{
    internal class TranslationResultsCache : ITranslationResultsCache
    {
        private readonly ConcurrentDictionary<string, IPrefetchResultsUnit> _translations;

        public TranslationResultsCache()
        {
            _translations = new ConcurrentDictionary<string, IPrefetchResultsUnit>();
        }

        public IPrefetchResultsUnit Get(string key)
        {
            // TryGetValue avoids the KeyNotFoundException that an indexer read would raise for an
            // absent key.
            if (!_translations.TryGetValue(key, out var value))
            {
                return null;
            }

            return value;
        }

        public void Add(string key, IPrefetchResultsUnit prefetchResultUnit)
        {
            if (_translations.ContainsKey(key))
            {
                _translations[key] = prefetchResultUnit;
            }
            else
            {
                _translations.TryAdd(key, prefetchResultUnit);
            }
        }

        public void Remove(ISegment segment)
        {
            // A null segment is ignored, so callers can pass a missing segment without checking it
            // first.
            if (segment == null)
            {
                return;
            }

            Remove(segment.GenerateCacheKey());
        }

        public void Remove(string key)
        {
            // Removing a key that is not present does nothing.
            _translations.TryRemove(key, out _);
        }

        public void Clear()
        {
            _translations.Clear();
        }
    }
}
