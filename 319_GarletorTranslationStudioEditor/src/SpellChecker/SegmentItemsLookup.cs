/*
 * Groups items of type T by segment node in a dictionary of lists. AddItem creates a segment's
 * list on first use, and only ClearItems drops a list. Enumeration yields the map's segment and
 * list pairs directly.
 */
using System.Collections;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    internal class SegmentItemsLookup<T> : IEnumerable<KeyValuePair<ISegmentContainerNode, IList<T>>>
    {
        private readonly IDictionary<ISegmentContainerNode, IList<T>> _segmentItemMap;

        public SegmentItemsLookup()
        {
            _segmentItemMap = new Dictionary<ISegmentContainerNode, IList<T>>();
        }

        public void AddItem(ISegmentContainerNode segment, T item)
        {
            GetItemList(segment, true).Add(item);
        }

        public bool RemoveItem(ISegmentContainerNode segment, T item)
        {
            var result = false;
            // Looks up the list without creating one, so an unknown segment returns false.
            var items = GetItemList(segment, false);

            if (items != null)
            {
                // A list emptied here stays in the map, so GetItems then returns an empty list,
                // not null.
                result = items.Remove(item);
            }

            return result;
        }

        public void ClearItems(ISegmentContainerNode segment)
        {
            _segmentItemMap.Remove(segment);
        }

        public IList<T> GetItems(ISegmentContainerNode segment)
        {
            // Returns null for an unknown segment. Otherwise it returns the stored list itself,
            // not a copy.
            return GetItemList(segment, false);
        }

        private IList<T> GetItemList(ISegmentContainerNode segment, bool createIfNotFound)
        {
            IList<T> itemList = null;

            // The non-short-circuit & always runs TryGetValue. A new list is made only when the
            // key is missing and creation was requested.
            if (!_segmentItemMap.TryGetValue(segment, out itemList) & createIfNotFound)
            {
                itemList = new List<T>();
                _segmentItemMap[segment] = itemList;
            }

            return itemList;
        }

        public IEnumerator<KeyValuePair<ISegmentContainerNode, IList<T>>> GetEnumerator()
        {
            return _segmentItemMap.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _segmentItemMap.GetEnumerator();
        }
    }
}
