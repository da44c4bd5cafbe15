/*
 * Builds the display strings of a cf tag pair. ApplyDisplayStrings sets the end tag to "</cf>" and
 * both display texts to "cf". It sets the start tag content to "<cf", then one attribute text per
 * formatting item on the start tag, then ">". Each item is written through its format string in
 * TagContentFormats, except text position, text color and underline, which have their own
 * handlers. The run properties passed in are kept in a field for the underline handler, so that
 * handler depends on StartTagFormatting setting the field first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Constants;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors
{
    internal class TagPairContentDisplayFormatterService
    {
        /// <summary>
        /// Handlers keyed by formatting item name; each appends to the builder and returns the one
        /// that Aggregate passes on to the next item.
        /// </summary>
        private readonly Dictionary<string, Func<StringBuilder, 
            KeyValuePair<string, IFormattingItem>, StringBuilder>> _specializedFormatHandling;
        /// <summary>
        /// Set at the start of each StartTagFormatting call and read only by the underline handler.
        /// </summary>
        private RunProperties _tagPairRunProperties;

        private static readonly Dictionary<string, string> TagContentFormats =
            FormattingConstants.TagContentNameFormats;

        public TagPairContentDisplayFormatterService()
        {
            _specializedFormatHandling = new Dictionary<string, Func<StringBuilder, KeyValuePair<string, 
                    IFormattingItem>, StringBuilder>>
            {
                {
                    TextPosition.Name, (accumulator, item) =>
                    {
                        // Normal position is written as a superscript attribute set to "False", so
                        // a tag with only this item reads <cf superscript="False">; other
                        // positions are lowercased into their format string.
                        if (item.Value.StringValue == TextPosition.SuperSub.Normal.ToString())
                        {
                            var attributeName = TextPosition.SuperSub.Superscript.ToString().ToLowerInvariant();
                            var attributeValue = '\"' + bool.FalseString + '\"';
                            var attribute = $" {attributeName}={attributeValue}";
                            return accumulator.Append(attribute);
                        }
                        var contentFormat = TagContentFormats[TextPosition.Name];
                        return accumulator.AppendFormat(CultureInfo.InvariantCulture, contentFormat, item.Value.StringValue.ToLowerInvariant());
                    }
                },
                {
                    TextColor.Name, (accumulator, item) =>
                    {
                        var contentFormat = TagContentFormats[TextColor.Name];

                        // The colour string is parsed by the Color type converter with invariant
                        // culture. ToHtml gives a name for named colours and "#RRGGBB" otherwise,
                        // and the leading "#" is dropped, so ARGB 255,0,128,255 is written as
                        // 0080FF.
                        var argbColor =
                            TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString(null,
                                CultureInfo.InvariantCulture, item.Value.StringValue);
                        if (argbColor == null)
                        {
                            return null;
                        }
                        var htmlColor = ColorTranslator.ToHtml((Color)argbColor);
                        if (htmlColor.StartsWith("#", StringComparison.Ordinal))
                        {
                            htmlColor = htmlColor.Substring(1);
                        }
                        return accumulator.AppendFormat(CultureInfo.InvariantCulture, contentFormat, htmlColor);
                    }
                },
                {
                    Underline.Name, (accumulator, item) =>
                    {
                        var contentFormat = TagContentFormats[Underline.Name];
                        // The value comes from the stored run properties rather than from the
                        // formatting item.
                        var underLine = _tagPairRunProperties.Underline;
                        return accumulator.AppendFormat(CultureInfo.InvariantCulture, contentFormat, underLine);
                    }
                }
            };
        }

        public void ApplyDisplayStrings(ITagPair formattingTagPair, RunProperties tagPairRunProperties)
        {
            var tagName = StartTagFormatting(formattingTagPair, tagPairRunProperties);
            formattingTagPair.StartTagProperties.TagContent = string.Format(CultureInfo.InvariantCulture,"<cf{0}>", tagName);
            formattingTagPair.StartTagProperties.DisplayText = "cf";
            formattingTagPair.EndTagProperties.DisplayText = "cf";
            formattingTagPair.EndTagProperties.TagContent = "</cf>";
        }

        private StringBuilder StartTagFormatting(ITagPair formattingTagPair, RunProperties tagPairRunProperties)
        {
            var startTagProperties = formattingTagPair.StartTagProperties;
            _tagPairRunProperties = tagPairRunProperties;
            return startTagProperties.Formatting.Aggregate(new StringBuilder(),
                (StringBuilder accumulated, KeyValuePair<string,
                    IFormattingItem> item) =>
                {
                    // The format lookup runs before the handler check, so every formatting key,
                    // even one with a handler, must be in TagContentFormats or the indexer throws
                    // KeyNotFoundException.
                    var contentFormat = TagContentFormats[item.Key];
                    if (_specializedFormatHandling.TryGetValue(item.Key,
                        out var specializedFormatHandler))
                    {
                        return specializedFormatHandler(accumulated, item);
                    }
                    return accumulated.AppendFormat(CultureInfo.InvariantCulture, contentFormat, item.Value.StringValue);
                });
        }
    }
}
