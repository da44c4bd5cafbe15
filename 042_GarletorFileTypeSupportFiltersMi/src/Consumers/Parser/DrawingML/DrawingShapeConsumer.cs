/*
 * Tracks which diagram point is being parsed while a drawing shape element is open. On a start tag
 * it builds a DiagramPoint from three sources: the shape's "modelId" attribute, the diagram id
 * that DiagramParserContext is processing, and the current illustration's position. It stores that
 * point in DrawingParserContext, and on an end tag it clears the point. The diagram and
 * illustration contexts must already be set when a shape start tag arrives.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML
{
    internal class DrawingShapeConsumer 
    {
		readonly DiagramParserContext _diagramParserContext;
		readonly DrawingParserContext _drawingParserContext;
		readonly IllustrationParserContext _newIllustrationParserContext;

		public DrawingShapeConsumer(
			DiagramParserContext diagramParserContext,
			DrawingParserContext drawingParserContext,
			IllustrationParserContext newIllustrationParserContext)
		{
			_diagramParserContext = diagramParserContext;
			_drawingParserContext = drawingParserContext;
			_newIllustrationParserContext = newIllustrationParserContext;
		}

		public virtual void Consume(Entity entity)
        {
            if (entity.IsStartTag())
            {
                string id = entity.GetAttributeValue("modelId");
                // A new IllustrationPosition is constructed from the current illustration's
                // position, so the diagram point holds its own position instance rather than the
                // illustration's object.
                IllustrationPosition position = new IllustrationPosition(_newIllustrationParserContext.CurrentIllustration.Position);

                _drawingParserContext.SetCurrentProcessedDiagramPoint(new DiagramPoint()
                {
                    DiagramId = _diagramParserContext.CurrentProcessedDiagramId,
                    Id = id,
                    Position = position
                });
            }
            if (entity.IsEndTag())
            {
                // Clearing the point on the end tag keeps a later entity from being attributed to
                // a shape that has already closed.
                _drawingParserContext.ResetCurrentProcessedDiagramPointId();
            }
        }
    }
}
