/*
 * Records the shared-string index for a cell whose value element holds one, then stores that cell
 * in the current sheet's grid. CanHandle accepts an entity only when the scope context reports the
 * c/v scope, the cell in CellContext has data type "s", and the entity's value parses as an
 * integer. Handle parses that value again, sets it on the cell and stores the cell. If the cell is
 * not extracted for translation, or the shared-strings context marks that item non-translatable,
 * it first records a flag in the persistent conversion properties.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings
{
	internal class SharedStringCellValueRoute : IRoute<Entity>
	{
		/// <summary>
		/// Invoked only when a non-translatable cell is found, so the properties object is obtained
		/// at handle time.
		/// </summary>
		private readonly Func<IPersistentFileConversionProperties> _persistentPropertiesFactory;
		private readonly CellContext _cellContext;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly SharedStringsParserContext _sharedStringsParserContext;
		private readonly ExcelParserContext _excelParserContext;

		public SharedStringCellValueRoute(Func<IPersistentFileConversionProperties> persistentPropertiesFactory,
			CellContext cellContext,
			EntityScopeContext entityScopeContext,
			SharedStringsParserContext sharedStringsParserContext,
			ExcelParserContext excelParserContext)
		{
			_persistentPropertiesFactory = persistentPropertiesFactory;
			_cellContext = cellContext;
			_entityScopeContext = entityScopeContext;
			_sharedStringsParserContext = sharedStringsParserContext;
			_excelParserContext = excelParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!_entityScopeContext.IsInScope("c", "v"))
			{
				return false;
			}

			var cell = _cellContext.Cell;

			if (!CellTypeIsSharedString(cell))
			{
				return false;
			}

			int sharedStringIndex;
			// Handle calls int.Parse on the same value, so this check keeps Handle from throwing:
			// "12" is accepted, while "" or "abc" leaves the entity to other routes.
			if (!int.TryParse(entity.Value, out sharedStringIndex))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			var cell = _cellContext.Cell;
			var index = int.Parse(entity.Value);

			// Either condition records the flag, but the index is still set and the cell stored
			// below, so the cell stays in the grid either way.
			if (!cell.IsExtractedForTranslation || _sharedStringsParserContext.StringItemIsNonTranslatable(index))
			{
				RecordNonTranslatableSharedStringCellsFoundMetaKey();
			}

			// For example, a value of "3" sets SharedStringIndex to 3.
			cell.SharedStringIndex = index;
			_excelParserContext.CurrentSheet.Grid.StoreElement(cell);
		}

		private void RecordNonTranslatableSharedStringCellsFoundMetaKey()
		{
			var persistentProperties = _persistentPropertiesFactory();
			persistentProperties.RecordNonTranslatableSharedStringCellsFound();
		}

		private static bool CellTypeIsSharedString(Cell cell)
		{
			return cell.DataType == "s";
		}
	}
}
