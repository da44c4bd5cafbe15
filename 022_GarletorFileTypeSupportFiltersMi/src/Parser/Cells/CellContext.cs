/*
 * Holds the cell currently being parsed, replaced through SetCurrentCell and read by other routes,
 * plus the references stored as color-marked that IsColorMarkedCell later checks; Reset clears
 * both.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells
{
    using System.Collections.Generic;
    using Grid;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

    internal class CellContext
    {
        /// <summary>
        /// A plain list, so storing a reference twice keeps both entries, and each lookup scans the
        /// whole list.
        /// </summary>
        private readonly List<CellReference> _colorMarkedCells;

        public CellContext()
        {
            Cell = new Cell();
            _colorMarkedCells = new List<CellReference>();
        }

        public Cell Cell { get; private set; }

        public void SetCurrentCell(Cell cell)
        {
            Cell = cell;
        }

        public void StoreColorMarkedCell(CellReference cellReference)
        {
            _colorMarkedCells.Add(cellReference);
        }

        public bool IsColorMarkedCell(CellReference cellReference)
        {
            return _colorMarkedCells.Contains(cellReference);
        }

        public void Reset()
        {
            Cell = new Cell();
            _colorMarkedCells.Clear();
        }
    }
}
