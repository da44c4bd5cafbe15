/*
 * Builds a diagram point for each point element of a diagram data model and tracks it while the
 * element's children are parsed. On a start tag it creates the point from the modelId attribute
 * and from the diagram id and data model path held in the diagram context. It registers the point,
 * marks it as the connection list root when its type is doc, and makes it the drawing context's
 * current point. On the end tag it drops the point if nothing was collected for it, then clears
 * style formatting and the current point id.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML
{
    internal class DiagramPointConsumer
    {
        private readonly DiagramParserContext _diagramParserContext;
        private readonly DrawingParserContext _drawingParserContext;
        private readonly DiagramConnectionListParserContext _diagramConnectionListParserContext;

        public DiagramPointConsumer(DiagramParserContext diagramParserContext,
                                    DrawingParserContext drawingParserContext,
                                    DiagramConnectionListParserContext diagramConnectionListParserContext)
        {
            _diagramParserContext = diagramParserContext;
            _drawingParserContext = drawingParserContext;
            _diagramConnectionListParserContext = diagramConnectionListParserContext;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.EntityType == EntityType.StartTag)
            {
                var diagramPointId = entity.GetAttributeValue("modelId");

                // DiagramRelationship must already be set on the diagram context, or reading its
                // DataModel fails here.
                var diagramPoint = new DiagramPoint
                {
                    Id = diagramPointId,
                    DiagramId = _diagramParserContext.CurrentProcessedDiagramId,
                    IllustrationType = IllustrationType.DiagramPoint,
                    DataModelFileRelativePath = _diagramParserContext.DiagramRelationship.DataModel
                };

                _diagramParserContext.AddDiagramPoint(diagramPoint);

                var diagramType = entity.GetAttributeValue("type");
                // Only a type attribute of exactly doc makes this point the root. Any other or
                // missing type leaves the root as it was.
                if (diagramType == "doc")
                {
                    _diagramConnectionListParserContext.SetDiagramPointRoot(diagramPoint);
                }

                _drawingParserContext.SetCurrentProcessedDiagramPoint(diagramPoint);
            }

            if (entity.EntityType == EntityType.EndTag)
            {
                // The check reads the last added point, which is the one created by the matching
                // start tag only as long as no other point was added in between.
                if (!_diagramParserContext.LastAddedDiagramPoint.HasData)
                {
                    _diagramParserContext.RemoveEmptyDiagramPoint();
                }
                _diagramParserContext.ClearStyleFormatting();
                _drawingParserContext.ResetCurrentProcessedDiagramPointId();
            }
        }
    }
}
