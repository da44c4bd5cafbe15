/*
 * Stores string key/value metadata in a dictionary that is created only on the first SetMetaData
 * call. Until then every read returns an empty-style answer: null, false or -1. Both copy methods
 * write through SetMetaData, so keys the target already has are overwritten and its other keys are
 * kept.
 */
#region Using Directives

using System.Collections.Generic;
using System.Text;

using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Inx.Common;

#endregion

namespace Garletor.FileTypeSupport.Filters.Inx.Entities
{
    public class MetaDataContainer : IMetaDataContainer
    {
        /// <summary>
        /// Stays null until SetMetaData runs, which is why each member below checks it first.
        /// </summary>
        private IDictionary<string, string> metadata;

        public MetaDataContainer()
        {
        }

        #region IMetaDataContainer Members

        public IEnumerable<KeyValuePair<string, string>> MetaData
        {
            // Returns null rather than an empty sequence before anything has been set, so callers
            // must check before enumerating, as CopyMetaDataFrom does.
            get { return metadata; }
        }

        public bool HasMetaData
        {
            get { return metadata != null && metadata.Count != 0; }
        }

        public int MetaDataCount
        {
            // Gives -1 when nothing was ever set but 0 after ClearMetaData, because clearing keeps
            // the dictionary; HasMetaData is false in both cases.
            get { return metadata == null ? -1 : metadata.Count; }
        }

        public string GetMetaData(string key)
        {
            if (metadata == null)
                return null;

            string temp;
            if (!metadata.TryGetValue(key, out temp))
                return null;

            return temp;
        }

        public void SetMetaData(string key, string value)
        {
            if (metadata == null)
                metadata = new Dictionary<string, string>();

            // Indexer assignment replaces the value of an existing key instead of throwing as Add
            // would.
            metadata[key] = value;
        }

        public bool RemoveMetaData(string key)
        {
            if (metadata == null)
                return false;

            return metadata.Remove(key);
        }

        public bool MetaDataContainsKey(string key)
        {
            if (metadata == null)
                return false;
            
            return metadata.ContainsKey(key);
        }

        public void ClearMetaData()
        {
            if (metadata != null)
                metadata.Clear();
        }

        public void CopyMetaDataTo(IMetaDataContainer metadataContainer)
        {
            // Uses the target's SetMetaData, so a target that already holds a key takes this
            // container's value for it.
            if (metadata != null)
                foreach (KeyValuePair<string, string> item in metadata)
                    metadataContainer.SetMetaData(item.Key, item.Value);
        }

        public void CopyMetaDataFrom(IMetaDataContainer metadataContainer)
        {
            // Enumerates the source's MetaData directly; a source that returns null here copies
            // nothing.
            if (metadataContainer.MetaData != null)
                foreach (KeyValuePair<string, string> item in metadataContainer.MetaData)
                    SetMetaData(item.Key, item.Value);
        }

        #endregion

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // With one entry a = b the result is # a="b" |, and with no metadata it is just #.
            stringBuilder.Append("#");

            if (metadata != null)
                foreach (KeyValuePair<string, string> item in metadata)
                    stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, " {0}=\"{1}\" |", item.Key, item.Value);

            return stringBuilder.ToString();
        }
    }
}
