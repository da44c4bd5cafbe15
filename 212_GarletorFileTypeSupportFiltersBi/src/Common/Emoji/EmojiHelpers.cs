/*
 * Holds metadata key prefixes and a key name as shared constants. It also recognises tag pairs
 * whose start tag text begins with "<cf", compared ordinally and case-sensitively.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Common.Emoji
{
    internal static class EmojiHelpers
    {
        public const string MetadataInheritedFromCfPrefix = "cf_";
        public const string FormattingMetadataInheritedFromCfPrefix = "fcf_";
        public const string XmlContentMetadataKey = "XmlContent";

        public static bool IsCfTag(ITagPair tagPair)
        {
            return tagPair.StartTagProperties.TagContent.StartsWith("<cf", StringComparison.Ordinal);
        }
    }
}
