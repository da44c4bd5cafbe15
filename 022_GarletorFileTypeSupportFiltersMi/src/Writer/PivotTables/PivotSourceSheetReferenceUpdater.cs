/*
 * Reads the sheet and ref attributes of a pivot cache source element. It records the referenced
 * sheet and parsed cell range on the given PivotCache, then replaces the sheet attribute with the
 * translated sheet name. The name goes through ConvertForwardForAttributeValue before both lookups
 * and through ConvertBackwardForAttributeValue before it is written back. The result is true only
 * when the entity's sheet attribute was changed.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
	internal class PivotSourceSheetReferenceUpdater
	{
		private const string SheetAttribute = "sheet";
		private const string RefAttribute = "ref";
		private readonly SheetNamesWriterContext _sheetNamesWriterContext;
		private readonly WorksheetWriterContext _worksheetWriterContext;
		private readonly XlsxTextConversionService _xlsxTextConversionService;

		public PivotSourceSheetReferenceUpdater(
			SheetNamesWriterContext sheetNamesWriterContext,
			WorksheetWriterContext worksheetWriterContext,
			XlsxTextConversionService xlsxTextConversionService)
		{
			_sheetNamesWriterContext = sheetNamesWriterContext;
			_worksheetWriterContext = worksheetWriterContext;
			_xlsxTextConversionService = xlsxTextConversionService;
		}

		public bool TryUpdateSheetReferenceAndSetCacheSource(
			Entity entity,
			PivotCache pivotCache)
		{
			var sheetName = entity.GetAttributeValue(SheetAttribute);

			// If either the sheet or the ref attribute is null or empty, the method returns false
			// before touching the cache or the entity.
			if (String.IsNullOrEmpty(sheetName))
			{
				return false;
			}

			var refAttributeValue = entity.GetAttributeValue(RefAttribute);

			if (String.IsNullOrEmpty(refAttributeValue))
			{
				return false;
			}

			var convertedSheetName = _xlsxTextConversionService
				.ConvertForwardForAttributeValue(sheetName);

			// This runs before the translation lookup, so the cache source is filled in even when
			// no translated name exists and the method returns false.
			SetPivotCacheSource(pivotCache, convertedSheetName, refAttributeValue);

			// The translated-name table is queried with the forward-converted name, the same form
			// used for the sheet reference lookup.
			if (
				!_sheetNamesWriterContext.TryGetTranslatedSheetName(
					convertedSheetName, out var updatedSheetName))
			{
				return false;
			}

			var backwardsConvertedUpdatedSheetName =
				_xlsxTextConversionService.ConvertBackwardForAttributeValue(updatedSheetName);
			// Mutates the entity passed in, so a caller that needs the original attribute must
			// clone first.
			entity.SetAttribute(SheetAttribute, backwardsConvertedUpdatedSheetName);
			return true;
		}

		private void SetPivotCacheSource(PivotCache pivotCache, string convertedSheetName, string refAttributeValue)
		{
			// The sheet is found by its converted name, while the range is parsed from the raw ref
			// text, for example "A1:D20".
			var sheetReference = _worksheetWriterContext.GetSheetReferenceByName(convertedSheetName);
			pivotCache.Source.SheetReference = sheetReference;
			pivotCache.Source.CellRange = CellRange.Parse(refAttributeValue);
		}
	}
}
