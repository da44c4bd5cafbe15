/*
 * Writes a translated screen tip back into a Visio shape. A paragraph unit qualifies when its
 * default context holds the screen-tip metadata key. Its text is then taken from the active
 * paragraph through the extractor. The result replaces the comment of the shape the writer context
 * currently points at.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
    internal class ScreenTipParagraphUnitConsumer : Consumer<ParagraphUnitFound>
    {
        private readonly WriterContext _writerContext;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

        public ScreenTipParagraphUnitConsumer(WriterContext writerContext, ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _writerContext = writerContext;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        /// <summary>
        /// Acceptance depends only on the metadata key in the unit's default context; the paragraph
        /// text itself is not inspected here.
        /// </summary>
        protected override bool CanConsume(ParagraphUnitFound message)
        {
            return message.ParagraphUnit.DefaultContextContainsMetadata(MetadataConstants.ShapeScreenTipMetadataKey);
        }

        protected override void Consume(ParagraphUnitFound message)
        {
            var paragraphUnit = message.ParagraphUnit;
            var targetText = _paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit);
            UpdateScreenTipProperty(targetText);
        }

        /// <summary>
        /// The whole value is overwritten rather than appended, so a later screen-tip unit for the
        /// same shape replaces an earlier one; CurrentShape must already be the shape being
        /// written.
        /// </summary>
        private void UpdateScreenTipProperty(string targetText)
        {
            //Screen tip is a string value
            _writerContext.CurrentShape.Misc.Comment.Value = targetText;
        }
    }
}
