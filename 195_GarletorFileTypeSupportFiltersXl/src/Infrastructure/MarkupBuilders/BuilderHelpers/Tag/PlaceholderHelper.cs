/*
 * Matches placeholder metadata against the placeholders in the current paragraph unit's source. A
 * placeholder matches when its local name is equal to the given one, ignoring case, and the
 * AttributesComparer finds the attributes equal. The first match is returned. The helper also
 * writes pending sub-flow locations onto a tag's metadata and then empties that list.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Extensions;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.BuilderHelpers.Tag
{
    internal class PlaceholderHelper
    {
        internal IAbstractMarkupData FindCorrespondingPlaceholderInSource(Dictionary<string, string> sourceMetadata, ContainersContext containersContext)
        {
            // When there is no "localName" key, the name falls back to string.Empty and is
            // compared the same way.
            var sourceLocalName = sourceMetadata.ContainsKey("localName") ? sourceMetadata["localName"] : string.Empty;
            var sourceAttributes = sourceMetadata.GetAttributes();
            AttributesComparer comparer = new AttributesComparer();
            // Source sub-items are scanned in order, and null is returned when no placeholder
            // matches.
            return containersContext.CurrentParagraphUnit.Source.AllSubItems.Select(item => new { item, itemIsPlaceholder = item is IPlaceholderTag })
                                                                                       .Select(a => new { a, metadataWrapper = a.itemIsPlaceholder ? new MetadataWrapper(((IPlaceholderTag)a.item).TagProperties) : null })
                                                                                       .Where(a => a.a.itemIsPlaceholder && a.metadataWrapper.LocalName().Equals(sourceLocalName,System.StringComparison.OrdinalIgnoreCase) && comparer.AreEqual(sourceAttributes,a.metadataWrapper.Attributes))
                                                                                       .Select(a => a.a.item)
                                                                                       .FirstOrDefault();
        }

        /// <summary>
        /// Each SubFlowLocation is turned into one metadata key/value pair on the tag.
        /// </summary>
        internal void StoreSubElementLocationsAsMetadata(IAbstractTagProperties tagInfo, List<SubFlowLocation> subElementsOffset)
        {
            subElementsOffset.ForEach(subElementOffset => 
                                { var metaData = subElementOffset.ToKeyValue();
                                    tagInfo.SetMetaData(metaData.Key, metaData.Value);
                                });
            // Empties the caller's list, so these offsets are not written again onto a later tag.
            subElementsOffset.Clear();
        }
    }
}
