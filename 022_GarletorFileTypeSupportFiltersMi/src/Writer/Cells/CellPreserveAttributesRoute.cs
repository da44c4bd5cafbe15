namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Cells
{
	using System;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Common.Cells;
	using Common.Worksheet;
	using Worksheet;

	internal class CellPreserveAttributesRoute : IRoute<Entity>
	{
		private readonly WorksheetWriterContext _worksheetWriterContext;
		private readonly CellLocationService _cellLocationService;

		/// <summary>
		/// Keeps track of the last read cell reference. Meant to be used when handling a 'row' tag.
		/// This cell reference will precede the first cell of the row only in case the first cell doesn't explicitly 
		/// specify a cell reference.
		/// The route sets the read cell reference in the WorksheetWriterContext
		/// </summary>
		public CellPreserveAttributesRoute(
			WorksheetWriterContext worksheetWriterContext,
			CellLocationService cellLocationService)
		{
			_worksheetWriterContext = worksheetWriterContext;
			_cellLocationService = cellLocationService;
		}

		public bool CanHandle(Entity entity)
		{
			// Only start tags of "c" elements carry the reference attribute, so end tags are
			// ignored.
			if (!string.Equals(entity.LocalName, "c", StringComparison.Ordinal) || !entity.IsStartTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			CellReference cellReference = GetCellReference(entity);
			_worksheetWriterContext.SetCellReferenceInCurrentWorksheet(cellReference);
		}

		private CellReference GetCellReference(Entity entity)
		{
			// The previous cell and row are passed so a cell without an explicit reference can
			// still be located from its position.
			CellReference cellReference = _cellLocationService.GetCellReference(entity,
																				_worksheetWriterContext.LastReadCellReference,
																				_worksheetWriterContext.LastReadRowId);
			// Must be stored before the next "c" tag is read, since that cell's reference may be
			// derived from this one.
			_worksheetWriterContext.LastReadCellReference = cellReference;
			return cellReference;
		}
	}
}
