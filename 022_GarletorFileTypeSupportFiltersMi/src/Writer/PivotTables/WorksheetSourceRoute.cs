/*
 * Records where the pivot cache being written takes its data from, and rewrites that source
 * element when it points at a range of a sheet. The element must be a start or empty
 * worksheetSource tag read while a pivot cache is current. Its attributes are tested in a fixed
 * order: an id means external data, a name means a table, and anything else means a worksheet
 * range. Only the worksheet-range case writes an element and sets IsEntityHandled, and only when
 * the sheet reference updater succeeds.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    /// <summary>
    /// Writes the worksheet source of the pivot cache being written: a range of a sheet takes the
    /// sheet's translated name and becomes the cache's source; a table source is kept by the
    /// table's name; a source in another workbook is marked external.
    /// </summary>
    internal class WorksheetSourceRoute : IRoute<Entity>
    {
        /// <summary>
        /// The rewritten worksheetSource element is written under this SpreadSheetML main
        /// namespace.
        /// </summary>
        private const string SpreadSheetMLNamespaceUri = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        private readonly PivotTableWriterContext _pivotTableWriterContext;
        private readonly WorksheetWriterContext _worksheetWriterContext;
        private readonly TableWriterContext _tableWriterContext;
        private readonly PivotSourceSheetReferenceUpdater _pivotSourceSheetReferenceUpdater;

        public WorksheetSourceRoute(PivotTableWriterContext pivotTableWriterContext, WorksheetWriterContext worksheetWriterContext,
            TableWriterContext tableWriterContext, PivotSourceSheetReferenceUpdater pivotSourceSheetReferenceUpdater)
        {
            _pivotTableWriterContext = pivotTableWriterContext;
            _worksheetWriterContext = worksheetWriterContext;
            _tableWriterContext = tableWriterContext;
            _pivotSourceSheetReferenceUpdater = pivotSourceSheetReferenceUpdater;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are not handled here. Neither is a worksheetSource read while no pivot
            // cache is current.
            return entity.LocalNameIs("worksheetSource") && entity.IsStartOrEmptyTag() && _pivotTableWriterContext.CurrentPivotCache != null;
        }

        public void Handle(Entity entity)
        {
            var pivotCache = _pivotTableWriterContext.CurrentPivotCache;
            // The id is checked before the name, so an element that has both counts as external
            // data.
            if (!string.IsNullOrEmpty(entity.GetAttributeByLocalName("id").Value))
            {
                pivotCache.Source.SourceType = PivotCacheSourceTypes.ExternalData;
                return;
            }

            // A non-empty name attribute makes the source a table, kept by that name in TableId.
            // The element is not written here and IsEntityHandled is not set.
            var tableName = entity.GetAttributeValue("name");
            if (!string.IsNullOrEmpty(tableName))
            {
                pivotCache.Source.SourceType = PivotCacheSourceTypes.InternalTable;
                pivotCache.Source.TableId = tableName;
                return;
            }

            pivotCache.Source.SourceType = PivotCacheSourceTypes.InternalWorksheet;
            // The updater works on a clone, so the entity that was read is left unchanged.
            var writtenEntity = entity.Clone();
            // When the updater fails, the source type stays InternalWorksheet. Nothing is written
            // and IsEntityHandled is not set by this route.
            if (_pivotSourceSheetReferenceUpdater.TryUpdateSheetReferenceAndSetCacheSource(writtenEntity, pivotCache))
            {
                _pivotTableWriterContext.IsEntityHandled = true;
                _pivotTableWriterContext.MarkupWriter.WriteEntity(writtenEntity, SpreadSheetMLNamespaceUri);
            }
        }
    }
}
