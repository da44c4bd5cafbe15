/*
 * Builds a Table record from each table tag in a table part. It records the table's id, name and
 * cell range, plus the sheet path and the table file path taken from the shared contexts. It marks
 * the table hidden when every cell in its range is non-translatable, registers it in
 * TableParserContext and stores it in the current sheet's grid.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
	internal class TableRoute : IRoute<Entity>
	{
		private readonly TableParserContext _tableParserContext;
		private readonly ExcelParserContext _excelParserContext;
		private readonly EntityScopeContext _entityScopeContext;

		public TableRoute(
			TableParserContext tableParserContext,
			ExcelParserContext excelParserContext,
			EntityScopeContext entityScopeContext)
		{
			_tableParserContext = tableParserContext;
			_excelParserContext = excelParserContext;
			_entityScopeContext = entityScopeContext;
		}

		/// <summary>
		/// Only start tags qualify, and the scope test below is reached only for tags named table.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("table")
				|| entity.IsEndTag())
			{
				return false;
			}

			//workaround ignore by extension list 
			if (_entityScopeContext.IsInScope("ext"))
			{
				// A table tag anywhere under an ext element is rejected, so extension-list content
				// never produces a second Table.
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// The range text goes straight to CellRange.Parse below without a null or empty check.
			var cellReferenceAttribute = entity.GetAttributeValue("ref");

			var table = new Table
			{
				Id = entity.GetAttributeValue("id"),
				Name = entity.GetAttributeValue("name"),
				IsHeaderRowHidden = IsHeaderRowHidden(entity),
				CellRange = CellRange.Parse(cellReferenceAttribute),
				SheetRelativePath = _excelParserContext.CurrentSheet.Reference.RelativePath,
				TableFileRelativePath = _tableParserContext.TableFileRelativePathToWorksheet
			};

			// Runs after construction because the test needs the parsed CellRange.
			SetTableVisibility(table);

			_tableParserContext.AddTable(table);

			// Added to both the context and the sheet grid, so both share the same Table instance.
			_excelParserContext.CurrentSheet.Grid.StoreTableElement(table);
		}

		private bool IsHeaderRowHidden(Entity entity)
		{
			//headerRowCount: Header Row Count
			//If this table has a header row then this property shall be set to 1(its default display).
			//Otherwise this property shall be set to 0.
			var headerRowsCount = entity.GetAttributeValue("headerRowCount");

			// A missing headerRowCount keeps the default of a visible header row.
			if (string.IsNullOrEmpty(headerRowsCount))
			{
				return false;
			}

			// Only a value that parses to exactly 0 hides the header. For example, "0" gives true,
			// while "1" and "abc" give false.
			return int.TryParse(headerRowsCount, out int rowsCount)
				&& rowsCount == 0;
		}

		private void SetTableVisibility(Table table)
		{
			//hide if all cells in table range are hidden
			table.IsHidden = table.CellRange.CellReferences().All(
				cr => _excelParserContext.IsNonTranslatable(cr));
		}
	}
}
