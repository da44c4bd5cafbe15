/*
 * Rewrites the cell range of camera tool drawing elements while drawing markup is written.
 * CanHandle accepts only cameraTool elements with a cellRange attribute; Handle runs that range
 * through the sheet-name formula updater, writes a clone holding the result and then marks the
 * entity handled in the dispatch context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Formulas;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
	internal class CameraToolCellRangeUpdateRoute : IRoute<Entity>
	{
		private const string _cameraToolTag = "cameraTool";
		private const string _cellRangeAttribute = "cellRange";

		private readonly DispatchContext _dispatchContext;
		private readonly DrawingWriterContext _drawingWriterContext;
		private readonly SheetNameFormulaUpdater _sheetNameFormulaUpdater;

		public CameraToolCellRangeUpdateRoute(DispatchContext dispatchContext, DrawingWriterContext drawingWriterContext, SheetNameFormulaUpdater sheetNameFormulaUpdater)
		{
			_dispatchContext = dispatchContext;
			_drawingWriterContext = drawingWriterContext;
			_sheetNameFormulaUpdater = sheetNameFormulaUpdater;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs(_cameraToolTag))
			{
				return false;
			}

			return entity.HasAttributeWithLocalName(_cellRangeAttribute);
		}

		public void Handle(Entity entity)
		{
			var cellRangeText = entity.GetAttributeValueOrEmptyByLocalName(_cellRangeAttribute);
			// A present but empty attribute ends here, so nothing is written and the entity stays
			// unmarked.
			if (string.IsNullOrEmpty(cellRangeText))
			{
				return;
			}

			// If the updater declines the range, the method returns before writing or marking
			// anything.
			if (!_sheetNameFormulaUpdater.TryUpdateReferenceWithSheetNameFormula(cellRangeText, out var formula))
			{
				return;
			}
			// Changing a clone leaves the incoming entity's original attribute value untouched.
			var clone = entity.Clone();
			clone.SetAttributeByLocalName(_cellRangeAttribute, formula);

			_drawingWriterContext.MarkupWriter.Write(clone.ToString());
			
			// This is reached only after the updated clone has been written.
			_dispatchContext.SetEntityHandled();
		}
	}
}
