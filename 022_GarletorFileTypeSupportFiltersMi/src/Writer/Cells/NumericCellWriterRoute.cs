/*
 * Rewrites the value text of numeric worksheet cells on output. CanHandle accepts every entity, so
 * Handle does its own filtering. A c start tag records the cell's extended reference and type. A
 * later text entity inside row, c and v of an "n" cell is then replaced by the translated number
 * stored in CellsWriterContext, or written as read when none is stored.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Cells
{
	using Core.Context;
	using Common.Cells;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using SharedStrings;
	using Worksheet;

	internal class NumericCellWriterRoute : IRoute<Entity>
	{
		private readonly CellsWriterContext _cellsWriterContext;
		private readonly DispatchContext _dispatchContext;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly WorksheetWriterContext _worksheetWriterContext;
		private readonly SharedStringsWriterContext _sharedStringsWriterContext;

		public NumericCellWriterRoute(
			CellsWriterContext cellsWriterContext,
			DispatchContext dispatchContext,
			EntityScopeContext entityScopeContext,
			WorksheetWriterContext worksheetWriterContext,
			SharedStringsWriterContext sharedStringsWriterContext)
		{
			_cellsWriterContext = cellsWriterContext;
			_dispatchContext = dispatchContext;
			_entityScopeContext = entityScopeContext;
			_worksheetWriterContext = worksheetWriterContext;
			_sharedStringsWriterContext = sharedStringsWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			// The start tag has to come before its v text, because the value lookup keys on the
			// reference stored here.
			if (entity.LocalNameIs("c") && entity.IsStartTag())
			{
				HandleCellStart(entity);
				return;
			}

			if (!EntityIsNumericCellValue(entity))
			{
				return;
			}

			ExtendedCellReference extendedCellReference = _cellsWriterContext.CurrentCellExtendedReference;
			string translatedValue = GetTranslatedNumericValueForCell(entity.Value, extendedCellReference);

			if (translatedValue != null)
			{
				_worksheetWriterContext.WorksheetWriter.Write(translatedValue);
			}

			// Every numeric value text reaches this line, so the entity is marked handled even
			// when nothing was written.
			_dispatchContext.SetEntityHandled();
		}

		private void HandleCellStart(Entity entity)
		{
			// LastReadCellReference is the value that CellPreserveAttributesRoute updates on each
			// c start tag.
			CellReference currentCellReference = _worksheetWriterContext.LastReadCellReference;
			_cellsWriterContext.CurrentCellExtendedReference = new ExtendedCellReference(currentCellReference,
																						 _worksheetWriterContext
																							 .RelativeWorksheetPath);

			string cellType = entity.GetAttributeValueOrEmpty("t");
			if (string.IsNullOrEmpty(cellType))
			{
				// A cell with no t attribute is numeric in SpreadsheetML, so it gets type "n" and
				// passes the numeric check.
				cellType = "n";
			}

			_cellsWriterContext.CurrentCellDataType = cellType;
		}

		private bool EntityIsNumericCellValue(Entity entity)
		{
			bool isNumericCell = (_cellsWriterContext.CurrentCellDataType == "n");

			return isNumericCell && EntityIsCellValue(entity);
		}

		private bool EntityIsCellValue(Entity entity)
		{
			return entity.EntityType == EntityType.Text &&
				   _entityScopeContext.IsInScope("row", "c", "v");
		}

		private string GetTranslatedNumericValueForCell(string currentCellValue, ExtendedCellReference extendedCellReference)
		{
			// A number translated into a shared string gets no v text at all; returning null tells
			// Handle to write nothing.
			if (NumberWasTranslatedIntoNonNumericString(extendedCellReference))
			{
				return null;
			}

			CellNumber numericValue;
			if (!_cellsWriterContext.TryGetNumericValueForCell(extendedCellReference, out numericValue))
			{
				return currentCellValue;
			}

			// For example, a stored 1234.5 is written as "1234.5" whatever culture it was parsed
			// in.
			return numericValue.ToString();
		}

		private bool NumberWasTranslatedIntoNonNumericString(ExtendedCellReference extendedCellReference)
		{
			string stringValue;
			return _sharedStringsWriterContext.TryGetSharedString(extendedCellReference, out stringValue);
		}
	}
}
