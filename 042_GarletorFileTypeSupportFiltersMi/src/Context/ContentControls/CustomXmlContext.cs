using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls
{
    /// <summary>
    ///     Contains a content control's storeItemId to custom xml file's relative path mapping.
    ///     This is needed for properly matching up the content controls that data bind to a specific tag from the app.xml file.
    ///     Each custom xml item might be mapped to several a different content controls.
    ///     e.g. a.xml might be mapped to: cc1, cc2. These are different content controls having the same custom xml item.
    ///     This is stored in a dictionary as follows: e.g. {"cc1_storeItemId", a.xml}, {"cc2_storeItemId", a.xml}
    /// </summary>
    internal class CustomXmlContext
    {
        /// <summary>
        /// Keys are store item ids. Add throws on a duplicate id, so each id can be associated only
        /// once.
        /// </summary>
        private readonly IDictionary<string, CustomXmlItem> _storeItemIdToCustomXml;
        private readonly List<string> _customXmlItemPropsRelativeFilePaths;

        public CustomXmlContext()
        {
            _storeItemIdToCustomXml = new Dictionary<string, CustomXmlItem>();
            _customXmlItemPropsRelativeFilePaths = new List<string>();
        }

        public virtual void RegisterCustomXmlItemPropsRelativeFilePaths(IEnumerable<string> filePaths)
        {
            _customXmlItemPropsRelativeFilePaths.AddRange(filePaths);
        }

        public virtual IEnumerable<string> EnumerateCustomXmlItemPropsRelativeFilePaths()
        {
            return _customXmlItemPropsRelativeFilePaths;
        }

        public virtual bool AreCustomXmlItemPropsRelativeFilePathsRegistered()
        {
            // True once any path has been registered. Registering an empty sequence leaves this
            // false.
            return _customXmlItemPropsRelativeFilePaths.Any();   
        }

        public virtual void AssociateStoreItemIdToCustomXml(string storeItemId, CustomXmlItem customXmlItem)
        {
            _storeItemIdToCustomXml.Add(storeItemId, customXmlItem);
        }

        /// <summary>
        ///     Gets the custom xml item associated to the content control specified by the store item id.
        /// </summary>
        /// <param name="storeItemId">The ID corresponding to the content control storeItemId.</param>
        public virtual CustomXmlItem GetCustomXmlAssociatedToStoreItemId(string storeItemId)
        {
            // Returns null for an unknown store item id instead of throwing.
            _storeItemIdToCustomXml.TryGetValue(storeItemId, out var outCustomXmlItem);
            return outCustomXmlItem;
        }

        /// <summary>
        ///     Enumerates the modified custom xml items.
        ///     Note: We match only by the file path, because the binding prefix mappings might be different across the document parts (main document part and header parts),
        ///     even though the mapped custom xml is the same, e.g. doc_property_1 to a.xml.
        ///     Case1, the main document part has this mapping: doc_property_1 to a.xml. The header part has this mapping: doc_property_1 to b.xml.
        ///     Case2, the main document part has this mapping: doc_property_1 to a.xml. The header part has this mapping: doc_property_1 to a.xml.
        /// </summary>
        public virtual IEnumerable<CustomXmlItem> EnumerateModifiedCustomXmlItems()
        {
            var comparer = new CustomXmlItemComparer();
            // Many ids can map to the same file. The comparer below keeps only the first item for
            // each path, compared case-insensitively, and ToList snapshots the result.
            return _storeItemIdToCustomXml.Values.Distinct(comparer).ToList();
        }

        private class CustomXmlItemComparer : IEqualityComparer<CustomXmlItem>
        {
            public bool Equals(CustomXmlItem x, CustomXmlItem y)
            {
                return string.Equals(x.RelativeFilePath, y.RelativeFilePath, System.StringComparison.OrdinalIgnoreCase);
            }

            public int GetHashCode(CustomXmlItem obj)
            {
                return System.StringComparer.OrdinalIgnoreCase.GetHashCode(obj.RelativeFilePath);
            }
        }
    }
}
