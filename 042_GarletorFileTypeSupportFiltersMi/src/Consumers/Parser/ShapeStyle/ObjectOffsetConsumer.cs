/*
 * Reads the x and y attributes of an offset element as coordinates. They move the diagram point in
 * progress, or failing that the current illustration; with neither, or when either coordinate
 * fails to parse, the offset is ignored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ShapeStyle
{
    /// <summary>
    /// The offset (a:off x, y) of a shape moves the current illustration, or the diagram point being read.
    /// </summary>
    internal class ObjectOffsetConsumer
    {
        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly DrawingParserContext _drawingParserContext;

        public ObjectOffsetConsumer(IllustrationParserContext illustrationParserContext, DrawingParserContext drawingParserContext)
        {
            _illustrationParserContext = illustrationParserContext;
            _drawingParserContext = drawingParserContext;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.IsEndTag())
            {
                return;
            }

            // Both coordinates are required, so a lone x or y leaves the position as it was.
            if (!entity.TryParseCoordinate("x", out var horizontal) || !entity.TryParseCoordinate("y", out var vertical))
            {
                return;
            }

            // The diagram point takes precedence, and the return keeps the offset off the
            // illustration. The point's position is passed as int, while the illustration takes
            // the parsed values uncast.
            if (_drawingParserContext.IsAnyDiagramPointProcessed)
            {
                _drawingParserContext.SetCurrentProcessedDiagramPointPosition((int)horizontal, (int)vertical);
                return;
            }

            if (_illustrationParserContext.CurrentIllustration != null)
            {
                _illustrationParserContext.SetCurrentIllustrationPosition(horizontal, vertical);
            }
        }
    }
}
