/*
 * Holds one paragraph's content with a string-keyed metadata dictionary and a text direction. It
 * tells whether it is its parent unit's source or target by comparing references with that unit's
 * two sides.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Bilingual
{
    /// <summary>
    /// The source or target side of a paragraph unit (or, in no paragraph unit, a list of items on its own).
    /// </summary>
    public class Paragraph : MarkupDataContainer, IParagraph
    {
        private readonly Dictionary<string, string> _metaData = new Dictionary<string, string>();

        public IParagraphUnit Parent { get; set; }

        /// <summary>
        /// This compares references, so a paragraph whose content equals the parent's source, but
        /// which is a different object, is neither side.
        /// </summary>
        public bool IsSource => Parent != null && ReferenceEquals(Parent.Source, this);

        public bool IsTarget => Parent != null && ReferenceEquals(Parent.Target, this);

        public Direction TextDirection { get; set; }

        public string GetMetaData(string key) => key != null && _metaData.TryGetValue(key, out var value) ? value : null;

        /// <summary>
        /// Overwrites any existing value for the key. A null key makes the dictionary throw, while
        /// the reading methods return null or false for it instead.
        /// </summary>
        public void SetMetaData(string key, string value) => _metaData[key] = value;

        public bool RemoveMetaData(string key) => key != null && _metaData.Remove(key);

        public bool MetaDataContainsKey(string key) => key != null && _metaData.ContainsKey(key);

        public void ClearMetaData() => _metaData.Clear();

        public IEnumerable<KeyValuePair<string, string>> MetaData => _metaData;

        public bool HasMetaData => _metaData.Count > 0;

        public int MetaDataCount => _metaData.Count;

        protected override MarkupDataContainer CreateEmptyCopy()
        {
            // The copy gets its own dictionary, filled entry by entry, so later metadata edits on
            // one paragraph do not reach the other. Parent is not copied, so the copy reports
            // neither source nor target until a unit adopts it.
            var copy = new Paragraph { TextDirection = TextDirection };
            foreach (var pair in _metaData)
            {
                copy._metaData[pair.Key] = pair.Value;
            }
            return copy;
        }
    }
}
