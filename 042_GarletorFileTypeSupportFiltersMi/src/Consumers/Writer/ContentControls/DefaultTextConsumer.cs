/*
 * Writes the content of a content control whose text is held in a separate default-text paragraph
 * unit. The placeholder's LinkedDefaultTextParagaphId metadata is matched against the ids of the
 * units held in ContentControlWriterContext.DefaultTextParagraphs. The matching unit becomes the
 * writer's current paragraph unit while its markup events are published, and the previous unit is
 * restored afterwards. Start and end tags are written around the content only when the control is
 * not a block content control.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.ContentControls
{
    class DefaultTextConsumer
    {
        private readonly ContentControlWriterContext _contentControlWriterContext;
        private readonly MarkupDataEventsPublisherService _publisher;
        private readonly ContentControlTagWriterService _tagWriter;
        private readonly DocxWriterContext _docxWriterContext;
        private readonly ActiveContentParagraphService _activeContentParagraph;
        public DefaultTextConsumer(ContentControlWriterContext contentControlWriterContext,
            MarkupDataEventsPublisherService publisher,
            ContentControlTagWriterService tagWriter,
            DocxWriterContext docxWriterContext,
            ActiveContentParagraphService activeContentParagraph)
        {
            _contentControlWriterContext = contentControlWriterContext;
            _publisher = publisher;
            _tagWriter = tagWriter;
            _docxWriterContext = docxWriterContext;
            _activeContentParagraph = activeContentParagraph;
        }

        /// <summary>
        /// The first unit whose id equals the metadata value is used. If there is no match, nothing
        /// is written.
        /// </summary>
        public virtual void Consume(IPlaceholderTag tag)
        {
            var linkedParagraphUnitId = tag.Properties.GetMetaData("LinkedDefaultTextParagaphId");
            var defaultTextParagraph =
                _contentControlWriterContext.DefaultTextParagraphs.FirstOrDefault(
                    p => p.Properties.ParagraphUnitId.Id == linkedParagraphUnitId);

            if (defaultTextParagraph == null)
            {
                return;
            }

            WriteStartTags(tag);

            // The switch brackets only the publishing, so the tags around it belong to the outer
            // paragraph unit.
            _docxWriterContext.SwitchCurrentParagraphUnitWith(defaultTextParagraph);
            PublishDefaultTextParagraph(defaultTextParagraph);
            _docxWriterContext.SwitchBackCurrentParagraphUnit();

            WriteEndTags(tag);
        }

        private void PublishDefaultTextParagraph(IParagraphUnit defaultTextParagraph)
        {
            // Events are taken from whichever paragraph the active-content service returns for the
            // unit, not directly from the unit.
            var paragraph = _activeContentParagraph.GetActiveParagraph(defaultTextParagraph);
            _publisher.PublishEventsFrom(paragraph);
        }

        private void WriteEndTags(IPlaceholderTag tag)
        {
            // Start and end tags share the same TagType test, so they are either both written or
            // both skipped.
            var tagType = tag.Properties.GetMetaData("TagType");
            if (tagType != "BlockContentControl")
            {
                _tagWriter.WriteEndTags(tag);
            }
        }

        private void WriteStartTags(IPlaceholderTag tag)
        {
            var tagType = tag.Properties.GetMetaData("TagType");
            if (tagType != "BlockContentControl")
            {
                _tagWriter.WriteStartTags(tag);
            }
        }
    }
}
