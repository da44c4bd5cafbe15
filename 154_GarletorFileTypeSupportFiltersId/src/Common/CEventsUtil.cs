/*
 * Builds the property objects of the parser's text, placeholder and structure tag events, each
 * through the properties factory the caller passes in. The metadata overload of
 * GetInlinePlaceholderTag starts from the plain overload, so every placeholder made here gets its
 * display text and cannot be hidden. That overload then adds the segmentation hint that
 * ToSegmentationHint maps and copies the metadata pairs. Structure tags get only their display
 * text.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
    /// <summary>
    /// Makes the properties of the events the parser sends: texts, placeholders, structure tags.
    /// </summary>
    internal static class CEventsUtil
    {
        public static ITextProperties GetTextProperties(IPropertiesFactory propertiesFactory, string text)
        {
            return propertiesFactory.CreateTextProperties(text);
        }

        public static IPlaceholderTagProperties GetInlinePlaceholderTag(IPropertiesFactory propertiesFactory, string tagContent, string displayText)
        {
            var placeholder = propertiesFactory.CreatePlaceholderTagProperties(tagContent);
            placeholder.DisplayText = displayText;
            // Both placeholder overloads pass through here, so no placeholder from this class is
            // ever marked hideable.
            placeholder.CanHide = false;
            return placeholder;
        }

        /// <summary>
        /// A placeholder with its segmentation hint and the given metadata.
        /// </summary>
        public static IPlaceholderTagProperties GetInlinePlaceholderTag(IPropertiesFactory propertiesFactory, string tagContent, string displayText,
            SegmentationType segmentationType, IDictionary<string, string> properties)
        {
            // Reusing the plain overload keeps the display text and CanHide rules in one place for
            // both kinds of placeholder.
            var placeholder = GetInlinePlaceholderTag(propertiesFactory, tagContent, displayText);
            placeholder.SegmentationHint = ToSegmentationHint(segmentationType);
            // A null dictionary adds no metadata. An empty dictionary does the same by running no
            // iterations.
            if (properties != null)
            {
                foreach (var property in properties)
                {
                    placeholder.SetMetaData(property.Key, property.Value);
                }
            }
            return placeholder;
        }

        /// <summary>
        /// The structure tag a structure (a story, the document's own texts) starts or ends with.
        /// </summary>
        public static IStructureTagProperties GetStartTagProperties(IPropertiesFactory propertiesFactory, string tagContent, string displayText)
        {
            var structureTag = propertiesFactory.CreateStructureTagProperties(tagContent);
            structureTag.DisplayText = displayText;
            return structureTag;
        }

        /// <summary>
        /// Only IncludeWithText and Exclude map to a hint of the same name. Any other value of the
        /// enum gives Undefined.
        /// </summary>
        public static SegmentationHint ToSegmentationHint(SegmentationType segmentationType)
        {
            switch (segmentationType)
            {
                case SegmentationType.IncludeWithText:
                    return SegmentationHint.IncludeWithText;
                case SegmentationType.Exclude:
                    return SegmentationHint.Exclude;
                default:
                    return SegmentationHint.Undefined;
            }
        }
    }
}
