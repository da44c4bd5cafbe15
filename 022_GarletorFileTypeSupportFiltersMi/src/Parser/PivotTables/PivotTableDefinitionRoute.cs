/*
 * Fills in the current pivot table from a pivotTableDefinition element that is not under ext. On
 * the start tag it stores the converted name, then resolves the cacheId to a pivot cache
 * definition relationship and parses that cache definition file the first time the relationship is
 * seen. On the end tag it sets the hidden flag from the visibility of the table's location range.
 * The cacheId map and the processed list live in the shared PivotTableParserContext. A cacheId
 * that was not added there beforehand skips the whole cache step.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    internal class PivotTableDefinitionRoute : IRoute<Entity>
    {
        private const string NameAttribute = "name";

        private readonly EntityScopeContext _entityScopeContext;
        private readonly PivotTableParserContext _pivotTableParserContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;
        private readonly PivotCacheDefinitionParser _pivotCacheDefinitionParser;
        private readonly CellRangeVisibilityChecker _cellRangeVisibilityChecker;

        public PivotTableDefinitionRoute(EntityScopeContext entityScopeContext,
            PivotTableParserContext pivotTableParserContext,
            XlsxTextConversionService xlsxTextConversionService,
            PivotCacheDefinitionParser pivotCacheDefinitionParser,
            CellRangeVisibilityChecker cellRangeVisibilityChecker)
        {
            _entityScopeContext = entityScopeContext;
            _pivotTableParserContext = pivotTableParserContext;
            _xlsxTextConversionService = xlsxTextConversionService;
            _pivotCacheDefinitionParser = pivotCacheDefinitionParser;
            _cellRangeVisibilityChecker = cellRangeVisibilityChecker;
        }

        /// <summary>
        /// Uses the same test as the dispatch route, so both start and end tags reach Handle.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("pivotTableDefinition"))
            {
                return false;
            }

            if (_entityScopeContext.HasParents(entity, "ext"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // By the end tag the location child has been read, so Location holds the range that
            // PivotTableLocationRoute set from its ref attribute.
            if (entity.IsEndTag())
            {
                PivotTable pivotTable = _pivotTableParserContext.CurrentPivotTable;
                // The range's start and end cells are checked together, for example A3 and C20 for
                // a location of A3:C20.
                pivotTable.IsHidden = _cellRangeVisibilityChecker.IsCellRangeHidden(pivotTable.Location.StartCell, pivotTable.Location.EndCell);
                return;
            }

            // The name is stored before the cache is processed, so it is already set on the pivot
            // table while the cache definition is parsed.
            ExtractPivotTableName(entity);
            ProcessPivotCacheDefinition(entity);
        }

        private void ExtractPivotTableName(Entity entity)
        {
            PivotTable pivotTable = _pivotTableParserContext.CurrentPivotTable;

            pivotTable.Name = _xlsxTextConversionService.ConvertForwardForAttributeValue(entity.GetAttributeValue(NameAttribute));
        }

        private void ProcessPivotCacheDefinition(Entity entity)
        {
            // The cacheId links to a relationship that was registered earlier through
            // AddPivotCacheDefinitionRelationship.
            string cacheId = entity.GetAttributeValue("cacheId");

            if (!_pivotTableParserContext.TryGetPivotCacheDefinitionRelationship(cacheId, out var cacheRelationship))
            {
                // With an unknown cacheId, the cache path stays unset and no cache file is parsed
                // for this table.
                return;
            }

            // The relative target is recorded even when the cache file was already parsed, so
            // every pivot table sharing a cache gets the path.
            _pivotTableParserContext.CurrentPivotTable.PivotCache.PivotCacheDefinitionFileRelativePath = cacheRelationship.Target;

            ProcessPivotCacheDefinitionFile(cacheRelationship);
        }

        private void ProcessPivotCacheDefinitionFile(Relationship cacheRelationship)
        {
            // Several pivot tables can share one cache. For example, with two tables using cacheId
            // 1, the first parses the file and the second only records the path. The relationship
            // is marked only after Parse returns, so a parse that throws leaves it unmarked.
            if (!_pivotTableParserContext.IsPivotCacheDefinitionRelationshipProcessed(cacheRelationship))
            {
                _pivotCacheDefinitionParser.Parse(cacheRelationship.FullTargetPath);
                _pivotTableParserContext.MarkPivotCacheDefinitionRelationshipAsProcessed(cacheRelationship);
            }
        }
    }
}
