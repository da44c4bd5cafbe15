using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// What a sniffer found about a file: whether the file type supports it, its encoding and languages.
    /// </summary>
    [Serializable]
    public class SniffInfo : IMetaDataContainer, ICloneable
    {
        private readonly Dictionary<string, string> _metaData = new Dictionary<string, string>();

        public bool IsSupported { get; set; }

        public Pair<Codepage, DetectionLevel> DetectedEncoding { get; set; } = new Pair<Codepage, DetectionLevel>(new Codepage(), DetectionLevel.Unknown);

        /// <summary>
        /// The file's source language, as far as the sniffer found it; no language (level None) unless it says.
        /// </summary>
        public Pair<Language, DetectionLevel> DetectedSourceLanguage { get; set; } = new Pair<Language, DetectionLevel>(null, DetectionLevel.None);

        /// <summary>
        /// The file's target language, as far as the sniffer found it; no language (level None) unless it says.
        /// </summary>
        public Pair<Language, DetectionLevel> DetectedTargetLanguage { get; set; } = new Pair<Language, DetectionLevel>(null, DetectionLevel.None);

        public EncodingCategory SuggestedTargetEncoding { get; set; }

        public string GetMetaData(string key) => key != null && _metaData.TryGetValue(key, out var value) ? value : null;

        public void SetMetaData(string key, string value) => _metaData[key] = value;

        public bool RemoveMetaData(string key) => _metaData.Remove(key);

        public bool MetaDataContainsKey(string key) => key != null && _metaData.ContainsKey(key);

        public void ClearMetaData() => _metaData.Clear();

        public IEnumerable<KeyValuePair<string, string>> MetaData => _metaData;

        public bool HasMetaData => _metaData.Count > 0;

        public int MetaDataCount => _metaData.Count;

        /// <summary>
        /// Keeps a value for the file type's other components (in the metadata).
        /// </summary>
        public void StoreValue(string key, string value) => SetMetaData(key, value);

        public string GetValue(string key) => GetMetaData(key);

        public bool HasValue(string key) => MetaDataContainsKey(key);

        /// <summary>
        /// The values kept for the file type's components.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> Values => _metaData;

        public object Clone()
        {
            var clone = new SniffInfo
            {
                IsSupported = IsSupported,
                DetectedEncoding = new Pair<Codepage, DetectionLevel>(DetectedEncoding.First, DetectedEncoding.Second),
                DetectedSourceLanguage = new Pair<Language, DetectionLevel>(DetectedSourceLanguage.First, DetectedSourceLanguage.Second),
                DetectedTargetLanguage = new Pair<Language, DetectionLevel>(DetectedTargetLanguage.First, DetectedTargetLanguage.Second),
                SuggestedTargetEncoding = SuggestedTargetEncoding
            };
            foreach (var pair in _metaData)
            {
                clone._metaData[pair.Key] = pair.Value;
            }
            return clone;
        }
    }
}
