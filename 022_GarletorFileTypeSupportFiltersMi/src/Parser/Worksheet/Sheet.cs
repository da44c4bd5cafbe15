/*
 * Holds the state of one worksheet being parsed: its reference, a SheetGrid built with the
 * supplied cell comparer, and the hidden column and row definitions. It also has read-position and
 * right-to-left properties that callers set. Hidden definitions only accumulate through the Mark
 * methods, and every query scans them linearly with Any. A cell counts as hidden when any hidden
 * column definition or any hidden row definition contains it.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	internal class Sheet
	{
		private readonly SheetReference _reference;

		private readonly SheetGrid _grid;

		private readonly List<ColumnDefinition> _hiddenColumns;

		private readonly List<RowDefinition> _hiddenRows;

		public int LastReadRowId { get; set; }

		public CellReference LastReadCellReference { get; set; }

		public SheetReference Reference => _reference;

		public SheetGrid Grid => _grid;

		public bool IsRightToLeft { get; set; }

		public Sheet(SheetReference reference, IComparer<CellReference> cellReferenceComparer)
		{
			_reference = reference;
			_grid = new SheetGrid(cellReferenceComparer);
			_hiddenColumns = new List<ColumnDefinition>();
			_hiddenRows = new List<RowDefinition>();
			LastReadRowId = 0;
		}

		public Sheet(IComparer<CellReference> cellReferenceComparer)
			: this(new SheetReference(), cellReferenceComparer)
		{
		}

		public void MarkHiddenColumn(ColumnDefinition columnDefinition)
		{
			_hiddenColumns.Add(columnDefinition);
		}

		public void MarkHiddenRow(RowDefinition rowDefinition)
		{
			_hiddenRows.Add(rowDefinition);
		}

		public bool IsHiddenCell(CellReference cellReference)
		{
			// The column check runs first, and the row check is skipped if the column check
			// already matched; empty lists give false.
			return CellIsContainedInHiddenColumn(cellReference) || CellIsContainedInHiddenRow(cellReference);
		}

		public bool IsHiddenColumn(ColumnReference columnReference)
		{
			return _hiddenColumns.Any((ColumnDefinition c) => c.ContainsHiddenColumn(columnReference));
		}

		public bool IsHiddenRow(int rowNumber)
		{
			return _hiddenRows.Any((RowDefinition c) => c.ContainsHiddenRow(rowNumber));
		}

		public bool IsCellATableColumnHeader(CellReference cellReference)
		{
			List<CellRange> tableHeaderRangeForRow = _grid.GetTableHeaderRangeForRow(cellReference.RowNumber);
			// A null result from the grid is treated as meaning the cell is not a table header.
			if (tableHeaderRangeForRow == null)
			{
				return false;
			}
			return tableHeaderRangeForRow.Any((CellRange range) => range.Contains(cellReference));
		}

		private bool CellIsContainedInHiddenRow(CellReference cellReference)
		{
			return _hiddenRows.Any((RowDefinition rd) => rd.ContainsHiddenCell(cellReference));
		}

		private bool CellIsContainedInHiddenColumn(CellReference cellReference)
		{
			return _hiddenColumns.Any((ColumnDefinition cd) => cd.ContainsHiddenCell(cellReference));
		}
	}
}
