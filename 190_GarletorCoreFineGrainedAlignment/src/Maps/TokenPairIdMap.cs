/*
 * Inverse index from a token string to the set of content pairs it appears in. Adding the same
 * token and pair twice stores the pair once.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.FineGrainedAlignment.Maps
{
    internal class TokenPairIdMap
    {
        private Dictionary<string, HashSet<AlignableContentPairId>> Map { get; } = new Dictionary<string, HashSet<AlignableContentPairId>>();

        /// <summary>
        /// Number of distinct tokens, not the total number of stored pair ids.
        /// </summary>
        public int Count => Map.Keys.Count;

        public IEnumerable<string> Keys => Map.Keys.AsEnumerable();

        public bool ContainsKey(string key) => Map.ContainsKey(key);

        /// <summary>
        /// Throws KeyNotFoundException for an unknown token, so check ContainsKey first. The
        /// returned set is the stored one, so changes to it alter the map.
        /// </summary>
        public HashSet<AlignableContentPairId> GetPairIds(string token) => Map[token];

        public void Add(string token, AlignableContentPairId pairId)
        {
            if (!Map.ContainsKey(token))
            {
                Map[token] = new HashSet<AlignableContentPairId>();
            }

            Map[token].Add(pairId);
        }

        public void Clear() => Map.Clear();
    }
}
