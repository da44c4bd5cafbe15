/*
 * A sheet element that is placed on the grid by the reference of its top-left cell.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid
{
    internal interface IGridElement : ISheetElement
    {
        CellReference TopLeftCellReference { get; }
    }
}
