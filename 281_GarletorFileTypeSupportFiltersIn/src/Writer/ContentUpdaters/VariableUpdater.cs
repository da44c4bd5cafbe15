/*
 * Replaces text variable values in the output with translated ones. AddWriterParts groups writer
 * parts into one TextVariableFormat per variable, keyed by its id metadata. UpdateContent is
 * registered for TextVariable tags. For a known Self key, it swaps the original value for the
 * stored one while copying the surrounding tags.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer.ContentUpdaters
{
    public class VariableUpdater : IContentUpdater
    {
        /// <summary>
        /// The writer.
        /// </summary>
        private IInxWriter writer;

        /// <summary>
        /// The variables dictionary.
        /// </summary>
        private IDictionary<string, TextVariableFormat> variables = new Dictionary<string, TextVariableFormat>();

        /// <summary>
        /// Initializes a new instance of the <c>VariableUpdater</c> class.
        /// </summary>
        /// <param name="writer">Writer.</param>
        public VariableUpdater(IInxWriter writer)
        {
            this.writer = writer;
            this.writer.ContentMerger.AddContentUpdater(Directories.TagsEnum.TextVariable, UpdateContent);
        }

        /// <summary>
        /// Add the writer parts.
        /// </summary>
        /// <param name="parts">Parts.</param>
        public void AddWriterParts(IList<WriterPart> parts)
        {
            // The list must be wrapped in the text-variables container. Parts before the first
            // <text-variable> are skipped, and each later part, closing tags included, goes to the
            // most recent variable. A repeated id replaces the earlier variable.
            if (parts[0].TagContent != "<text-variables>" || parts.Last().TagContent != "</text-variables>")
            {
                throw new ArgumentException("Invalid writer parts for text variables.", nameof(parts));
            }

            TextVariableFormat currentVariable = null;
            foreach (WriterPart part in parts)
            {
                if (part.TagContent == "<text-variable>")
                {
                    currentVariable = new TextVariableFormat(part.GetMetaData("typeDescription"));
                    string metaData = part.GetMetaData("id");
                    this.variables[metaData] = currentVariable;
                }
                else if (currentVariable != null)
                {
                    currentVariable.AddWriterPart(part);
                }
            }
        }

        /// <summary>
        /// Update the content value.
        /// </summary>
        /// <param name="tagParser">The tag parser.</param>
        public void UpdateContent(ITagParser tagParser)
        {
            // The TextVariable tag is always copied first. For an unknown key nothing else is
            // consumed, so the caller handles the tags that follow.
            this.writer.Write(tagParser.ParsedText);
            string value = tagParser.ParsedText;
            string key = StringHelper.AttributeValue(value, "Self", true);
            TextVariableFormat variable;
            if (this.variables.TryGetValue(key, out variable))
            {
                tagParser.Next();
                // When a <TVPc tag comes next, the tags are copied up to the CDATA value, which is
                // not written; the custom variable is written in its place. Reaching
                // TextVariableEnd first means there is no CDATA, and that end tag is written
                // before returning.
                if (tagParser.ParsedText.StartsWith("<TVPc", StringComparison.Ordinal))
                {
                    while (tagParser.TagID != Directories.TagsEnum.CDATA)
                    {
                        this.writer.Write(tagParser.ParsedText);
                        if (tagParser.TagID == Directories.TagsEnum.TextVariableEnd)
                        {
                            return;
                        }

                        tagParser.Next();
                    }

                    variable.WriteCustomTextVariable(this.writer);
                }
                else if (tagParser.TagID == Directories.TagsEnum.TextVariableEnd)
                {
                    this.writer.Write(tagParser.ParsedText);
                }
                else
                {
                    // Any other item is handed to WriteUpdatedVariable instead of being copied
                    // directly.
                    variable.WriteUpdatedVariable(this.writer, tagParser.ParsedText);
                }
            }
        }
    }
}
