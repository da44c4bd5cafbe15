/*
 * Writes the tag content and display text of a formatting tag pair from the formatting it carries.
 * It shares the TagContentNameFormats table with the quick tag builder, so parsed tags and quick
 * tags format their attributes the same way.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Photoshop.Constants;
using Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Services.Parser
{
    /// <summary>
    /// Gives a formatting tag pair the content the translator sees: "&lt;cf" with an attribute for each formatting
    /// item it carries (bold, size, font, colour, …), or plain "&lt;cf&gt;" when it carries none.
    /// </summary>
    internal class TagPairContentDisplayFormatterService
    {
        /// <summary>
        /// Only formatting keys that have an entry in TagContentNameFormats add an attribute, and
        /// they appear in the order the formatting group lists them. TextPosition values are
        /// lowercased so they match the quick tag start content.
        /// </summary>
        public void ApplyDisplayStrings(ITagPair tagPair, TextPortionStyle textPortionStyle)
        {
            var attributes = string.Concat(tagPair.StartTagProperties.Formatting
                .Where(item => FormattingConstants.TagContentNameFormats.ContainsKey(item.Key))
                .Select(item => string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    FormattingConstants.TagContentNameFormats[item.Key],
                    item.Key == Framework.Formatting.TextPosition.Name ? item.Value.StringValue.ToLowerInvariant() : item.Value.StringValue)));
            // Font caps are not a framework formatting item, so they come from the portion style.
            // The attribute is added only when caps are set and differ from the default style's
            // caps.
            if (textPortionStyle.FontCaps != null && textPortionStyle.FontCaps != TextPortionStyle.Default.FontCaps)
            {
                attributes += string.Format(System.Globalization.CultureInfo.InvariantCulture, FormattingConstants.TagContentNameFormats["FontCaps"], textPortionStyle.FontCaps);
            }

            // With no matching items and default caps, attributes is empty and the start tag is
            // the plain "cf" tag.
            tagPair.StartTagProperties.TagContent = string.Format(System.Globalization.CultureInfo.InvariantCulture, FormattingConstants.ContentFormattingStart, attributes);
            // Start and end tags show the same display tag, so the translator sees one marker on
            // both sides whatever attributes the start tag content carries.
            tagPair.StartTagProperties.DisplayText = FormattingConstants.ContentFormattingTag;
            tagPair.EndTagProperties.TagContent = FormattingConstants.ContentFormattingEnd;
            tagPair.EndTagProperties.DisplayText = FormattingConstants.ContentFormattingTag;
        }
    }
}
