/*
 * Describes where a pivot cache gets its data: a source type flag value plus an optional sheet
 * reference, cell range or table id.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables
{
    internal class PivotCacheSource
    {
        public PivotCacheSourceTypes SourceType { get; set; }

        public SheetReference SheetReference { get; set; }

        public CellRange? CellRange { get; set; }

        public string TableId { get; set; }

        public PivotCacheSource()
        {
            // A source counts as internal unless another type is assigned.
            SourceType = PivotCacheSourceTypes.Internal;
        }

        public bool IsInternal()
        {
            // This is a bit test, so IsInternal and IsExternal are true for any value that
            // includes that flag, while IsConsolidation needs an exact match with one of two
            // values.
            return (SourceType & PivotCacheSourceTypes.Internal) != 0 ;
        }

        public bool IsExternal()
        {
            return (SourceType & PivotCacheSourceTypes.External) != 0 ;
        }

        public bool IsConsolidation()
        {
            return SourceType == PivotCacheSourceTypes.InternalConsolidation
                   || SourceType == PivotCacheSourceTypes.ExternalConsolidation;
        }
    }
}
