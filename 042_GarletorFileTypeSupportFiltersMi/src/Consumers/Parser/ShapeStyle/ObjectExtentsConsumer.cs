/*
 * Reads the cx and cy attributes of an extent element as a width and height and gives them to
 * whatever is being read. A diagram point in progress takes precedence; otherwise the size goes to
 * the current illustration, and with neither the size is dropped.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.ShapeStyle
{
    /// <summary>
    /// The extents (a:ext cx, cy) of a shape are the size of the current illustration, or of the diagram point being read.
    /// </summary>
    internal class ObjectExtentsConsumer
    {
        private readonly IllustrationParserContext _illustrationParserContext;
        private readonly DrawingParserContext _drawingParserContext;

        public ObjectExtentsConsumer(IllustrationParserContext illustrationParserContext, DrawingParserContext drawingParserContext)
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

            // Both attributes must parse. An element with only cx or only cy changes nothing, so
            // no half-set size reaches either context.
            if (!entity.TryParseExtentValue("cx", out var width) || !entity.TryParseExtentValue("cy", out var height))
            {
                return;
            }

            // A diagram point being processed wins even when an illustration is also current, and
            // the return keeps the same size from also being applied to that illustration.
            if (_drawingParserContext.IsAnyDiagramPointProcessed)
            {
                _drawingParserContext.SetCurrentProcessedDiagramPointPosition(height: (int)height, width: (int)width);
                return;
            }

            if (_illustrationParserContext.CurrentIllustration != null)
            {
                _illustrationParserContext.SetCurrentIllustrationPosition(height: (int)height, width: (int)width);
            }
        }
    }
}
