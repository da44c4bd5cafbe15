/*
 * Turns each anchor element into a WorksheetDrawing on the current sheet's grid. The start tag
 * makes DrawingContext begin a fresh drawing builder, and routes run between the tags fill that
 * builder through the context. The end tag builds the drawing, marks it hidden when its cell range
 * is hidden, and stores it.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
	internal class DrawingAnchorRoute : IRoute<Entity>
	{
		private readonly DrawingContext _drawingContext;
		private readonly ExcelParserContext _excelParserContext;
		private readonly CellRangeVisibilityChecker _cellRangeVisibilityChecker;

		public DrawingAnchorRoute(DrawingContext drawingContext, ExcelParserContext excelParserContext,
			CellRangeVisibilityChecker cellRangeVisibilityChecker)
		{
			_drawingContext = drawingContext;
			_excelParserContext = excelParserContext;
			_cellRangeVisibilityChecker = cellRangeVisibilityChecker;
		}

		public bool CanHandle(Entity entity)
		{
			return ExcelDrawingConstants.AnchorEntityNames.Any(entity.LocalNameIs);
		}

		public void Handle(Entity entity)
		{
			// An entity that is neither a start nor an end tag passes through with no effect.
			if (entity.IsStartTag())
			{
				_drawingContext.PrepareNewWorksheetDrawing();
			}
			else if (entity.IsEndTag())
			{
				var worksheetDrawing = _drawingContext.BuildDrawing();
				// The hidden state comes only from the checker's verdict on the range between the
				// drawing's top-left and bottom-right cell references.
				worksheetDrawing.IsHidden = DrawingCellRangeIsNonTranslatable(worksheetDrawing);
				_excelParserContext.CurrentSheet.Grid.StoreElement(worksheetDrawing);
			}
		}

		private bool DrawingCellRangeIsNonTranslatable(WorksheetDrawing drawing)
		{
			return _cellRangeVisibilityChecker.IsCellRangeHidden(drawing.TopLeftCellReference, drawing.BottomRightCellReference);
		}
	}
}
