using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities
{
    /// <summary>
    /// Holds key/value metadata. The dictionary is created lazily on the first SetMetaData, so an
    /// unused container allocates nothing.
    /// </summary>
    public class MetaDataContainer : IMetaDataContainer
    {
        private IDictionary<string, string> metadata;

        public MetaDataContainer()
        {
        }

        /// <summary>
        /// Yields null, not an empty sequence, until the first SetMetaData; enumerating it before
        /// then throws.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> MetaData => metadata;

        /// <summary>
        /// Gets a value indicating whether the metadata container contains metadata.
        /// </summary>
        public bool HasMetaData => metadata != null && metadata.Count != 0;

        /// <summary>
        /// Gets the number of metadata key/value pairs contained by this metadata container.
        /// </summary>
        public int MetaDataCount => metadata == null ? -1 : metadata.Count;

        /// <summary>
        /// Returns the value associated with the given key.
        /// </summary>
        public string GetMetaData(string key)
        {
            if (metadata == null)
            {
                // A missing key and a key stored with a null value both return null, so callers
                // cannot tell them apart here.
                return null;
            }

            string value;
            if (!metadata.TryGetValue(key, out value))
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Sets a metadata value.
        /// </summary>
        public void SetMetaData(string key, string value)
        {
            if (metadata == null)
            {
                metadata = new Dictionary<string, string>();
            }

            // The indexer overwrites an existing key instead of throwing on a duplicate, so the
            // last value set wins.
            metadata[key] = value;
        }

        /// <summary>
        /// Removes the metadata value for the given key from the container.
        /// </summary>
        public bool RemoveMetaData(string key)
        {
            if (metadata == null)
            {
                return false;
            }

            return metadata.Remove(key);
        }

        /// <summary>
        /// Determines whether the metadata container contains an element with the specified key.
        /// </summary>
        public bool MetaDataContainsKey(string key)
        {
            if (metadata == null)
            {
                return false;
            }

            return metadata.ContainsKey(key);
        }

        /// <summary>
        /// Removes all metadata key/value pairs from the container. 
        /// </summary>
        public void ClearMetaData()
        {
            if (metadata != null)
            {
                // Clearing keeps the empty dictionary, so MetaDataCount reports 0 afterwards, not
                // -1.
                metadata.Clear();
            }
        }

        /// <summary>
        /// Copies the metadata into the given container.
        /// </summary>
        public void CopyMetaDataTo(IMetaDataContainer metadataContainer)
        {
            if (metadata != null)
            {
                // Keys already in the target container are overwritten by this container's values.
                foreach (KeyValuePair<string, string> pair in metadata)
                {
                    metadataContainer.SetMetaData(pair.Key, pair.Value);
                }
            }
        }

        /// <summary>
        /// Copies the metadata from the given container.
        /// </summary>
        public void CopyMetaDataFrom(IMetaDataContainer metadataContainer)
        {
            Helper.CheckArgumentNotNull(metadataContainer, nameof(metadataContainer));

            // A source that never had metadata set yields null MetaData, which copies nothing.
            foreach (KeyValuePair<string, string> pair in metadataContainer.MetaData ?? new Dictionary<string, string>())
            {
                SetMetaData(pair.Key, pair.Value);
            }
        }
    }
}
