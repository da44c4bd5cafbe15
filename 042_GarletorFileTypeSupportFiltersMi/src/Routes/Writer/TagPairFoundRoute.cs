/*
 * Each tag pair event is sent to one writer by a fixed order of tests: the TagType metadata for
 * hyperlinks, then the content control check, then content formatting, then bookmark metadata.
 * Content formatting is further split between the DrawingML consumer and the run formatting
 * consumer, depending on whether the pair is a drawing formatting tag. A pair matching none of
 * these tests has its contained markup published again as events, so its children are still
 * written.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    /// <summary>
    /// Writes a tag pair of the translation by what it stands for: a hyperlink, a content control,
    /// the formatting of runs (of WordprocessingML or DrawingML text) or a bookmark. Any other tag
    /// pair only has its content written.
    /// </summary>
    internal class TagPairFoundRoute : IRoute<TagPairFound>
    {
        /// <summary>
        /// The same metadata key the parser's run route checks on the tag pairs it creates for
        /// runs.
        /// </summary>
        private const string ContentFormattingTagPairTypeKey = "ContentFormattingTagPairTypeKey";

        private readonly ContentFormattingTagPairConsumer _contentFormattingTagPairConsumer;
        private readonly DrawingContentFormattingTagPairConsumer _drawingContentFormattingTagPairConsumer;
        private readonly HyperlinkTagPairFoundConsumer _hyperlinkTagPairFoundConsumer;
        private readonly BookmarkTagPairConsumer _bookmarkTagPairFoundConsumer;
        private readonly ContentControlTagPairConsumer _contentControlTagPairConsumer;
        private readonly MarkupDataEventsPublisherService _publisher;

        public TagPairFoundRoute(
            ContentFormattingTagPairConsumer contentFormattingTagPairConsumer,
            DrawingContentFormattingTagPairConsumer drawingContentFormattingTagPairConsumer,
            HyperlinkTagPairFoundConsumer hyperlinkTagPairFoundConsumer,
            BookmarkTagPairConsumer bookmarkTagPairFoundConsumer,
            ContentControlTagPairConsumer contentControlTagPairConsumer,
            MarkupDataEventsPublisherService publisher)
        {
            _contentFormattingTagPairConsumer = contentFormattingTagPairConsumer;
            _drawingContentFormattingTagPairConsumer = drawingContentFormattingTagPairConsumer;
            _hyperlinkTagPairFoundConsumer = hyperlinkTagPairFoundConsumer;
            _bookmarkTagPairFoundConsumer = bookmarkTagPairFoundConsumer;
            _contentControlTagPairConsumer = contentControlTagPairConsumer;
            _publisher = publisher;
        }

        public bool CanHandle(TagPairFound tagPairFound)
        {
            // Every tag pair is accepted; the final branch of Handle covers any kind not
            // recognised.
            return true;
        }

        public void Handle(TagPairFound tagPairFound)
        {
            var tagPair = tagPairFound.Tag;
            var tagProperties = tagPair.StartTagProperties;
            var tagType = tagProperties.GetMetaData("TagType");

            // Checked first, so a hyperlink pair is written as a hyperlink even if it also carries
            // formatting or bookmark metadata.
            if (tagType == "Hyperlink")
            {
                _hyperlinkTagPairFoundConsumer.Consume(tagPair);
            }
            else if (tagPair.IsContentControl())
            {
                _contentControlTagPairConsumer.Consume(tagPair);
            }
            else if (tagProperties.MetaDataContainsKey(ContentFormattingTagPairTypeKey) || (tagProperties.TagContent ?? string.Empty).StartsWith("<cf"))
            {
                HandleContentFormattingTag(tagPair);
            }
            else if (tagProperties.GetMetaData("bookmarkType") != null)
            {
                // Any non-null bookmarkType value selects the bookmark consumer, whatever that
                // value is.
                _bookmarkTagPairFoundConsumer.Consume(tagPair);
            }
            else
            {
                _publisher.PublishEventsFrom(tagPair);
            }
        }

        private void HandleContentFormattingTag(ITagPair tagPair)
        {
            // Formatting inside diagram and chart text uses the drawing consumer instead of the
            // run formatting consumer.
            if (tagPair.IsDrawingFormattingTag())
            {
                _drawingContentFormattingTagPairConsumer.Consume(tagPair);
                return;
            }

            // Every other formatting pair, including one recognised only by its cf tag content,
            // goes to the run formatting consumer.
            _contentFormattingTagPairConsumer.Consume(tagPair);
        }
    }
}
