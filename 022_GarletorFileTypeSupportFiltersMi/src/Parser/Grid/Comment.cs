/*
 * Carries the text entities of a sheet comment anchored at a top-left cell reference.
 * AcceptVisitor routes the comment to the visitor's VisitComment.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid
{
	internal class Comment : IGridElement, ISheetElement
	{
		public Excel.Common.Cells.CellReference TopLeftCellReference { get; set; }
		public IEnumerable<Entity> Entities { get; set; }

		public void AcceptVisitor(SheetVisitor visitor)
		{
			visitor.VisitComment(this);
		}
	}
}
