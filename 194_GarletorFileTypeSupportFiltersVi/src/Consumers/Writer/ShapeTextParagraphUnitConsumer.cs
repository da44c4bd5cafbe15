/*
 * Writes a shape-text paragraph unit back into the writer's current shape. It reads from the
 * unit's metadata the counts of hard line breaks around the paragraph and the indexes of its
 * character and paragraph rows, and stores the counts in WriterContext. It then adds the rows, the
 * breaks before, the content and the breaks after, in that order. The content is visited by
 * MarkupDataEventsPublisher, so each item reaches the consumer of its kind.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
    /// <summary>
    /// Writes a paragraph of shape text into its shape (whose text is started anew with its first paragraph): the
    /// rows of character and paragraph properties it starts with, the hard line breaks before it, its translated
    /// content (each item published for the consumers of its kind) and the hard line breaks after it.
    /// </summary>
    internal class ShapeTextParagraphUnitConsumer : Consumer<ParagraphUnitFound>
    {
        private readonly WriterContext _writerContext;
        private readonly ShapeWriterService _shapeWriterService;
        private readonly SoftAndHardLineBreakWriterService _softAndHardLineBreakWriterService;
        private readonly ActiveContentParagraphService _activeContentParagraphService;
        private readonly MarkupDataEventsPublisher _markupDataEventsPublisher;

        public ShapeTextParagraphUnitConsumer(WriterContext writerContext, ShapeWriterService shapeWriterService,
            SoftAndHardLineBreakWriterService softAndHardLineBreakWriterService, ActiveContentParagraphService activeContentParagraphService,
            MarkupDataEventsPublisher markupDataEventsPublisher)
        {
            _writerContext = writerContext;
            _shapeWriterService = shapeWriterService;
            _softAndHardLineBreakWriterService = softAndHardLineBreakWriterService;
            _activeContentParagraphService = activeContentParagraphService;
            _markupDataEventsPublisher = markupDataEventsPublisher;
        }

        /// <summary>
        /// Only units the parser marked as shape text are taken.
        /// </summary>
        protected override bool CanConsume(ParagraphUnitFound message)
        {
            // A unit whose shape is no longer in the drawing has nowhere to go.
            return message.ParagraphUnit.DefaultContextContainsMetadata(MetadataConstants.IsShapeTextParagraphUnitMetadataKey) &&
                   _writerContext.CurrentShape != null;
        }

        protected override void Consume(ParagraphUnitFound message)
        {
            var paragraphUnit = message.ParagraphUnit;
            // Called for every unit; the context decides whether the shape's text is begun anew.
            _writerContext.StartShapeText();
            // Both counts are stored in the context before anything is written, so the services
            // that run next can read them; a missing key gives 0 breaks.
            _writerContext.HardLineBreaksBeforeParagraph = GetCount(paragraphUnit, MetadataConstants.HardLineBreakBeforeParagraphMetaKey);
            _writerContext.HardLineBreaksAfterParagraph = GetCount(paragraphUnit, MetadataConstants.HardLineBreakAfterParagraphMetaKey);

            // A row is added only when the parser named one for this unit, because GetCount would
            // turn a missing index into row 0.
            if (paragraphUnit.DefaultContextContainsMetadata(MetadataConstants.CharacterPropertiesIdMetadataKey))
            {
                _shapeWriterService.AddCharacterProperties(GetCount(paragraphUnit, MetadataConstants.CharacterPropertiesIdMetadataKey));
            }

            if (paragraphUnit.DefaultContextContainsMetadata(MetadataConstants.ParagraphPropertiesIdMetadataKey))
            {
                _shapeWriterService.AddParagraphProperties(GetCount(paragraphUnit, MetadataConstants.ParagraphPropertiesIdMetadataKey));
            }

            _softAndHardLineBreakWriterService.AddHardLineBreaks(_writerContext.HardLineBreaksBeforeParagraph);
            // A structure unit is written from its source. For any other unit,
            // ActiveContentParagraphService picks which paragraph to write.
            var paragraph = paragraphUnit.IsStructure ? paragraphUnit.Source : _activeContentParagraphService.GetActiveParagraph(paragraphUnit);
            // Items are published in document order, so text, markers and placeholders land in the
            // shape in the order they appear.
            _markupDataEventsPublisher.VisitChildren(paragraph);
            _softAndHardLineBreakWriterService.AddHardLineBreaks(_writerContext.HardLineBreaksAfterParagraph);
            // Runs last, after the trailing line breaks.
            _shapeWriterService.AddInheritedCharacterPropertiesToShape();
        }

        /// <summary>
        /// Serves for row indexes as well as counts: "3" parses to 3. A missing key, text that is
        /// not an integer, or a number outside the int range all give 0.
        /// </summary>
        private static int GetCount(IParagraphUnit paragraphUnit, string metadataKey)
        {
            var value = paragraphUnit.DefaultContextContainsMetadata(metadataKey) ? paragraphUnit.GetDefaultContextMetadata(metadataKey) : null;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var count) ? count : 0;
        }
    }
}
