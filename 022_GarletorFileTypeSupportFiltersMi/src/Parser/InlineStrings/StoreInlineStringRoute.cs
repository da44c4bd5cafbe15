/*
 * Opens and closes a stored inline string for a cell that is extracted for translation. The "is"
 * start tag resets InlineStringsContext and becomes the first stored entity. Any other "is"
 * entity, such as the closing tag, moves the collected entities onto the cell and stores the cell
 * in the current sheet's grid. Entities in between are collected by StoreInlineStringEntityRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings
{
	internal class StoreInlineStringRoute : IRoute<Entity>
	{
        private readonly CellContext _cellContext;
        private readonly InlineStringsContext _inlineStringsContext;
        private readonly ExcelParserContext _excelParserContext;

		public StoreInlineStringRoute(
			CellContext cellContext,
			InlineStringsContext inlineStringsContext,
			ExcelParserContext excelParserContext)
		{
            _cellContext = cellContext;
            _inlineStringsContext = inlineStringsContext;
            _excelParserContext = excelParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!_cellContext.Cell.IsExtractedForTranslation)
			{
				return false;
			}

			if (!entity.LocalNameIs("is"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			if (entity.IsStartTag())
			{
				// The reset has to come first so that the start tag begins a fresh collection
				// instead of being added to the previous cell's entities.
				_inlineStringsContext.PrepareNewStoredInlineString();
				_inlineStringsContext.StoreEntity(entity);
			}
			else
			{
				var cell = _cellContext.Cell;
				// The cell is stored only once its inline entities are attached, so the grid
				// receives it complete.
				cell.InlineEntities = _inlineStringsContext.GetStoredEntities();
				_excelParserContext.CurrentSheet.Grid.StoreElement(cell);
			}
		}
	}
}
