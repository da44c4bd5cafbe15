/*
 * Accepts the "a:fontRef" entity and every entity for which the scope context returns a previous
 * "a:fontRef" scope. It marks each accepted entity handled. Only those whose names appear in
 * DrawingFormattingConstants.SupportedColorEntities are passed on to DrawingFontReferenceConsumer.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Formatting.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
    internal class DrawingFontReferenceRoute
    {
        public DrawingFontReferenceRoute(
            EntityScopeContext entityScopeContext,
            DocxParserProcessingContext docxParserProcessingContext,
            DrawingFontReferenceConsumer drawingFontReferenceConsumer)
        {
            _entityScopeContext = entityScopeContext;
            _docxParserProcessingContext = docxParserProcessingContext;
            _drawingFontReferenceConsumer = drawingFontReferenceConsumer;
        }

        public void Handle(Entity entity)
        {
            if (!CanHandle(entity))
            {
                return;
            }

            // Marking covers every accepted entity, so an accepted name missing from
            // SupportedColorEntities is claimed here yet never consumed.
            _docxParserProcessingContext.SetEntityHandled();

            if (IsColorEntity(entity))
            {
                _drawingFontReferenceConsumer.Consume(entity);
            }
        }

        private static bool IsColorEntity(Entity entity)
        {
            return DrawingFormattingConstants.SupportedColorEntities.Contains(entity.Name);
        }

        private bool CanHandle(Entity entity)
        {
            // Either condition is enough: the entity is named "a:fontRef" itself, or PreviousScope
            // returns non-null for "a:fontRef".
            return entity.Name == "a:fontRef" || _entityScopeContext.PreviousScope("a:fontRef") != null;
        }

        private readonly EntityScopeContext _entityScopeContext;

        private readonly DocxParserProcessingContext _docxParserProcessingContext;

        private readonly DrawingFontReferenceConsumer _drawingFontReferenceConsumer;
    }
}
