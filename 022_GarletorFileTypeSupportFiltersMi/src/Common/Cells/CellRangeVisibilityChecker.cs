/*
 * Decides whether a rectangular cell range is hidden by asking the parser context about each row
 * and column in it. A range counts as hidden when every column in it is hidden or every row in it
 * is hidden, and each scan stops at the first visible one.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

    internal class CellRangeVisibilityChecker
    {
        private readonly ExcelParserContext _excelParserContext;

        public CellRangeVisibilityChecker(ExcelParserContext excelParserContext)
        {
            _excelParserContext = excelParserContext;
        }

        public bool IsCellRangeHidden(CellReference first, CellReference last)
        {
            return AreColumnsInRangeHidden(first, last) || AreRowsInRangeHidden(first, last);
        }

        public bool AreRowsInRangeHidden(CellReference first, CellReference last)
        {
            var row = first.RowNumber;

            // The do-while always tests the first row, so a reversed range checks only that row:
            // first row 5 and last row 3 test row 5, then 6 <= 3 ends the loop.
            do
            {
                if (!_excelParserContext.IsHiddenRow(row))
                    return false;
                row++;
            } while (row <= last.RowNumber);

            return true;
        }

        private bool AreColumnsInRangeHidden(CellReference first, CellReference last)
        {
            var columnReference = first.ColumnReference;

            do
            {
                if (!_excelParserContext.IsHiddenColumn(columnReference))
                    return false;
                columnReference = columnReference.Next();
            } while (columnReference <= last.ColumnReference);

            return true;
        }
    }
}
