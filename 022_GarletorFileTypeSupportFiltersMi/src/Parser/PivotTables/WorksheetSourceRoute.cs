/*
 * Sorts the worksheetSource element of the current pivot table's cache into one of three kinds. A
 * relationship id wins over a table name, and a table name wins over a sheet range. The route
 * matches only start or empty tags, so an end tag never reaches Handle. Each match writes into the
 * cache source held by the shared parser context, which must already have a current pivot table.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    /// <summary>
    /// Reads the worksheet source of a pivot cache: a range of a sheet of the workbook (ref and
    /// sheet) or a table (name). A source with a relationship is in another workbook.
    /// </summary>
    internal class WorksheetSourceRoute : IRoute<Entity>
    {
        private readonly PivotTableParserContext _pivotTableParserContext;

        public WorksheetSourceRoute(PivotTableParserContext pivotTableParserContext)
        {
            _pivotTableParserContext = pivotTableParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("worksheetSource") && entity.IsStartOrEmptyTag();
        }

        public void Handle(Entity entity)
        {
            var source = _pivotTableParserContext.CurrentPivotTable.PivotCache.Source;
            if (!string.IsNullOrEmpty(entity.GetAttributeByLocalName("id").Value))
            {
                source.SourceType = PivotCacheSourceTypes.ExternalData;
                // An external source records only its type. Its table, range and sheet are not
                // read.
                return;
            }

            var tableName = entity.GetAttributeValue("name");
            if (!string.IsNullOrEmpty(tableName))
            {
                source.SourceType = PivotCacheSourceTypes.InternalTable;
                source.TableId = tableName;
                return;
            }

            // The type is set before ref is parsed. A missing or unparsable ref still gives an
            // internal worksheet source, only without a cell range.
            source.SourceType = PivotCacheSourceTypes.InternalWorksheet;
            if (CellRange.TryParse(entity.GetAttributeValue("ref"), out var cellRange))
            {
                source.CellRange = cellRange;
            }

            var sheetName = entity.GetAttributeValue("sheet");
            // Without a sheet name, SheetReference keeps whatever it held before.
            if (!string.IsNullOrEmpty(sheetName))
            {
                source.SheetReference = new SheetReference { Name = sheetName };
            }
        }
    }
}
