/*
 * Brackets the parsing of one diagram. The opening dataModel tag resets DiagramContext to empty
 * point and connection lists, and the closing tag builds a Diagram from what was collected and
 * hands it to DrawingContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
    internal class DataModelRoute : IRoute<Entity>
    {
        private readonly DiagramContext _diagramContext;
        private readonly DrawingContext _drawingContext;

        public DataModelRoute(DiagramContext diagramContext, DrawingContext drawingContext)
        {
            _diagramContext = diagramContext;
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs(DiagramConstants.DataModelTag))
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            // An entity that is neither a start nor an end tag falls through both branches and
            // changes nothing.
            if (entity.IsStartTag())
            {
                _diagramContext.PrepareNewDiagram();
            }
            else if (entity.IsEndTag())
            {
                // Every point built between the two tags ends up in this diagram.
                var diagram = _diagramContext.BuildDiagram();
                _drawingContext.SetDiagram(diagram);
            }
        }
    }
}
