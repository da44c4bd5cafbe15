using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Extensions
{
    internal static class AbstractTagExtensions
    {
        public static bool HasSameMetadataValue(this IAbstractTag abstractTag, IAbstractTag comparerAbstractTag, string metadataKey)
        {
            // A missing tag or an empty key always counts as different, even when both sides would
            // be empty.
            if (abstractTag == null || comparerAbstractTag == null)
                return false;

            if (string.IsNullOrWhiteSpace(metadataKey))
                return false;

            var abstractTagMetadataValue = abstractTag.TagProperties.GetMetaData(metadataKey);
            var comparerAbstractTagMetadataValue = comparerAbstractTag.TagProperties.GetMetaData(metadataKey);

            // Uses ordinal string equality, so two missing values that come back as null count as
            // equal.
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

            // When a key appears more than once, only its first value is kept. Keys already on the
            // tag are never overwritten.
            var groupedMetadata = GetMetadataWithFirstEncounteredValue(metadataCollection);
            var metadataNotContainedInAbstractTag = GetMetadataNotContainedInAbstractTag(abstractTag, groupedMetadata);

            abstractTag.SetMetadataCollection(metadataNotContainedInAbstractTag);
        }

        private static IEnumerable<KeyValuePair<string, string>> GetMetadataWithFirstEncounteredValue(IEnumerable<KeyValuePair<string, string>> metadataCollection)
        {
            // GroupBy keeps the order in which keys first appear, and each group keeps the order
            // of its values, so FirstOrDefault gives the first value encountered.
            return metadataCollection.GroupBy(m => m.Key, m => m.Value, (key, g) => new KeyValuePair<string, string>(key, g.FirstOrDefault()));
        }

        private static IEnumerable<KeyValuePair<string, string>> GetMetadataNotContainedInAbstractTag(IAbstractTag abstractTag, IEnumerable<KeyValuePair<string, string>> groupedMetadata)
        {
            return groupedMetadata
                .Where(m => !abstractTag.TagProperties.MetaDataContainsKey(m.Key));
        }

        public static void MarkAsContentControl(this IAbstractTag tagPair)
        {
            tagPair.TagProperties.SetMetaData("TagType", "ContentControl");
        }
    }
}
