using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Base of the properties that hold string metadata by key.
    /// </summary>
    [Serializable]
    public abstract class MetaDataContainer : IMetaDataContainer
    {
        private Dictionary<string, string> _metaData = new Dictionary<string, string>();

        protected MetaDataContainer()
        {
        }

        protected MetaDataContainer(IMetaDataContainer other)
        {
            if (other != null)
            {
                foreach (var pair in other.MetaData)
                {
                    _metaData[pair.Key] = pair.Value;
                }
            }
        }

        public string GetMetaData(string key) => key != null && _metaData.TryGetValue(key, out var value) ? value : null;

        public void SetMetaData(string key, string value) => _metaData[key] = value;

        public bool RemoveMetaData(string key) => key != null && _metaData.Remove(key);

        public bool MetaDataContainsKey(string key) => key != null && _metaData.ContainsKey(key);

        public void ClearMetaData() => _metaData.Clear();

        public IEnumerable<KeyValuePair<string, string>> MetaData => _metaData;

        public bool HasMetaData => _metaData.Count > 0;

        public int MetaDataCount => _metaData.Count;

        /// <summary>
        /// A copy of the object with a metadata store of its own.
        /// </summary>
        public virtual object Clone()
        {
            var clone = (MetaDataContainer)MemberwiseClone();
            clone._metaData = new Dictionary<string, string>(_metaData);
            return clone;
        }

        /// <summary>
        /// True when the other object is of the same class and holds the same keys with the same values.
        /// </summary>
        protected bool MetaDataEquals(object other)
        {
            return other != null && other.GetType() == GetType() && ((IMetaDataContainer)other).MetaDataCount == MetaDataCount
                && _metaData.All(pair => ((IMetaDataContainer)other).MetaDataContainsKey(pair.Key) && ((IMetaDataContainer)other).GetMetaData(pair.Key) == pair.Value);
        }
    }
}
