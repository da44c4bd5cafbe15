/*
 * Exposes the range of cells a hyperlink covers, which can span more than one cell.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Hyperlinks
{
    internal interface IHyperlinkReference
    {
        CellRange CoveredCells { get; }
    }
}
