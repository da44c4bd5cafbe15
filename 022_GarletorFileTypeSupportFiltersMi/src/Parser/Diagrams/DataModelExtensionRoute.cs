/*
 * Handles the opening dataModelExt element of a diagram data model. It reads the relId attribute,
 * looks that id up among the relationships of the diagram being parsed, and parses the drawing
 * part that the relationship targets with DiagramDrawingParser.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
    internal class DataModelExtensionRoute : IRoute<Entity>
    {
        private readonly DiagramContext _diagramContext;
        private readonly DiagramDrawingParser _diagramDrawingParser;

        public DataModelExtensionRoute(DiagramContext diagramContext, DiagramDrawingParser diagramDrawingParser)
        {
            _diagramContext = diagramContext;
            _diagramDrawingParser = diagramDrawingParser;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are refused, so only the start tag triggers parsing of the drawing.
            if (!entity.LocalNameIs(DiagramConstants.DataModelExtensionTag) || entity.IsEndTag())
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            var relId = entity.GetAttributeValue("relId");
            // A missing or empty relId leaves the drawing unparsed, without any error.
            if (string.IsNullOrEmpty(relId))
                return;

            // CurrentDiagramRelationships must be set for this diagram beforehand; an id that has
            // no relationship is skipped.
            var diagramDrawingsRelationship = _diagramContext.CurrentDiagramRelationships.GetRelationship(relId);
            if (diagramDrawingsRelationship != null)
            {
                var filePath = diagramDrawingsRelationship.FullTargetPath;
                _diagramDrawingParser.Parse(filePath);
            }
        }
    }
}
