/*
 * Represents a table's column header as a grid element anchored at a cell, carrying its name, its
 * own id and the id of its table. Visiting it calls VisitTableColumnHeader.
 */
#region Using Directives

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables
{
	#region TableColumnHeader Class

	internal class TableColumnHeader : IGridElement, ISheetElement
	{
		#region IGridElement Members

		public CellReference TopLeftCellReference { get; set; }

		public string Name { get; set; }

		public string Id { get; set; }

		public string TableId { get; set; }

		public void AcceptVisitor(SheetVisitor visitor)
		{
			visitor.VisitTableColumnHeader(this);
		}

		#endregion
	}

	#endregion
}
