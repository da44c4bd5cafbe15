/*
 * Replaces the link targets of button hyperlinks with translated text. AddWriterParts stores the
 * joined text of each hyperlink under its Self attribute. UpdateContent is registered with the
 * content merger for ButtonHyperlinkStart tags and rewrites their gurl attribute as the output is
 * written. The parts must therefore be added before the merge reaches that tag.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer.ContentUpdaters
{
    public class ButtonUpdater : IContentUpdater
    {
        /// <summary>
        /// The writer.
        /// </summary>
        private IInxWriter writer;

        /// <summary>
        /// The <c>URL</c> values.
        /// </summary>
        public IDictionary<string, string> urlValues;

        /// <summary>
        /// Initializes a new instance of the <c>ButtonUpdater</c> class.
        /// </summary>
        /// <param name="writer">Writer.</param>
        internal ButtonUpdater(IInxWriter writer)
        {
            this.writer = writer;
            this.urlValues = new Dictionary<string, string>();
            this.writer.ContentMerger.AddContentUpdater(Directories.TagsEnum.ButtonHyperlinkStart, UpdateContent);
        }

        /// <summary>
        /// Add the writer parts.
        /// </summary>
        /// <param name="parts">Parts.</param>
        public void AddWriterParts(IList<WriterPart> parts)
        {
            // The first part must be the hyperlink start tag, whose header supplies the Self key.
            // An empty list throws at parts[0].
            if (!parts[0].TagContent.StartsWith(Directories.FilterTags.ButtonHyperlinkStart, StringComparison.Ordinal))
            {
                throw new ArgumentException("Invalid writer parts for Button Hyperlink.", nameof(parts));
            }

            string urlKey = StringHelper.AttributeValue(Helper.GetHeader(parts[0]), "Self", true);
            string urlName = string.Empty;
            foreach (WriterPart part in parts)
            {
                if (part.TagType == TagType.Text)
                {
                    // Only text parts are joined, so inline tags inside the link name are dropped.
                    // A link with no text stores an empty name, and a repeated key replaces the
                    // earlier entry.
                    urlName += part.TagContent;
                }
            }

            this.urlValues[urlKey] = urlName;
        }

        /// <summary>
        /// Update the content value.
        /// </summary>
        /// <param name="tagParser">The tag parser.</param>
        public void UpdateContent(ITagParser tagParser)
        {
            if (tagParser.TagID != Directories.TagsEnum.ButtonHyperlinkStart)
            {
                throw new ArgumentException("Invalid Button Hyperlink tag.", nameof(tagParser));
            }

            string value = tagParser.ParsedText;
            string key = StringHelper.AttributeValue(value, "Self", true);
            string newValue;
            if (urlValues.TryGetValue(key, out newValue))
            {
                // The stored name goes through SpecSymbolManager.ReplaceTextToSpecialSymbols and
                // is prefixed with c_. Tags whose key was never stored are written unchanged.
                value = StringHelper.ChangeAttributeValue(value, "gurl", "c_" + Formatting.SpecSymbolManager.ReplaceTextToSpecialSymbols(newValue));
            }

            this.writer.Write(value);
        }
    }
}
