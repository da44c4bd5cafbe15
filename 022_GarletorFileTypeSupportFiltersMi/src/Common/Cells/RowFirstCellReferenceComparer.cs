/*
 * Orders cell references row by row, then by column number within a row, so a sort yields
 * left-to-right, top-to-bottom order.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells
{
    internal class RowFirstCellReferenceComparer : IComparer<CellReference>
    {
        private const int LessThan = -1;
        private const int GreaterThan = 1;

        public int Compare(CellReference x, CellReference y)
        {
            if (x.RowNumber < y.RowNumber)
            {
                return LessThan;
            }
            if (x.RowNumber > y.RowNumber)
            {
                return GreaterThan;
            }

            // Only the sign of the result matters here: B1 sorts before A2, and A1 sorts before
            // B1.
            return x.ColumnReference.Number.CompareTo(y.ColumnReference.Number);
        }
    }
}
