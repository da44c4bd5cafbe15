/*
 * Writes translated text back into a drawing's markup, one paragraph unit at a time.
 * DrawingTextWriterRoute takes an entity only while DrawingWriterContext holds a current drawing
 * text paragraph unit and the entity's position lies within that unit's start and end positions.
 * At the start entity it writes the unit's content to the context's MarkupWriter. Legend units get
 * their extracted text converted back. Other units get content built by the markup data visitor.
 * At the end entity it advances the context to the next unit.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
    using Core;
    using Core.Context;
    using Core.Infrastructure.Extensions;
    using Core.Infrastructure.MarkupReader;
    using Core.Services;
    using Framework.BilingualApi;
    using Framework.NativeApi;
    using Core.Routes;
    using ExcelCommon = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;

    internal class DrawingTextWriterRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly DrawingWriterContext _drawingWriterContext;
        private readonly ActiveContentParagraphService _activeContentParagraphService;
        private readonly DrawingTextMarkupDataVisitor _drawingTextMarkupDataVisitor;
        private readonly CommonTextExtractorVisitor _textExtractorVisitor;
        private readonly ExcelCommon.Text.XlsxTextConversionService _xlsxTextConversionService;

        public DrawingTextWriterRoute
        (
            DispatchContext dispatchContext,
            DrawingWriterContext drawingWriterContext,
            ActiveContentParagraphService activeContentParagraphService,
            DrawingTextMarkupDataVisitor drawingTextMarkupDataVisitor,
            CommonTextExtractorVisitor textExtractorVisitor,
            ExcelCommon.Text.XlsxTextConversionService xlsxTextConversionService
        )
        {
            _dispatchContext = dispatchContext;
            _drawingWriterContext = drawingWriterContext;
            _activeContentParagraphService = activeContentParagraphService;
            _drawingTextMarkupDataVisitor = drawingTextMarkupDataVisitor;
            _textExtractorVisitor = textExtractorVisitor;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        /// <summary>
        /// Checks only that a current unit exists, whatever the entity; position filtering is left
        /// to Handle.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (_drawingWriterContext.CurrentDrawingTextParagraphUnit == null)
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Reads both positions with Value, so they are expected to be set whenever CanHandle
            // has found a current unit.
            var paragraphUnitStartsAt = _drawingWriterContext.CurrentDrawingTextParagraphUnitStartPosition.Value;
            var paragraphUnitEndsAt = _drawingWriterContext.CurrentDrawingTextParagraphUnitEndPosition.Value;
            var entityPosition = entity.Position;
            // An entity outside the range returns without being marked handled, e.g. with a unit
            // spanning 10 to 14, entities at 9 and 15 stay unclaimed here.
            if (EntityIsOutsideOfParagraphUnit(entityPosition, paragraphUnitStartsAt, paragraphUnitEndsAt))
            {
                return;
            }

            // Every entity from start to end inclusive is marked handled, but only the start
            // entity writes anything; in the 10 to 14 example, 11 to 13 are consumed silently.
            _dispatchContext.SetEntityHandled();

            if (ParagraphUnitStartsAtEntity(paragraphUnitStartsAt, entityPosition))
            {
                var paragraphUnit = _drawingWriterContext.CurrentDrawingTextParagraphUnit;
                if (paragraphUnit.GetDefaultContextMetadata("IsLegendElement") != null)
                {
                    // ReplaceLegendElement advances to the next unit itself, so returning here
                    // skips the end check below and the unit is not advanced twice.
                    ReplaceLegendElement();
                    return;
                }
                ReplaceWithParagraphUnitContent();
            }

            if (ParagraphUnitEndsAtEntity(paragraphUnitEndsAt, entityPosition))
            {
                // Advancing only at the end entity keeps the block current while its inner
                // entities are consumed. When start and end are the same position, the block
                // advances here right after its content is written.
                _drawingWriterContext.MoveToNextDrawingTextParagraphUnit();
            }
        }

        /// <summary>
        /// Writes the legend paragraph's current plain text instead of rebuilding markup from the
        /// paragraph.
        /// </summary>
        private void ReplaceLegendElement()
        {
            var paragraphUnit = _drawingWriterContext.CurrentDrawingTextParagraphUnit;
            var paragraph = _activeContentParagraphService.GetActiveParagraph(paragraphUnit);

            // Note: We attempt to extract the old text from the paragraph here.
            // Not pretty, but a) necessary, and b) low-risk because it only happens when handling entities.
            var currentText = _textExtractorVisitor.ExtractText(paragraph);

            // The extracted text is passed through ConvertBackward before writing, and this is the
            // only place in this class that uses the conversion service.
            _drawingWriterContext.MarkupWriter.Write(_xlsxTextConversionService.ConvertBackward(currentText));
            _drawingWriterContext.MoveToNextDrawingTextParagraphUnit();
        }

        private void ReplaceWithParagraphUnitContent()
        {
            var paragraphUnit = _drawingWriterContext.CurrentDrawingTextParagraphUnit;
            var paragraph = _activeContentParagraphService.GetActiveParagraph(paragraphUnit);
            // The unit's default context metadata is passed along with the active paragraph so the
            // visitor can build the replacement markup.
            var replacementText = _drawingTextMarkupDataVisitor.BuildDrawingTextContent(paragraph, paragraphUnit.DefaultContext().MetaData);
            _drawingWriterContext.MarkupWriter.Write(replacementText);
        }

        private static bool EntityIsOutsideOfParagraphUnit(int position,
                                                           int paragraphUnitStartsAt,
                                                           int paragraphUnitEndsAt)
        {
            // Both bounds are inclusive, so an entity exactly at the start or end position counts
            // as inside.
            return position < paragraphUnitStartsAt || position > paragraphUnitEndsAt;
        }

        private static bool ParagraphUnitStartsAtEntity(int paragraphUnitStartsAt, int entityPosition)
        {
            return paragraphUnitStartsAt == entityPosition;
        }

        private static bool ParagraphUnitEndsAtEntity(int paragraphUnitEndsAt, int entityPosition)
        {
            return paragraphUnitEndsAt == entityPosition;
        }
    }
}
