/*
 * Follows a chart's userShapes reference to its drawing part and parses that part into the chart's
 * user shapes. The id attribute is looked up in the relationships of the chart file named in
 * ChartsContext, giving the target's full path. The DrawingContext is opened for user shapes and
 * pointed at that path before UserShapesParser runs; the shapes it gathered are then built into
 * ChartsContext and the context is closed.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;

    internal class UserShapesReferenceRoute : IRoute<Entity>
    {
        private const string IdAttribute = "id";

        private readonly DrawingContext _drawingContext;
        private readonly ChartsContext _chartsContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
        private readonly UserShapesParser _userShapesParser;

        public UserShapesReferenceRoute(DrawingContext drawingContext,
            ChartsContext chartsContext,
            RelationshipsFileProcessor relationshipsFileProcessor,
            UserShapesParser userShapesParser)
        {
            _drawingContext = drawingContext;
            _chartsContext = chartsContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
            _userShapesParser = userShapesParser;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("userShapes") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The attribute result is used directly, so the userShapes element must carry an id
            // attribute.
            var relationshipId = entity.GetAttributeByLocalName(IdAttribute).Value;

            var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_chartsContext.ChartFilePath);
            var relationship = relationships.GetRelationship(relationshipId);
            
            var fileTarget = relationship.FullTargetPath;
            ProcessDrawingFile(fileTarget);
        }

        private void ProcessDrawingFile(string filePath)
        {
            // The order is open, set path, parse, build, close; BuildUserShapes reads what the
            // parser gathered, so it must follow Parse.
            _drawingContext.OpenUserShapes();
            _drawingContext.DrawingFilePath = filePath;

            _userShapesParser.Parse(filePath);
            _chartsContext.UserShapes = _drawingContext.BuildUserShapes();

            _drawingContext.CloseUserShapes();
        }
    }
}
