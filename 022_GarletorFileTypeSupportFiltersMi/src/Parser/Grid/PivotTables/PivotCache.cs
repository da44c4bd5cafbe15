using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables
{
    /// <summary>
    /// The cache a pivot table is built from: its definition part, its source and the number of
    /// its cache fields. The fields of a source range are its columns, each named by the cell of
    /// the range's first row.
    /// </summary>
    internal class PivotCache
    {
        public PivotCache()
        {
            Source = new PivotCacheSource();
        }

        public PivotCacheSource Source { get; set; }

        public string PivotCacheDefinitionFileRelativePath { get; set; }

        public int CacheFieldsCount { get; private set; }

        public void IncrementCacheFieldsCount()
        {
            CacheFieldsCount++;
        }

        /// <summary>
        /// The cell that names the cache field at the index: in the first row of the source range,
        /// the index-th column from its first; false without a source range or outside it.
        /// </summary>
        public bool TryGetCellForCacheFieldAtIndex(int cacheFieldIndex, out CellReference cellReference)
        {
            cellReference = default(CellReference);
            if (cacheFieldIndex < 0 || !Source.CellRange.HasValue)
            {
                return false;
            }

            var range = Source.CellRange.Value;
            var columnNumber = range.StartCell.ColumnReference.Number + cacheFieldIndex;
            if (columnNumber > range.EndCell.ColumnReference.Number)
            {
                return false;
            }

            cellReference = new CellReference(new ColumnReference(columnNumber), range.StartCell.RowNumber);
            return true;
        }
    }
}
