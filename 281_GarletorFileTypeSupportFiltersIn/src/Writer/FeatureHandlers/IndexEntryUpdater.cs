using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Resources;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;
using Garletor.FileTypeSupport.Filters.Inx.Writer.ContentUpdaters;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer.FeatureHandlers
{
    /// <summary>
    /// Updates the index topics in a target.
    /// </summary>
    public class IndexEntryUpdater : IContentUpdater
    {
        /// <summary>
        /// The writer.
        /// </summary>
        private IInxWriter writer;

        /// <summary>
        /// Saves the indexEntry and its end offset in the target.
        /// </summary>
        private IDictionary<string, TopicContainer> indexTopics;

        /// <summary>
        /// The IndexEntry id comprised of Self and SortOrder concantenated values.
        /// </summary>
        private string currentTopic;

        /// <summary>
        /// A boolean value indicating whether currently writing into sort order content.
        /// </summary>
        private bool isInSortOrder;

        /// <summary>
        /// A boolean value indicating that a sort order has been added to the current indexEntry tag content.
        /// </summary>
        private bool isSortOrderAdded;

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexEntryUpdater"/> class.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public IndexEntryUpdater(IInxWriter writer)
        {
            this.writer = writer;
            this.writer.ContentMerger.AddContentUpdater(TagsEnum.IndexTopicStart, this.OutputIndexEntry);
            this.indexTopics = new Dictionary<string, TopicContainer>();
        }

        /// <summary>
        /// Adds the index entry.
        /// </summary>
        /// <param name="tagContent"> The tag content. </param>
        public void AddIndexEntry(string tagContent)
        {
            if (tagContent == null)
            {
                throw new System.InvalidOperationException("Header metadata of index entry is not initialized.");
            }

            // The ID is computed while the header still holds the source name and sort order; both
            // are cleared afterwards so translated text can be appended.
            var currentTopic = new TopicContainer(tagContent);          
            var indexTopicId = currentTopic.GetUniqueID();
            currentTopic.Name = null;
            currentTopic.SortOrder = null;
            // Dictionary.Add throws if two entries have the same ID.
            this.indexTopics.Add(indexTopicId, currentTopic);
            this.currentTopic = indexTopicId;
            this.isSortOrderAdded = false;
        }

        /// <summary>
        /// Changes sort order status.
        /// </summary>
        /// <param name="tagContent">The tag content.</param>
        public void ChangeSortOrderStatus(string tagContent)
        {
            if (tagContent == "<so>")
            {
                // Only one <so> block is allowed per index entry; a second one raises an error.
                if (this.isSortOrderAdded)
                {
                    this.ShowError(StringResources.SortOrderDuplicateError);
                }

                this.isInSortOrder = true;
                this.isSortOrderAdded = true;
            }
            else if (tagContent == "</so>")
            {
                this.isInSortOrder = false;
            }
        }

        /// <summary>
        /// Updates the current topic content.
        /// </summary>
        /// <param name="text">The text.</param>
        public void UpdateIndexEntryContent(string text)
        {
            // Line breaks become U+2028, so the name and sort order stay on one line in the
            // attribute value.
            text = text.Replace('\n', '\u2028');
            if (this.isInSortOrder)
            {
                // Appending to a null string gives just the appended text, so the first fragment
                // starts the value.
                this.indexTopics[this.currentTopic].SortOrder += text;
                return;
            }

            this.indexTopics[this.currentTopic].Name += text;
        }

        /// <summary>
        /// Checks whether the current indexEntry is not empty.
        /// </summary>
        public void CheckIndexEntry()
        {
            var indexEntry = this.indexTopics[this.currentTopic].Name;
            // An entry with no text, or only whitespace, fails instead of writing an empty topic
            // name.
            if (indexEntry == null || indexEntry.Trim().Length == 0)
            {
                this.ShowError(StringResources.IndexEntryEmptyError);
            }
        }

        /// <summary>
        /// Outputs the index entry.
        /// </summary>
        /// <param name="tagParser">The tag parser.</param>
        public void OutputIndexEntry(ITagParser tagParser)
        {
            // Index topics outside the page index are not written by this updater.
            if (!tagParser.IsInPageIndex)
            {
                return;
            }

            var id = StringHelper.AttributeValue(tagParser.ParsedText, "Self", true);
            var sortOrder = StringHelper.AttributeValue(tagParser.ParsedText, "SOdr", true);
            var result = tagParser.ParsedText;
            TopicContainer topic;
            // The lookup key is Self followed by SOdr, the same ID that AddIndexEntry stored.
            if (id != null && this.indexTopics.TryGetValue(id + sortOrder, out topic))
            {
                result = StringHelper.ChangeAttributeValue(result, "pnam", "c_" + StringHelper.UnderscoreToSep(StringHelper.TextToXmlTags(topic.Name)));
                result = StringHelper.ChangeAttributeValue(result, "SOdr", "c_" + StringHelper.UnderscoreToSep(StringHelper.TextToXmlTags(topic.SortOrder)));
            }

            this.writer.Write(result);
        }

        /// <summary>
        /// Shows the error with the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <exception cref="FileTypeSupportException"></exception>
        private void ShowError(string message)
        {
            throw new FileTypeSupportException(message);
        }

        /// <summary>
        /// Adds the writer parts.
        /// </summary>
        /// <param name="parts">The parts.</param>
        public void AddWriterParts(IList<WriterPart> parts)
        {
            foreach (var part in parts)
            {
                switch (part.TagType)
                {
                    case TagType.Text:
                        {
                            this.UpdateIndexEntryContent(part.TagContent);
                            break;
                        }

                    case TagType.InLineTag:
                        {
                            this.UpdateIndexEntryContent(SpecSymbolManager.ProcessInlineTag(part, true));
                            break;
                        }

                    case TagType.TagPairStart:
                    case TagType.TagPairEnd:
                        {
                            this.ChangeSortOrderStatus(part.TagContent);
                            break;
                        }

                    case TagType.StructureTag:
                        {
                            if (part.TagID == FilterTagsEnum.IndexTopicStart)
                            {
                                this.AddIndexEntry(Helper.GetHeader(part));
                            }
                            else if (part.TagID == FilterTagsEnum.IndexTopicEnd)
                            {
                                this.CheckIndexEntry();
                            }

                            break;
                        }
                }
            }
        }

        public void UpdateContent(ITagParser tagParser)
        {
            // Index topics are written by OutputIndexEntry, which the constructor registers
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
