using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables
{
    /// <summary>
    /// A table of a sheet: its part, its id and name, the cells it covers (the first row its
    /// header, unless the header row is hidden), whether it is hidden and its alternative text.
    /// </summary>
    internal class Table : IGridElementTable, ISheetElement
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public CellRange CellRange { get; set; }

        public bool IsHeaderRowHidden { get; set; }

        public bool IsHidden { get; set; }

        public string SheetRelativePath { get; set; }

        public string TableFileRelativePath { get; set; }

        public string AlternativeTextTitle { get; set; }

        public string AlternativeTextDescription { get; set; }

        public CellReference TopLeftCellReference => CellRange.StartCell;

        /// <summary>
        /// The first row of the table.
        /// </summary>
        public CellRange HeaderRange => new CellRange(CellRange.StartCell, CellRange.CellReferencesByRow(CellRange.StartCell.RowNumber).Last());

        public void AcceptVisitor(SheetVisitor visitor)
        {
            visitor.VisitTable(this);
        }
    }
}
