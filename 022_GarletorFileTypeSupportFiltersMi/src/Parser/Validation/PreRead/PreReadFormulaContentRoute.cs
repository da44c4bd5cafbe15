/*
 * During pre-read, finds where a list validation takes its items when the formula is a reference
 * rather than a quoted literal, and records those cells and ranges per sheet in the shared
 * validation state. A defined name is looked up first; otherwise the text is split into a sheet
 * and a reference. The route declines everything while ProcessDataValidation is on.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.PreRead
{
	internal class PreReadFormulaContentRoute : IRoute<Entity>
	{
		private readonly DataValidationParserInfo _context;
		private readonly string _sheetName;
		private readonly ExcelParserContext _excelParserContext;

		public PreReadFormulaContentRoute(ExcelParserContext context)
		{
			_context = context.DataValidationInfo;
			// The sheet name is captured once here, so the route must be built while the intended
			// sheet is current.
			_sheetName = context.CurrentSheet.Reference.Name;
			_excelParserContext = context;
		}

		public bool CanHandle(Entity entity)
		{
			if (_excelParserContext.Settings.CommonSettings.ProcessDataValidation)
			{
				return false;
			}
			// Both quote checks must pass, so a value that starts or ends with a quote is skipped.
			return entity.EntityType == EntityType.Content && _context.CurrentDataValidationEntity != null 
				&& _context.CurrentDataValidationEntity.Type == DataValidationConstants.ListType 
				&& !entity.Value.StartsWith("\"", StringComparison.Ordinal) 
				&& !entity.Value.EndsWith("\"", StringComparison.Ordinal);
		}

		public void Handle(Entity entity)
		{
			if (HandleDefinedName(entity.Value))
			{
				return;
			}

			// "Sheet2!A1:A5" gives sheet "Sheet2" and reference "A1:A5", while "A1:A5" alone uses
			// the current sheet. The sheet part is used as written, quotes included, and text
			// after a second '!' is ignored.
			var splitReferencePath = entity.Value.Split('!');
			string sheetName = null;
			string reference;
			if (splitReferencePath.Length == 1)
			{
				reference = splitReferencePath[0];
			}
			else
			{
				sheetName = splitReferencePath[0];
				reference = splitReferencePath[1];
			}

			var actualSheetName = sheetName ?? _sheetName;
			
			_context.AddCellAndCellRange(reference, actualSheetName);
		}

		private bool HandleDefinedName(string content)
		{
			// Uses an exact match on the whole content, and the first matching name wins; both its
			// ranges and its single cells are appended under its sheet.
			var cellRange = _context.DefinedNames.FirstOrDefault(d => d.Name == content);
			if (cellRange == null)
				return false;

			if (_context.DataValidationCellRanges.TryGetValue(cellRange.SheetName, out var value))
			{
				value.AddRange(cellRange.Ranges);
			}
			else
			{
				_context.DataValidationCellRanges.Add(cellRange.SheetName, new List<CellRange>(cellRange.Ranges));
			}

			if (_context.DataValidationCells.TryGetValue(cellRange.SheetName, out var cells))
			{
				cells.AddRange(cellRange.Cells);
			}
			else
			{
				_context.DataValidationCells.Add(cellRange.SheetName, new List<CellReference>(cellRange.Cells));
			}

			return true;
		}
	}
}
