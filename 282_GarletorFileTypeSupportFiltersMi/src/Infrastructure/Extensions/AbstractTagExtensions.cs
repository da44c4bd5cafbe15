/*
 * Helpers that read and write metadata on tags. They compare one key across two tags, merge
 * key/value pairs onto a tag without overwriting, mark and detect content-control tags, and check
 * whether a tag's paragraph unit belongs to a diagram or a chart. The predicates return false for
 * a null tag, and the two collection setters do nothing with one.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions
{
    internal static class AbstractTagExtensions
    {
        public static bool HasSameMetadataValue(this IAbstractTag abstractTag, IAbstractTag comparerAbstractTag, string metadataKey)
        {
            // Null tags or a blank key count as not the same rather than throwing.
            if (abstractTag == null || comparerAbstractTag == null)
                return false;

            if (string.IsNullOrWhiteSpace(metadataKey))
                return false;

            var abstractTagMetadataValue = abstractTag.TagProperties.GetMetaData(metadataKey);
            var comparerAbstractTagMetadataValue = comparerAbstractTag.TagProperties.GetMetaData(metadataKey);

            // String == compares the two values ordinally and case-sensitively.
            return abstractTagMetadataValue == comparerAbstractTagMetadataValue;
        }

        public static void SetMetadataCollection(this IAbstractTag abstractTag, IEnumerable<KeyValuePair<string, string>> metadataCollection)
        {
            if (abstractTag == null)
                return;

            abstractTag.TagProperties.SetMetadataCollection(metadataCollection);
        }

        public static void SetMissingMetadataWithFirstEncounteredValues(this IAbstractTag abstractTag, IEnumerable<KeyValuePair<string, string>> metadataCollection)
        {
            if (abstractTag == null)
                return;

            // Duplicate keys are collapsed first, keeping the first value, and keys the tag
            // already has are then dropped, so existing metadata is never overwritten. Example:
            // pairs (a,1), (a,2), (b,3) on a tag that already has b set only a=1.
            var groupedMetadata = GetMetadataWithFirstEncounteredValue(metadataCollection);
            var metadataNotContainedInAbstractTag = GetMetadataNotContainedInAbstractTag(abstractTag, groupedMetadata);

            abstractTag.SetMetadataCollection(metadataNotContainedInAbstractTag);
        }

        private static IEnumerable<KeyValuePair<string, string>> GetMetadataWithFirstEncounteredValue(IEnumerable<KeyValuePair<string, string>> metadataCollection)
        {
            return metadataCollection.GroupBy(m => m.Key, m => m.Value, (key, g) => new KeyValuePair<string, string>(key, g.FirstOrDefault()));
        }

        private static IEnumerable<KeyValuePair<string, string>> GetMetadataNotContainedInAbstractTag(IAbstractTag abstractTag, IEnumerable<KeyValuePair<string, string>> groupedMetadata)
        {
            // This filter runs lazily while SetMetadataCollection writes. Grouping left each key
            // only once, so one write cannot change whether a later key passes.
            return groupedMetadata
                .Where(m => !abstractTag.TagProperties.MetaDataContainsKey(m.Key));
        }

        public static void MarkAsContentControl(this IAbstractTag tagPair)
        {
            tagPair.TagProperties.SetMetaData("TagType", "ContentControl");
        }

        public static bool IsContentControl(this IAbstractTag tag)
        {
            // True only when "TagType" holds exactly "ContentControl", the value
            // MarkAsContentControl writes.
            return tag != null && tag.TagProperties.GetMetaData("TagType") == "ContentControl";
        }

        /// <summary>
        /// The tag sits in a paragraph of a diagram (its unit carries "DiagramParagraphId").
        /// </summary>
        public static bool IsInDiagramParagraph(this IAbstractTag tag)
        {
            var paragraphUnit = tag?.ParentParagraph?.Parent;
            return paragraphUnit != null && paragraphUnit.DefaultContextContainsMetadata("DiagramParagraphId");
        }

        /// <summary>
        /// A content formatting tag of DrawingML text (a diagram or a chart), whose run properties
        /// are written as a:rPr rather than w:rPr.
        /// </summary>
        public static bool IsDrawingFormattingTag(this IAbstractTag tag)
        {
            // Only content formatting tags qualify. Their unit must then carry either the diagram
            // paragraph id or a chart file entry in its default context.
            if (tag == null || !tag.TagProperties.MetaDataContainsKey("ContentFormattingTagPairTypeKey"))
            {
                return false;
            }

            var paragraphUnit = tag.ParentParagraph?.Parent;
            return paragraphUnit != null && (paragraphUnit.DefaultContextContainsMetadata("DiagramParagraphId") ||
                                             paragraphUnit.DefaultContextContainsMetadata("ChartFile"));
        }
    }
}
