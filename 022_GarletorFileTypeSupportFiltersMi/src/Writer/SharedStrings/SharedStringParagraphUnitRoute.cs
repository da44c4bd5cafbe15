/*
 * Turns each bilingual paragraph unit into a built shared string item and records it against the
 * cell it came from. Handle reads the cell reference, data type and worksheet path from the unit's
 * default context metadata. It skips units that have no cell reference or are marked numeric. For
 * the rest, it takes the active paragraph content, has the builder produce the item string from
 * that content and the unit's properties, and stores the string in the shared writer context under
 * an ExtendedCellReference. SharedStringsWriter emits only what has been recorded in that context
 * by the time it runs.
 */
#region

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SharedStrings
{
	internal class SharedStringParagraphUnitRoute : IRoute<ParagraphUnitFound>
	{
		private readonly ActiveContentParagraphService _activeContentParagraphService;
		private readonly SharedStringItemBuilder _sharedStringItemBuilder;
		private readonly SharedStringsWriterContext _sharedStringsWriterContext;

		public SharedStringParagraphUnitRoute(SharedStringsWriterContext sharedStringsWriterContext,
			ActiveContentParagraphService activeContentParagraphService, SharedStringItemBuilder sharedStringItemBuilder)
		{
			_sharedStringsWriterContext = sharedStringsWriterContext;
			_activeContentParagraphService = activeContentParagraphService;
			_sharedStringItemBuilder = sharedStringItemBuilder;
		}


		/// <summary>
		/// Accepts every unit, so all filtering happens inside Handle, where non-cell units return
		/// early.
		/// </summary>
		public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
		{
			return true;
		}

		public void Handle(ParagraphUnitFound paragraphUnitFound)
		{
			var paragraphUnit = paragraphUnitFound.ParagraphUnit;

			var cellReference = paragraphUnit.GetDefaultContextMetadata(CellConstants.CellReferenceMetaKey);
			// A unit without a cell reference cannot be tied to a cell, so nothing is recorded for
			// it.
			if (string.IsNullOrEmpty(cellReference)) return;

			var cellDataType = paragraphUnit.GetDefaultContextMetadata(CellConstants.CellDataTypeMetaKey);
			if (cellDataType == "n") return; // c/@t="n" --> numeric, not a shared string item

			// This value is not checked for null or empty, and is passed unchanged into the
			// ExtendedCellReference.
			var relativeWorksheetPath = paragraphUnit.GetDefaultContextMetadata(WorksheetConstants.SheetRelativePathMetaKey);

			var paragraphContent = AccessParagraphContent(paragraphUnit);

			var sharedStringItem = BuildSharedStringItem(paragraphContent, paragraphUnit.Properties);

			RecordSharedString(sharedStringItem, cellReference, relativeWorksheetPath);
		}

		private SharedStringItemInfo AccessParagraphContent(IParagraphUnit paragraphUnit)
		{
			// The service decides which paragraph content of the unit gets written, and its markup
			// is wrapped unchanged.
			var activeParagraph = _activeContentParagraphService.GetActiveParagraph(paragraphUnit);
			return new SharedStringItemInfo(activeParagraph);
		}

		private string BuildSharedStringItem(SharedStringItemInfo sharedStringItemInfo,
			IParagraphUnitProperties paragraphUnitProperties)
		{
			// The unit's properties go with the content so the builder can use unit-level data,
			// and the result is already a string.
			return _sharedStringItemBuilder.Build(sharedStringItemInfo, paragraphUnitProperties);
		}

		private void RecordSharedString(string sharedStringItem, string cellReference, string relativeWorksheetPath)
		{
			// The cell reference and worksheet path together form the key under which this item is
			// stored.
			var extendedCellReference = new ExtendedCellReference(cellReference, relativeWorksheetPath);
			_sharedStringsWriterContext.AddSharedStringForCell(sharedStringItem, extendedCellReference);
		}
	}
}
