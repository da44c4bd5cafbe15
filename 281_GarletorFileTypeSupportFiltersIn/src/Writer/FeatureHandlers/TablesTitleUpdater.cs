using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;
using Garletor.FileTypeSupport.Filters.Inx.Writer.ContentUpdaters;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer.FeatureHandlers
{
    /// <summary>
    /// Changes the shared string titles of tables with the target values.
    /// </summary>
    public class TablesTitleUpdater : IContentUpdater
    {
        /// <summary>
        /// Shared string titles in target.
        /// </summary>
        private Queue<string> titles = new Queue<string>();

        /// <summary>
        /// The writer.
        /// </summary>
        private IInxWriter writer;

        /// <summary>
        /// Initializes a new instance of the <see cref="TablesTitleUpdater"/> class.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public TablesTitleUpdater(IInxWriter writer)
        {
            this.writer = writer;
            // Both tags consume titles from one queue, so titles must be added in the order these
            // tags appear in the source.
            this.writer.ContentMerger.AddContentUpdater(TagsEnum.TOCStylesStart, this.UpdateContent);
            this.writer.ContentMerger.AddContentUpdater(TagsEnum.IndexOptionsStart, this.UpdateContent);
        }

        /// <summary>
        /// Adds the writer parts.
        /// </summary>
        /// <param name="writerParts">The writer parts.</param>
        public void AddWriterParts(IList<WriterPart> writerParts)
        {
            // The "c_" prefix is kept at the start of the title.
            var title = new StringBuilder("c_");
            foreach (var part in writerParts)
            {
                if (part.TagType == TagType.Text)
                {
                    title.Append(SpecSymbolManager.ReplaceTextToSpecialSymbols(part.TagContent));
                }
                else if (part.TagType == TagType.InLineTag)
                {
                    title.Append(SpecSymbolManager.ReplaceTextToSpecialSymbols(SpecSymbolManager.ProcessInlineTag(part, true)));
                }
            }

            this.titles.Enqueue(title.ToString());
        }

        public void UpdateContent(ITagParser tagParser)
        {
            // Dequeue throws if more of these tags appear than titles were added.
            this.writer.Write(StringHelper.ChangeAttributeValue(tagParser.ParsedText, "tlnm", this.titles.Dequeue()));
        }
    }
}
