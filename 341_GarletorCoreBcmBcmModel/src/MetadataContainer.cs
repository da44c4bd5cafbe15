/*
 * Base for model objects that carry a string-to-string metadata map. The map is never null, and
 * because of Newtonsoft's ShouldSerialize naming convention it is written to JSON only when it is
 * not empty.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// Holds string metadata by key.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class MetadataContainer
    {
        private Dictionary<string, string> _metadata = new Dictionary<string, string>();

        [JsonProperty("metadata", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, string> Metadata
        {
            get => _metadata;
            // Null, for example a null read from JSON, becomes an empty map.
            set => _metadata = value ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// The value of the key, or null.
        /// </summary>
        public string GetMetadata(string key) => key != null && _metadata.TryGetValue(key, out var value) ? value : null;

        /// <summary>
        /// A null key throws, as Dictionary does; an existing key is overwritten.
        /// </summary>
        public void SetMetadata(string key, string value) => _metadata[key] = value;

        public bool RemoveMetadata(string key) => _metadata.Remove(key);

        public bool ContainsMetadata(string key) => key != null && _metadata.ContainsKey(key);

        protected void CopyMetadataFrom(MetadataContainer other)
        {
            // Copies into a new dictionary so a clone and its source don't share one map.
            _metadata = other._metadata.ToDictionary(pair => pair.Key, pair => pair.Value);
        }

        public bool ShouldSerializeMetadata() => _metadata.Count > 0;
    }
}
