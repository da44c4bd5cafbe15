using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	/// <summary>
	/// A column definition of a worksheet (a col element): the columns it spans, from the first
	/// to the last, and whether they are hidden.
	/// </summary>
	internal class ColumnDefinition
	{
		private readonly ColumnReference _firstColumn;

		private readonly ColumnReference _lastColumn;

		private readonly bool _isHidden;

		public ColumnDefinition(ColumnReference firstColumn, ColumnReference lastColumn, bool isHidden)
		{
			_firstColumn = firstColumn;
			_lastColumn = lastColumn;
			_isHidden = isHidden;
		}

		public bool ContainsHiddenCell(CellReference cellReference)
		{
			return ContainsHiddenColumn(cellReference.ColumnReference);
		}

		public bool ContainsHiddenColumn(ColumnReference columnReference)
		{
			return _isHidden && columnReference >= _firstColumn && columnReference <= _lastColumn;
		}
	}
}
