/*
 * Holds a signature line placed on a worksheet: its anchoring top-left cell, the signer's name,
 * title and email, its identifiers, alternative text, owning worksheet path and hidden flag.
 * Visitors reach it through VisitSignature.
 */
#region Using Directives

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid
{
	#region SignatureLine

	internal class SignatureLine : IGridElement, ISheetElement
	{
		#region IGridElement

		public void AcceptVisitor(SheetVisitor visitor)
		{
			visitor.VisitSignature(this);
		}

		public CellReference TopLeftCellReference { get; set; }

		public string Name { get; set; }

		public string Title { get; set; }

		public string Email { get; set; }

		public string Id { get; set; }

		public string ShapeId { get; set; }

		public string AlternativeText { get; set; }

		public string WorksheetRelativePath { get; set; }

		public bool IsHidden { get; set; }

		#endregion
	}

	#endregion
}
