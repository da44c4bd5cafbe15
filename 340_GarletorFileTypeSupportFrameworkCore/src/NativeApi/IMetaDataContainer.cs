using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Holds string metadata by key.
    /// </summary>
    public interface IMetaDataContainer
    {
        /// <summary>
        /// The value of the key, or null when the key is not there.
        /// </summary>
        string GetMetaData(string key);

        /// <summary>
        /// Sets the value of the key, adding it when it is not there.
        /// </summary>
        void SetMetaData(string key, string value);

        /// <summary>
        /// Removes the key; returns false when it was not there.
        /// </summary>
        bool RemoveMetaData(string key);

        bool MetaDataContainsKey(string key);

        void ClearMetaData();

        IEnumerable<KeyValuePair<string, string>> MetaData { get; }

        bool HasMetaData { get; }

        int MetaDataCount { get; }
    }
}
