/*
 * Follows a chart reference in a drawing's graphic frame. It looks up the id among the drawing
 * part's relationships, records the target as the current chart part, and parses that part
 * straight away. It depends on DrawingContext already holding the drawing part's path when the
 * reference is met.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    /// <summary>
    /// Reads the chart part a graphic frame of a drawing refers to (c:chart r:id) at once; the
    /// chart it gives becomes the graphic frame's.
    /// </summary>
    internal class ChartReferenceRoute : IRoute<Entity>
    {
        /// <summary>
        /// Matched by local name, so the prefix on r:id does not matter.
        /// </summary>
        private const string IdAttribute = "id";

        private readonly EntityScopeContext _entityScopeContext;
        private readonly DrawingContext _drawingContext;
        private readonly ChartsContext _chartsContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
        private readonly ChartParser _chartParser;

        public ChartReferenceRoute(EntityScopeContext entityScopeContext, DrawingContext drawingContext, ChartsContext chartsContext,
            RelationshipsFileProcessor relationshipsFileProcessor, ChartParser chartParser)
        {
            _entityScopeContext = entityScopeContext;
            _drawingContext = drawingContext;
            _chartsContext = chartsContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
            _chartParser = chartParser;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are left out, so each chart element triggers only one parse. The id check
            // means Handle can read the attribute without a null check.
            return entity.LocalNameIs("chart") && entity.IsStartOrEmptyTag() && entity.HasAttributeWithLocalName(IdAttribute)
                   && _entityScopeContext.HasSequenceInParents("graphicData");
        }

        public void Handle(Entity entity)
        {
            // Without a drawing path there are no relationships to resolve the id against, so the
            // reference is ignored.
            if (string.IsNullOrEmpty(_drawingContext.DrawingFilePath))
            {
                return;
            }

            var relationships = _relationshipsFileProcessor.ExtractRelationshipsForFile(_drawingContext.DrawingFilePath);
            var chartRelationship = relationships.GetRelationship(entity.GetAttributeByLocalName(IdAttribute).Value);
            // An id that is missing from the relationships, or one whose relationship has no
            // target path, leaves the chart unread.
            if (chartRelationship?.FullTargetPath == null)
            {
                return;
            }

            // Set before Parse so that the path is already in place while the chart part is read.
            _chartsContext.ChartFilePath = chartRelationship.FullTargetPath;
            _chartParser.Parse(chartRelationship.FullTargetPath);
        }
    }
}
