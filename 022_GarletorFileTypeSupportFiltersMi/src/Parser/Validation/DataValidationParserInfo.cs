/*
 * Shared parsing state for data validations, reached by each validation route through the parser
 * context. It holds the rule currently open, the collected text-length rules, the defined names,
 * and per-sheet lists of the cells and ranges that list validations refer to.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DefinedNames;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation
{
	internal class DataValidationParserInfo
	{
		public List<DefinedName> DefinedNames { get; set; }
		public Dictionary<string, List<CellRange>> DataValidationCellRanges { get; set; }
		public Dictionary<string, List<CellReference>> DataValidationCells { get; set; }
		public DataValidation CurrentDataValidationEntity { get; set; }
		/// <summary>
		/// The constructor does not create this list; it stays null until a text-length validation
		/// is met during pre-read.
		/// </summary>
		public List<DataValidation> ValidationCriterias { get; set; }
		public DataValidationParserInfo()
		{
			DefinedNames = new List<DefinedName>();
			DataValidationCellRanges = new Dictionary<string, List<CellRange>>();
			DataValidationCells = new Dictionary<string, List<CellReference>>();
		}

		/// <summary>
		/// Tries the reference as a range first and falls back to a single cell. Results are keyed
		/// by sheet name and appended, so duplicates are kept; "A1:A5" for "Sheet2" adds one range
		/// under "Sheet2".
		/// </summary>
		public void AddCellAndCellRange(string reference, string sheet)
		{
			if (CellRange.TryParse(reference, out var cellRange))
			{
				if (DataValidationCellRanges.TryGetValue(sheet, out var value))
				{
					value.Add(cellRange);
				}
				else
				{
					DataValidationCellRanges.Add(sheet, new List<CellRange>() { cellRange });
				}
			}
			else
			{
				var cellReference = CellReference.FromFullReference(reference);
				if (DataValidationCells.TryGetValue(sheet, out var value))
				{
					value.Add(cellReference);
				}
				else
				{
					DataValidationCells.Add(sheet, new List<CellReference>() { cellReference });
				}
			}
		}
	}
}
