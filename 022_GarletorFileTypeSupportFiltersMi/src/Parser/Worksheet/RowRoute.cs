using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	/// <summary>
	/// At the start of a row of the sheet data: keeps its number as the last read row (a row
	/// without a number follows the previous one), starts its cells from the first column and
	/// keeps the row when it is hidden.
	/// </summary>
	internal class RowRoute : IRoute<Entity>
	{
		private readonly ExcelParserContext _excelParserContext;
		private readonly CellLocationService _cellLocationService;

		public RowRoute(ExcelParserContext excelParserContext, CellLocationService cellLocationService)
		{
			_excelParserContext = excelParserContext;
			_cellLocationService = cellLocationService;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.LocalNameIs(WorksheetConstants.Row) && entity.IsStartOrEmptyTag();
		}

		public void Handle(Entity entity)
		{
			var sheet = _excelParserContext.CurrentSheet;
			var rowNumber = _cellLocationService.ReadRowNumber(entity, sheet.LastReadRowId);
			sheet.LastReadRowId = rowNumber;
			sheet.LastReadCellReference = default(CellReference);

			var hidden = entity.GetAttributeValue(WorksheetConstants.HiddenAttribute);
			if (hidden == "1" || hidden == "true")
			{
				sheet.MarkHiddenRow(new RowDefinition(rowNumber, true));
			}
		}
	}
}
