/*
 * Records one row number and whether that row is hidden. Both public checks return true only when
 * the given row, or the given cell's row, equals the stored number and the hidden flag is set. A
 * definition with the flag unset never matches.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	internal class RowDefinition
	{
		private readonly int _rowNumber;

		private readonly bool _isHidden;

		public RowDefinition(int rowNumber, bool isHidden)
		{
			_rowNumber = rowNumber;
			_isHidden = isHidden;
		}

		public bool ContainsHiddenCell(CellReference cellReference)
		{
			return ContainsCell(cellReference) && _isHidden;
		}

		public bool ContainsHiddenRow(int rowNumber)
		{
			return ContainsRow(rowNumber) && _isHidden;
		}

		private bool ContainsRow(int rowNumber)
		{
			return _rowNumber == rowNumber;
		}

		private bool ContainsCell(CellReference cellReference)
		{
			return ContainsRow(cellReference.RowNumber);
		}
	}
}
