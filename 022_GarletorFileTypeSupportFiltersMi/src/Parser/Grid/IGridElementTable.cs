/*
 * A grid element with a header row range and a hidden flag for that header row, which callers can
 * change after creation.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid
{
    internal interface IGridElementTable : IGridElement
    {
        CellRange HeaderRange { get; }

        bool IsHeaderRowHidden { get; set; }
    }
}
