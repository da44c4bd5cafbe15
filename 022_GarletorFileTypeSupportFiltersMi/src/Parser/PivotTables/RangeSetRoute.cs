/*
 * Marks the current pivot table's cache source as an external consolidation when a rangeSet
 * opening tag carries a non-empty id attribute.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    internal class RangeSetRoute : IRoute<Entity>
    {
        private const string IdAttribute = "id";

        private readonly PivotTableParserContext _pivotTableParserContext;

        public RangeSetRoute(PivotTableParserContext pivotTableParserContext)
        {
            _pivotTableParserContext = pivotTableParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are rejected, so the check runs only on the opening tag of each rangeSet
            // element.
            if(!entity.LocalNameIs("rangeSet") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            var idAttribute = entity.GetAttributeByLocalName(IdAttribute);
            var id          = idAttribute.Value;

            // An empty id leaves the source type unchanged. Any non-empty id, such as "rId1",
            // switches it to ExternalConsolidation.
            if(!String.IsNullOrEmpty(id))
            {
                var pivotTable = _pivotTableParserContext.CurrentPivotTable;
                pivotTable.PivotCache.Source.SourceType = PivotCacheSourceTypes.ExternalConsolidation;
            }
        }
    }
}
