using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer.Merger
{
    /// <summary>
    /// The class merges the skeleton with the target content. It also updates runs with styles from the paragraph style map.
    /// </summary>
    public class ContentMerger
    {
        private readonly IInxWriter writer;
        private readonly string sourceFilePath;
        /// <summary>
        /// Filled while the constructor scans the source; holds each CDATA block that sits between
        /// an image start and end, except XMP packets.
        /// </summary>
        public List<string> storedCDATA = new List<string>();
        private readonly IDictionary<TagsEnum, Action<ITagParser>> contentUpdaters = new Dictionary<TagsEnum, Action<ITagParser>>();
        private bool isInImage;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentMerger" /> class.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="sourceFilePath">The source file path.</param>
        public ContentMerger(IInxWriter writer, string sourceFilePath)
        {
            this.writer = writer;
            this.sourceFilePath = sourceFilePath;
            // Runs at construction, so the style hierarchy is complete before any updater or Merge
            // uses the writer's style manager.
            InitStylesManager();
        }

        /// <summary>
        /// Processes the source file and collects styles into a paragraphStylesMap dictionary.
        /// </summary>
        private void InitStylesManager()
        {
            using (var source = new StreamFeeder(this.sourceFilePath))
            {
                var parser = new TagParser.TagParser(source, false) { IgnoreSpace = false };
                parser.SetStyleManager(this.writer.StyleManager);

                while (parser.Next())
                {
                    // XMP packet CDATA is skipped even inside an image; only other CDATA found
                    // while isInImage is true is stored.
                    if (parser.TagID == TagsEnum.CDATA && !parser.ParsedText.StartsWith("<![CDATA[<?xpacket", StringComparison.Ordinal) && this.isInImage)
                    {
                        this.storedCDATA.Add(parser.ParsedText);
                    }
                    else if (parser.TagID == TagsEnum.ImageStart)
                    {
                        this.isInImage = true;
                    }
                    else if (parser.TagID == TagsEnum.ImageEnd)
                    {
                        this.isInImage = false;
                    }
                }
            }

            // Called only after the whole file is parsed, so the hierarchy sees every style
            // collected by the parser.
            this.writer.StyleManager.ProcessStyleHierarchy();
        }

        /// <summary>
        /// Adds the content updater.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="updater">The updater.</param>
        public void AddContentUpdater(TagsEnum tag, Action<ITagParser> updater)
        {
            // One updater per tag: registering a second updater for the same tag replaces the
            // first.
            this.contentUpdaters[tag] = updater;
        }

        /// <summary>
        /// Merges the skeleton created by user with source file content.
        /// </summary>
        public void Merge()
        {
            // The source is parsed a second time here; the first pass in the constructor only
            // collected styles and CDATA.
            using (var source = new StreamFeeder(this.sourceFilePath))
            {
                var parser = new TagParser.TagParser(source, false) { IgnoreSpace = false };

                while (parser.Next())
                {
                    Action<ITagParser> updater;
                    // A registered updater takes over the whole tag and is responsible for writing
                    // it; the default write is skipped.
                    if (this.contentUpdaters.TryGetValue(parser.TagID, out updater))
                    {
                        updater(parser);
                    }
                    else if (this.IsNotDeletedAid(parser))
                    {
                        this.writer.Write(parser.ParsedText);
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the AID with the specified parser is deleted AID.
        /// </summary>
        /// <param name="parser">The parser.</param>
        /// <returns>true if the AID with the specified parser is not deleted AID; otherwise false.</returns>
        private bool IsNotDeletedAid(ITagParser parser)
        {
            // Only XMLElement tags are filtered, by their STof attribute; every other tag passes
            // and is written unchanged.
            return parser.TagID != TagsEnum.XMLElement || this.writer.IsAidProcessed(StringHelper.AttributeValue(parser.ParsedText, "STof", true));
        }
    }
}
