/*
 * Holds what the parser read for one worksheet cell: its position, style index, value kind,
 * shared-string or inline content, and formula flag. AcceptVisitor hands the cell to the visitor's
 * VisitCell overload, which does the per-cell work.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid
{
	internal class Cell : IGridElement, ISheetElement
	{
		private const byte DefaultFormatIndex = 0;
		
		public Excel.Common.Cells.CellReference TopLeftCellReference { get; set; }
		public int FormatIndex { get; set; }
		public bool IsCellFormattingAppliedEntirely { get; set; }

		public string DataType { get; set; }
		public int? SharedStringIndex { get; set; }
		public System.Collections.Generic.IEnumerable<Core.Infrastructure.MarkupReader.Entity> InlineEntities { get; set; }

		public string TranslatableNumericValue { get; set; }

		public bool HasFormula { get; set; }

        public bool IsExtractedForTranslation { get; set; }

        /// <summary>
        /// A new cell starts marked for extraction, with format index 0 and data type "n", until
        /// the reader sets other values.
        /// </summary>
        public Cell()
		{
			IsExtractedForTranslation = true;
			FormatIndex = DefaultFormatIndex;
			DataType = "n";
        }

		public void AcceptVisitor(SheetVisitor visitor)
		{
			visitor.VisitCell(this);
		}
	}
}
