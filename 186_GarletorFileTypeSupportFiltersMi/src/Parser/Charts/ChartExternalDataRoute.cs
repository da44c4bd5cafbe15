/*
 * Sets the chart context's UsesDataFromExternalFile flag from the relationship that an
 * externalData element names. The relationship is looked up in the relationships of the chart part
 * whose path ChartReferenceRoute stored in the context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    /// <summary>
    /// Reads where a chart's data comes from (c:externalData r:id): a workbook outside the
    /// presentation, or one embedded in it.
    /// </summary>
    internal class ChartExternalDataRoute : IRoute<Entity>
    {
        private const string IdAttribute = "id";

        private readonly ChartsContext _chartsContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

        public ChartExternalDataRoute(ChartsContext chartsContext, RelationshipsFileProcessor relationshipsFileProcessor)
        {
            _chartsContext = chartsContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("externalData") && entity.IsStartOrEmptyTag();
        }

        public void Handle(Entity entity)
        {
            var relationshipId = entity.GetAttributeByLocalName(IdAttribute).Value;
            // Without an id or a chart path the flag is left as it is, which is false after
            // PrepareNewChart.
            if (string.IsNullOrEmpty(relationshipId) || string.IsNullOrEmpty(_chartsContext.ChartFilePath))
            {
                return;
            }

            var relationship = _relationshipsFileProcessor.ExtractRelationshipsForFile(_chartsContext.ChartFilePath).GetRelationship(relationshipId);
            // True only when the relationship exists and its TargetMode is external; a missing
            // relationship or an internal target, such as an embedded workbook, gives false.
            _chartsContext.UsesDataFromExternalFile = relationship != null
                && relationship.TargetMode == RelationshipsConstants.ExternalTargetModeAttributeValue;
        }
    }
}
