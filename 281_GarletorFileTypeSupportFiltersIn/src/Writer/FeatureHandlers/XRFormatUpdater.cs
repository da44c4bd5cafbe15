using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;
using Garletor.FileTypeSupport.Filters.Inx.Writer.ContentUpdaters;
namespace Garletor.FileTypeSupport.Filters.Inx.Writer.FeatureHandlers
{
    /// <summary>
    /// Updates the xr-format element.
    /// </summary>
    public class XRFormatUpdater : IContentUpdater
    {
        /// <summary>
        /// A GUID for the start of each custom Id property.
        /// </summary>
        /// <remarks>
        /// The GUID makes it possible to recognize my custom IDs.
        /// </remarks>
        private const string customIdGuid = "fe8bb55b-036b-4c2d-83d8-95afa28b04f4";

        private int customIdCounter;
        private IInxWriter writer;

        /// <summary>
        /// Dictionary containing all the XRFormats in the target xml.
        /// </summary>
        private readonly IDictionary<string, XRFormat> xrFormats = new Dictionary<string, XRFormat>();

        public XRFormatUpdater(IInxWriter writer)
        {
            this.writer = writer;
            writer.ContentMerger.AddContentUpdater(TagsEnum.XRFormat, UpdateContent);
        }

        public void AddWriterParts(IList<WriterPart> writerParts)
        {
            // The list must be wrapped in xr-formats start and end tags; the loop skips both.
            if (writerParts[0].TagContent != "<xr-formats>" || writerParts.Last().TagContent != "</xr-formats>")
            {
                throw new ArgumentException("Invalid writer parts for xr-formats.", nameof(writerParts));
            }

            // "n" is the default style, used outside any styled tag pair.
            var currentStyleName = "n";
            XRFormat currentXrFormat = null;
            // A stack is kept so that, after a nested style ends, the enclosing style is used
            // again.
            var styleNameStack = new Stack<string>();
            // First part is <xr-formats> start tag.
            for (var i = 1; i < writerParts.Count - 1; i++)
            {
                var part = writerParts[i];
                if (part.TagType == TagType.StructureTag)
                {
                    // This is a new <XRFm ...> element. Stop processing the old xr-format element and start processing a new one.
                    currentXrFormat = new XRFormat(part);
                    // A later format with the same Self replaces the earlier one.
                    xrFormats[currentXrFormat.Self] = currentXrFormat;
                }

                else if (part.TagType == TagType.TagPairStart)
                {
                    var styleName = GetFormatStyleName(part);
                    if (styleName != null)
                    {
                        styleNameStack.Push(styleName);
                        currentStyleName = styleName;
                    }
                }
                else if (part.TagType == TagType.TagPairEnd)
                {
                    var styleName = GetFormatStyleName(part);
                    if (styleName != null)
                    {
                        styleNameStack.Pop();
                        // Pop assumes every styled end tag has a matching start; an extra end tag
                        // makes Pop throw.
                        currentStyleName = styleNameStack.Count > 0 ? styleNameStack.Peek() : "n";
                    }
                }
                else if (part.TagID == FilterTagsEnum.Ace || part.TagID == FilterTagsEnum.CharStart)
                {
                    // This is a simple Couple of Chars Style, use the source char property as the content.
                    if (part.TagID == FilterTagsEnum.CharStart && StringHelper.AttributeValue(part.TagContent, "name", false) == "End Nested Style Here")
                    {
                        // This char represents the End Nested Style Here special character
                        part = new WriterPart(TagType.Text, "^h");
                    }

                    var text = SpecSymbolManager.ProcessInlineTag(part, true);
                    // Content that comes before any XRFm structure tag leaves currentXrFormat
                    // null, so the call throws.
                    currentXrFormat.AddFormatElement(GetTextElementContent(SpecSymbolManager.ReplaceTextToSpecialSymbols(text), currentStyleName));
                }
                else if (part.TagType == TagType.InLineTag)
                {
                    var text = Helper.GetSource(part);
                    if (text != null)
                    {
                        // The inline tag is given the current style, so it matches the text around
                        // it.
                        text = StringHelper.ChangeAttributeValue(text, "crst", "o_" + currentStyleName);
                    }

                    currentXrFormat.AddFormatElement(text);
                }
                else if (part.TagType == TagType.Text && !string.IsNullOrEmpty(part.TagContent))
                {
                    var text = GetTextElementContent(SpecSymbolManager.ReplaceTextToSpecialSymbols(part.TagContent), currentStyleName);
                    currentXrFormat.AddFormatElement(text);
                }
            }
        }

        /// <summary>
        /// Adds an element matching a part of a cross-reference content.
        /// </summary>
        /// <param name="text">The char to add to content.</param>
        /// <param name="styleName">Name of the style.</param>
        /// <returns>The element to append to xr-format content.</returns>
        private string GetTextElementContent(string text, string styleName)
        {
            // The counter goes up on every call, so each element gets a new Self, for example
            // "<guid>xBBk1", then "<guid>xBBk2".
            var customId = string.Format(CultureInfo.InvariantCulture, @"{0}xBBk{1}", customIdGuid, ++this.customIdCounter);
            return string.Format(CultureInfo.InvariantCulture, @"<xBBk Type=""e_bbcs"" crst=""o_{0}"" CtTx=""c_{1}"" Dlmt=""k_"" IncD=""b_f"" Self=""rc_{2}""/>", styleName, text, customId);
        }

        /// <summary>
        /// Gets the xrstyle name from this part's metadata.
        /// </summary>
        /// <param name="part">The part.</param>
        /// <returns>The style name.</returns>
        private string GetFormatStyleName(WriterPart part)
        {
            return part.GetMetaData("xr-style-name");
        }

        /// <summary>
        /// Update the xr-format content as it appears in the specified tag parser.
        /// </summary>
        /// <param name="tagParser">The tag parser.</param>
        public void UpdateContent(ITagParser tagParser)
        {
            if (tagParser.TagID != TagsEnum.XRFormat)
            {
                throw new ArgumentException("tagParser is not at a valid cross-reference element position.", nameof(tagParser));
            }

            // The start tag is always copied; if new elements exist, they replace the source
            // children.
            this.writer.Write(tagParser.ParsedText);

            var id = StringHelper.AttributeValue(tagParser.ParsedText, "Self", true);
            XRFormat xrFormat;
            if (xrFormats.TryGetValue(id, out xrFormat))
            {
                xrFormat.OutputElements(this.writer);
            }

            // Reads past the children; they are copied only when no new content exists for this
            // Self.
            while (tagParser.Next())
            {
                if (tagParser.ParsedText.StartsWith("</XRFm>", StringComparison.Ordinal))
                {
                    break;
                }

                if (xrFormat == null)
                {
                    this.writer.Write(tagParser.ParsedText);
                }
            }

            // Writes the closing tag, or the last tag read if the end of the file is reached
            // first.
            this.writer.Write(tagParser.ParsedText);
        }
    }
}
