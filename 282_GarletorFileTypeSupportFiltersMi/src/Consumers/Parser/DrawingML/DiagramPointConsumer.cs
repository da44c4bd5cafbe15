/*
 * Tracks diagram points while their markup is read. On a start tag it builds a point from the
 * current diagram id and the tag's modelId, registers it, and makes it the drawing context's
 * current point; a point of type doc also becomes the connection-list root. On the end tag it
 * clears style formatting and resets the current point, so formatting and point state do not carry
 * into the next point.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML
{
	internal class DiagramPointConsumer
	{
		readonly DiagramParserContext _diagramParserContext;
		readonly DrawingParserContext _drawingParserContext;
		readonly DiagramConnectionListParserContext _diagramConnectionListParserContext;

		public DiagramPointConsumer(DiagramParserContext diagramParserContext, DrawingParserContext drawingParserContext,
			DiagramConnectionListParserContext diagramConnectionListParserContext)
		{
			_diagramParserContext = diagramParserContext;
			_drawingParserContext = drawingParserContext;
			_diagramConnectionListParserContext = diagramConnectionListParserContext;
		}

		public virtual void Consume(Entity entity)
		{
			// Start and end tags are tested separately, and entities of any other type pass
			// through with no effect.
			if (entity.EntityType == EntityType.StartTag)
			{
				var modelId = entity.GetAttributeValue("modelId");
				var diagramPoint = new DiagramPoint(_diagramParserContext.CurrentProcessedDiagramId, modelId);
				_diagramParserContext.AddDiagramPoint(diagramPoint);

				//if type="doc"
				var diagramPointType = entity.GetAttributeValue("type");
				// The string comparison is ordinal and case-sensitive, so only the exact value doc
				// marks the root.
				if (diagramPointType == "doc")
				{
					_diagramConnectionListParserContext.SetDiagramPointRoot(diagramPoint);
				}

				_drawingParserContext.SetCurrentProcessedDiagramPoint(diagramPoint);
			}

			if (entity.EntityType == EntityType.EndTag)
			{
				_diagramParserContext.ClearStyleFormatting();
				_drawingParserContext.ResetCurrentProcessedDiagramPointId();
			}
		}
	}
}
