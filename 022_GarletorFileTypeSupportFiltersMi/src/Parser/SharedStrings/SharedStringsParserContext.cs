using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Caching;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings
{
    /// <summary>
    /// The shared string table of the workbook: the entities of each string item (si), by index,
    /// the items left out of the translation, and a cache of the markup built for an item in a
    /// cell format.
    /// </summary>
    internal class SharedStringsParserContext
    {
        private readonly ICache<string, SharedStringParagraphItem> _paragraphItemsCache;
        private readonly List<List<Entity>> _sharedStrings = new List<List<Entity>>();
        private readonly HashSet<int> _nonTranslatableStringItems = new HashSet<int>();
        private List<Entity> _currentSharedString = new List<Entity>();

        public SharedStringsParserContext(ICache<string, SharedStringParagraphItem> paragraphItemsCache)
        {
            _paragraphItemsCache = paragraphItemsCache;
        }

        public int Count => _sharedStrings.Count;

        /// <summary>
        /// Starts the next string item with its start tag.
        /// </summary>
        public void StartNewSharedString(Entity startEntity)
        {
            _currentSharedString = new List<Entity> { startEntity };
        }

        public void AppendToCurrentSharedString(Entity entity)
        {
            _currentSharedString.Add(entity);
        }

        /// <summary>
        /// Stores the item read so far under the next index.
        /// </summary>
        public void BuildAndStoreCurrentSharedString()
        {
            _sharedStrings.Add(_currentSharedString);
            _currentSharedString = new List<Entity>();
        }

        public IEnumerable<Entity> GetSharedStringEntities(int index)
        {
            return index >= 0 && index < _sharedStrings.Count ? _sharedStrings[index] : Enumerable.Empty<Entity>();
        }

        /// <summary>
        /// The markup of the item as the part holds it (its si element), or null for an index the
        /// table does not hold.
        /// </summary>
        public string GetSharedStringMarkup(int index)
        {
            return index >= 0 && index < _sharedStrings.Count ? string.Concat(_sharedStrings[index].Select(entity => entity.ToString())) : null;
        }

        public void RecordNonTranslatableStringItem(int index)
        {
            _nonTranslatableStringItems.Add(index);
        }

        public bool StringItemIsNonTranslatable(int index)
        {
            return _nonTranslatableStringItems.Contains(index);
        }

        public SharedStringParagraphItem GetCachedParagraphItem(int index, int formatIndex)
        {
            return _paragraphItemsCache.Get(CacheKey(index, formatIndex));
        }

        public void CacheParagraphItem(int index, int formatIndex, SharedStringParagraphItem paragraphItem)
        {
            _paragraphItemsCache.Add(CacheKey(index, formatIndex), paragraphItem);
        }

        private static string CacheKey(int index, int formatIndex)
        {
            return index + ":" + formatIndex;
        }
    }
}
