using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services
{

    /// <summary>
    /// Contains methods for inspecting <see cref="IAbstractTagProperties"/> and determining tag type information.
    /// </summary>
    internal static class AbstractTagPropertiesExtensions
    {
        /// <summary>
        /// Whether the <paramref name="properties"/> are of a marker.
        /// </summary>
        /// <param name="properties">The abstract tag properties.</param>
        /// <returns>true or false</returns>
        public static bool IsMarker(this IAbstractTagProperties properties)
        {
            // Conditional markers also carry this key, which is why GetTagType must test
            // IsConditional before IsMarker.
            return properties.MetaDataContainsKey(FilterConstants.MarkerLocationMetaKey);
        }

        /// <summary>
        /// Whether the <paramref name="properties"/> are of a Table.
        /// </summary>
        /// <param name="properties">The abstract tag properties.</param>
        /// <returns>true or false</returns>
        public static bool IsTable(this IAbstractTagProperties properties)
            => properties.DisplayText == "tbl";

        /// <summary>
        /// Whether the <paramref name="properties"/> are of a frame.
        /// </summary>
        /// <param name="properties">The abstract tag properties.</param>
        /// <returns>True or false</returns>
        public static bool IsFrame(this IAbstractTagProperties properties)
            => properties.DisplayText == "af";

        /// <summary>
        /// Whether the <paramref name="properties"/> are of a footnote.
        /// </summary>
        /// <param name="properties">The abstract tag properties.</param>
        /// <returns>True or false</returns>
        public static bool IsFootnote(this IAbstractTagProperties properties)
            => properties.DisplayText == "fn";

        /// <summary>
        /// Whether the <paramref name="properties"/> are of a cross-reference.
        /// </summary>
        /// <param name="properties">The abstract tag properties.</param>
        /// <returns>True or false</returns>
        public static bool IsCrossReference(this IAbstractTagProperties properties)
            => properties.TagContent.StartsWith("<xr name=", StringComparison.Ordinal);

        /// <summary>
        /// Whether the <paramref name="properties"/> are of a text insert.
        /// </summary>
        /// <param name="properties">The abstract tag properties.</param>
        /// <returns>True or false</returns>
        public static bool IsTextInsert(this IAbstractTagProperties properties)
            => properties.IsTextInsetBegin() || properties.TagContent == "<ti position=\"end\"/>";

        /// <summary>
        /// Whether the <paramref name="properties"/> are of the start of a text insert.
        /// </summary>
        /// <param name="properties">The abstract tag properties.</param>
        /// <returns>True or false</returns>
        public static bool IsTextInsetBegin(this IAbstractTagProperties properties)
            => properties.MetaDataContainsKey("TextInsetStartLocation");

        /// <summary>
        /// Whether the <paramref name="properties"/> are of an element.
        /// </summary>
        /// <param name="properties">The abstract tag properties.</param>
        /// <returns>True or false</returns>
        public static bool IsElement(this IAbstractTagProperties properties)
            => properties.TagContent.StartsWith("<el ", StringComparison.Ordinal);

        /// <summary>
        /// Determines whether the <paramref name="properties"/> are of a conditional marker.
        /// </summary>
        /// <param name="properties">The abstract tag properties.</param>
        /// <returns>True or false</returns>
        public static bool IsConditional(this IAbstractBasicTagProperties properties)
        {
            // This needs both the marker metadata key and the ordinal prefix "<cns". A "<cns" tag
            // without the key is not treated as conditional.
            return properties.MetaDataContainsKey(FilterConstants.MarkerLocationMetaKey)
                && properties.TagContent.StartsWith("<cns", StringComparison.Ordinal);
        }

        /// <summary>
        /// Gets the tag type for the <paramref name="properties"/>.
        /// </summary>
        /// <param name="properties">The abstract tag properties.</param>
        /// <returns>Returns a string for the tag type.</returns>
        public static string GetTagType(this IAbstractTagProperties properties)
        {
            // The order of these tests is the rule. The first match wins, and conditional markers
            // must come before the generic marker test because both carry "MarkerLocation". A tag
            // matching none of the tests returns an empty string, not null.
            if (properties.IsConditional())
                return "cns-marker";
            if (properties.IsTable())
                return "table";
            if (properties.IsFrame())
                return "frame";
            if (properties.IsFootnote())
                return "footnote";
            if (properties.IsCrossReference())
                return "cross-ref";
            // Both the start of an insert (found by metadata) and its exact end tag are reported
            // as "textinsert".
            if (properties.IsTextInsert())
                return "textinsert";
            if (properties.IsElement())
                return "element";
            if (properties.IsMarker())
                return "marker";
            return string.Empty;
        }

    }
}
