/*
 * Copies the pivot table name and tab id of a slicer cache from a pivotTable start or empty tag
 * into the cache definition that SlicerParserContext holds as current. CanHandle accepts the
 * element only while such a definition exists, so that definition must be set before the
 * pivotTable element arrives.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
    /// <summary>
    /// Reads the pivot table a slicer cache filters (pivotTable name tabId) into the cache
    /// definition being read.
    /// </summary>
    internal class PivotTableSlicerCacheDefinitionRoute : IRoute<Entity>
    {
        private readonly SlicerParserContext _slicerParserContext;

        public PivotTableSlicerCacheDefinitionRoute(SlicerParserContext slicerParserContext)
        {
            _slicerParserContext = slicerParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // The null check is what lets Handle use CurrentCacheDefinition without a guard of its
            // own. A pivotTable element seen while no definition is current is not handled by this
            // route.
            return entity.LocalNameIs(SlicerConstants.PivotTableSlicerTag) && entity.IsStartOrEmptyTag()
                   && _slicerParserContext.CurrentCacheDefinition != null;
        }

        public void Handle(Entity entity)
        {
            var cacheDefinition = _slicerParserContext.CurrentCacheDefinition;
            cacheDefinition.PivotTableName = entity.GetAttributeValue(SlicerConstants.PivotTableNameAttribute);
            cacheDefinition.PivotTableSheetId = entity.GetAttributeValue(SlicerConstants.SlicerCacheTabIdAttribute);
        }
    }
}
