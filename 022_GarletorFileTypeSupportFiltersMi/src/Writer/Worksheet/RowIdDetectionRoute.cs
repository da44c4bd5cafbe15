/*
 * Keeps the worksheet writer's current row position up to date as row tags stream past. For each
 * opening or empty row tag, it reads the row number and stores it as the last read row id in the
 * shared WorksheetWriterContext. It also clears the last cell reference, so the row's cells start
 * with no prior reference.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
	internal class RowIdDetectionRoute : IRoute<Entity>
	{
		private readonly WorksheetWriterContext _worksheetWriterContext;
		private readonly CellLocationService _cellLocationService;

		public RowIdDetectionRoute(WorksheetWriterContext worksheetWriterContext, CellLocationService cellLocationService)
		{
			_worksheetWriterContext = worksheetWriterContext;
			_cellLocationService = cellLocationService;
		}

		public bool CanHandle(Entity entity)
		{
			// Only closing row tags are rejected, so each row is seen once, at its opening or
			// empty tag.
			if (!entity.LocalNameIs("row") || entity.IsEndTag())
				return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			// The previously stored row id is passed in together with the entity and becomes the
			// input for the next row.
			var rowNumber = _cellLocationService.ReadRowNumber(entity, _worksheetWriterContext.LastReadRowId);
			_worksheetWriterContext.LastReadRowId = rowNumber;
			// Without this reset, a cell reference from the previous row would still be in the
			// context when this row's cells are processed.
			_worksheetWriterContext.LastReadCellReference = default;
		}
	}
}
