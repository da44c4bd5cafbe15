/*
 * Represents a threaded comment anchored at a worksheet cell, with its content held as a sequence
 * of markup entities. When visited, it dispatches to VisitThreadedComment, and the visitor
 * receives the whole comment.
 */
#region Using Directives

using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid
{
	#region ThreadedComment Class

	internal class ThreadedComment : IGridElement, ISheetElement
	{
		#region IGridElement Members

		public CellReference TopLeftCellReference { get; set; }

		public void AcceptVisitor(SheetVisitor visitor)
		{
			visitor.VisitThreadedComment(this);
		}

		#endregion

		#region ThreadedComment Members

		public IEnumerable<Entity> Entities { get; set; }

		#endregion
	}

	#endregion
}
