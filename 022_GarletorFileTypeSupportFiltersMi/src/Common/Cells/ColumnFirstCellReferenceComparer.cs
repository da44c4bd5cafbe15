/*
 * Sorts cell references column by column, using the row only to order cells within the same
 * column.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells
{
    using System.Collections.Generic;

    internal class ColumnFirstCellReferenceComparer : IComparer<CellReference>
    {
        private const int LessThan = -1;
        private const int GreaterThan = 1;
        
        public int Compare(CellReference x, CellReference y)
        {
            if (x.ColumnReference < y.ColumnReference)
                return LessThan;
            if (x.ColumnReference > y.ColumnReference)
                return GreaterThan;
            // Reached only when the columns are equal, so the rows break the tie: rows 3 and 10
            // give a negative result.
            return x.RowNumber.CompareTo(y.RowNumber);
        }
    }
}
