/*
 * Element names for tables, rows, cells and their properties, plus metadata keys for table
 * alternative text and for non-translatable tables.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
	internal static class TableConstants
	{
		public const string Table = "w:tbl";
		public const string TableProperties = "w:tblPr";
		public const string TableCellProperties = "w:tcPr";
		public const string TableRow = "w:tr";
		public const string TableCell = "w:tc";
		/// <summary>
		/// Built by concatenation, so it evaluates to &lt;w:tc&gt; and follows TableCell if that
		/// name changes.
		/// </summary>
		public const string TableCellStartTag = "<"+TableCell+">";
		public const string TableCaption = "w:tblCaption";
		public const string TableDescription = "w:tblDescription";
		public const string BidiVisual = "w:bidiVisual";
		public const string TableAlternativeTextMetaKey = "TableAlternativeTextMetaKey";
		public const string IsNonTranslatableTableMetadaKey = "IsNonTranslatableTableMetadaKey";
	}
}
