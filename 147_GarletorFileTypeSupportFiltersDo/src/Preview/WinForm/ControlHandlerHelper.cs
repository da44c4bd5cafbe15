/*
 * Turns form-tree property values and segmented text into inline CSS and HTML fragments for the
 * control handlers. Size and Location entries are read from the property dictionary and formatted
 * as absolute positioning styles; a missing entry, or one of another type, becomes zero. Text
 * segments become spans, and an ampersand hot key is rendered as an underlined character.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Common;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.ResxResourceReader.MappedEntities;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Preview.WinForm
{
    internal static class ControlHandlerHelper
    {
        /// <summary>
        /// Size styles come before location styles; for Size 100x20 and Location (8,12) the result
        /// is "width: 100; height: 20;position: absolute; top: 12; left: 8;".
        /// </summary>
        public static string CreateStylesFromCommonProperties(IDictionary<string, object?> formNodeProperties)
        {
            var stylesBuilder = new StringBuilder();
            stylesBuilder.Append(CreateStylesFromSize(GetSize(formNodeProperties)));
            stylesBuilder.Append(CreateStylesFromLocation(GetLocation(formNodeProperties)));
            return stylesBuilder.ToString();
        }

        public static string CreateStylesFromSize(MappedSize size)
        {
            return $"width: {size.Width}; height: {size.Height};";
        }

        public static string CreateStylesFromLocation(MappedPoint location)
        {
            return $"position: absolute; top: {location.Y}; left: {location.X};";
        }

        /// <summary>
        /// Returns the Size entry only when it is a MappedSize; otherwise it returns a zero size,
        /// so the control gets width and height 0.
        /// </summary>
        public static MappedSize GetSize(IDictionary<string, object?> formProperties)
        {
            if (formProperties.TryGetValue("Size", out var formSize))
            {
                if (formSize is MappedSize mappedSize) return mappedSize;
            }

            return new MappedSize(0, 0);
        }

        /// <summary>
        /// Size is preferred over ClientSize, so a form that stores only ClientSize still gets its
        /// dimensions; with neither present, or with values of another type, the result is 0 by 0.
        /// </summary>
        public static MappedSize GetFormSize(IDictionary<string, object?> formProperties)
        {
            if (formProperties.TryGetValue("Size", out var formSize))
            {
                if (formSize is MappedSize mappedSize) return mappedSize;
            }

            if (formProperties.TryGetValue("ClientSize", out var formClientSize))
            {
                if (formClientSize is MappedSize mappedSize) return mappedSize;
            }

            return new MappedSize(0, 0);
        }

        public static MappedPoint GetLocation(IDictionary<string, object?> formProperties)
        {
            if (formProperties.TryGetValue("Location", out var formSize))
            {
                if (formSize is MappedPoint mappedPoint) return mappedPoint;
            }

            return new MappedPoint(0, 0);
        }

        /// <summary>
        /// The custom attribute text is built once, with each value HTML-encoded, and repeated on
        /// every span; a segment with a null id gets no data-segment-id attribute.
        /// </summary>
        public static string ConvertSegmentedTextToSpans(IList<(string id, string text)> segments, IList<(string name, string value)>? customAttributes = default)
        {
            if (segments == null)
            {
                return string.Empty;
            }

            var customAttributesStr = string.Empty;
            if (customAttributes != null)
            {
                var attributesStrBuilder = new StringBuilder();

                foreach (var attribute in customAttributes)
                {
                    attributesStrBuilder.Append($"{attribute.name}='{WebUtility.HtmlEncode(attribute.value)}' ");
                }

                customAttributesStr = attributesStrBuilder.ToString();
            }

            var spansAll = new StringBuilder();
            foreach (var segment in segments)
            {
                // Ids and text are HTML-encoded so that quotes and angle brackets in them do not
                // break the surrounding span markup.
                spansAll.Append(segment.id != null
                                    ? $"<span data-segment-id='{WebUtility.HtmlEncode(segment.id)}' {customAttributesStr}>{EscapeControlText(segment.text)}</span>"
                                    : $"<span {customAttributesStr}>{EscapeControlText(segment.text)}</span>");
            }

            return spansAll.ToString();
        }

        public static string EscapeControlText(string text)
        {
            // Underlines the hot key character that follows the ampersand placeholder
            var hotKeyIndex = HotKeyHelper.GetHotKeyPlaceholderPosition(text);

            // If there is no ampersand character or the ampersand is at the end of the string,
            // we don't need to do anything
            if (hotKeyIndex == -1 || hotKeyIndex == text.Length - 1)
            {
                return WebUtility.HtmlEncode(text ?? string.Empty);
            }

            // For "Sa&ve" with the placeholder at index 2, this yields "Sa", an underlined "v",
            // then "e"; skipping to hotKeyIndex + 2 drops the placeholder and the character
            // already written.
            return WebUtility.HtmlEncode(text.Substring(0, hotKeyIndex))
                   + $"<span style=\"text-decoration: underline\">{WebUtility.HtmlEncode(text[hotKeyIndex + 1].ToString())}</span>"
                   + WebUtility.HtmlEncode(text.Substring(hotKeyIndex + 2));
        }
    }
}
