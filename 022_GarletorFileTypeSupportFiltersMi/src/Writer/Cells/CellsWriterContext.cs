/*
 * Holds state shared by the cell writer routes: the type and extended reference of the cell being
 * written, plus translated numbers stored per cell so a later step can look them up by the same
 * cell-and-worksheet key.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Cells
{
	using System.Collections.Generic;
	using Core.Infrastructure.MarkupReader;
	using Common.Cells;

	internal class CellsWriterContext
	{
		private readonly Dictionary<ExtendedCellReference, CellNumber> _numericValuesInCells;

		public string CurrentCellDataType { get; set; }

		public ExtendedCellReference CurrentCellExtendedReference { get; set; }
		public bool SkipContentInCurrentCell { get; set; }
		public Attribute[] DelayOutputToCurrentCellValue { get; set; }

		public CellsWriterContext()
		{
			_numericValuesInCells = new Dictionary<ExtendedCellReference, CellNumber>();
		}

		public void StoreTranslatedNumericValueForCell(
			ExtendedCellReference extendedCellReference,
			CellNumber numericValue)
		{
			// Indexer assignment overwrites an earlier number for the same cell instead of
			// throwing on a duplicate key.
			_numericValuesInCells[extendedCellReference] = numericValue;
		}

		public bool TryGetNumericValueForCell(ExtendedCellReference extendedCellReference, out CellNumber numericValue)
		{
			return _numericValuesInCells.TryGetValue(extendedCellReference, out numericValue);
		}
	}
}
