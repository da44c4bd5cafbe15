/*
 * Static helpers for turning BCM segment content into HTML: escaping text, normalizing colour
 * strings to HTML form, and reading original embedded content stored in tag metadata.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers
{
    public static class SegmentTransformerHelpers
    {

        /// <summary>
        /// Metadata keys holding the original embedded text of a tag; tag pairs keep their end text
        /// under the second key.
        /// </summary>
        private const string RegexEmbeddedContentMetaKey = "OriginalEmbeddedContent";
        private const string RegexEmbeddedContentEndTagMetaKey = "__end_OriginalEmbeddedContent";

        /// <summary>
        /// Newline becomes a line break tag, while carriage return and single quote pass through
        /// unchanged.
        /// </summary>
        private static readonly IReadOnlyDictionary<char, string> SpecialCharactersEscapedMapping =
            new Dictionary<char, string>
            {
                {'&', "&amp;"},
                {'<', "&lt;"},
                {'>', "&gt;"},
                {'"', "&quot;"},
                {'\n', @"<br/>"}
            };

        /// <summary>
        /// Maps the text character by character, so a&lt;b followed by a newline gives
        /// a&amp;lt;b&lt;br/&gt;.
        /// </summary>
        public static string EscapeHtmlSpecialCharacters(string text)
        {
            var sb = new StringBuilder();
            foreach (var c in text)
            {
                if (SpecialCharactersEscapedMapping.TryGetValue(c, out string replacement))
                {
                    sb.Append(replacement);
                }
                else
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }

        public static string GetHtmlColor(string tagPairColor)
        {
            Color color;
            try
            {
                var colorConverter = new ColorConverter();
                // Parses colour names or hex strings in the invariant culture, and returns an HTML
                // colour name or a #RRGGBB value.
                color = (Color) colorConverter.ConvertFromString(null, CultureInfo.InvariantCulture, tagPairColor);
                return System.Drawing.ColorTranslator.ToHtml(color);
            }
            catch
            {
                // Any parse failure, including null or an unknown name, falls back to black.
                return System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.Black);
            }
        }

        public static bool TryHandlingAsRegexEmbeddedContent(PlaceholderTag tag, out string contentString)
        {
            // The presence of the key decides the result; a null value is returned as an empty
            // string.
            if (tag.Metadata.ContainsKey(RegexEmbeddedContentMetaKey))
            {
                contentString = tag.GetMetadata(RegexEmbeddedContentMetaKey) ?? "";
                return true;
            }
            else
            {
                contentString = null;
                return false;
            }
        }

        public static bool TryHandlingAsRegexEmbeddedContent(
            TagPair tagPair, out string startContent, out string endContent)
        {
            // In the tag-pair version the end key is optional. When the start key exists, missing
            // or null values come back as empty strings.
            if (tagPair.Metadata.ContainsKey(RegexEmbeddedContentMetaKey))
            {
                startContent = tagPair.GetMetadata(RegexEmbeddedContentMetaKey) ?? "";
                endContent = tagPair.GetMetadata(RegexEmbeddedContentEndTagMetaKey) ?? "";
                return true;
            }
            else
            {
                // Out values are null only when the tag carries no embedded content.
                startContent = null;
                endContent = null;
                return false;
            }
        }
    }
}
