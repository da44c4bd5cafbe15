/*
 * Marks the current pivot cache as an internal consolidation. On an opening consolidation tag, it
 * sets SourceType on CurrentPivotCache.Source in the shared PivotTableWriterContext to
 * PivotCacheSourceTypes.InternalConsolidation.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    internal class ConsolidationRoute : IRoute<Entity>
    {
        private readonly PivotTableWriterContext _pivotTableWriterContext;

        public ConsolidationRoute(PivotTableWriterContext pivotTableWriterContext)
        {
            _pivotTableWriterContext = pivotTableWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("consolidation") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // CurrentPivotCache and its Source must already be set on the context. The value is
            // written into that shared object rather than returned.
            var pivotCacheSource = _pivotTableWriterContext.CurrentPivotCache.Source;
            pivotCacheSource.SourceType = PivotCacheSourceTypes.InternalConsolidation;
        }
    }
}
