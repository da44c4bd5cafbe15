/*
 * Handles each cNvPr start or empty tag of the part being written. The element is first passed to
 * the table writer for its hidden flag. Then the alternative text units stored for this
 * illustration are looked up by the drawing file path and the element's position, and when any
 * exist they replace the element's alternative text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Table;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings
{
    /// <summary>
    /// Writes the non-visual drawing properties (p:cNvPr) of an illustration with its translated
    /// alternative text, found by the part being written and the place of the element in it; and
    /// tells the table writer whether the graphic frame it belongs to is hidden.
    /// </summary>
    internal class NonVisualDrawingPropertiesRoute : IRoute<Entity>
    {
        private readonly AlternativeTextWriterContext _alternativeTextWriterContext;
        private readonly ReplaceAltTextWithTranslationService _replaceAltTextWithTranslationService;
        private readonly TableWriterService _tableWriterService;
        private readonly DrawingTextWriterContext _drawingTextWriterContext;

        public NonVisualDrawingPropertiesRoute(AlternativeTextWriterContext alternativeTextWriterContext,
            ReplaceAltTextWithTranslationService replaceAltTextWithTranslationService, TableWriterService tableWriterService,
            DrawingTextWriterContext drawingTextWriterContext)
        {
            _alternativeTextWriterContext = alternativeTextWriterContext;
            _replaceAltTextWithTranslationService = replaceAltTextWithTranslationService;
            _tableWriterService = tableWriterService;
            _drawingTextWriterContext = drawingTextWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("cNvPr") && entity.IsStartOrEmptyTag();
        }

        public void Handle(Entity entity)
        {
            // Called for every cNvPr. The table writer ignores any outside a graphic frame's
            // non-visual properties, so shapes and pictures leave the hidden table flag as it was.
            _tableWriterService.UpdateHiddenTable(entity);

            // The id pairs the current drawing file path with the element's position in that file,
            // so an element at a different position finds no units.
            var illustrationId = AltTextParagraphUnitOutputService.BuildIllustrationId(_drawingTextWriterContext.CurrentRelativeDrawingFilePath, entity.Position);
            var altTextParagraphUnits = _alternativeTextWriterContext.GetParagraphUnitsByLocation(illustrationId);
            // With no units for this illustration, the element is left as it was read.
            if (altTextParagraphUnits.Count > 0)
            {
                _replaceAltTextWithTranslationService.ReplaceWithParagraphUnitContent(entity, altTextParagraphUnits);
            }
        }
    }
}
