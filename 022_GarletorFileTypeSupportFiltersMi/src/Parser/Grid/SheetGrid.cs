/*
 * Collects a worksheet's grid elements keyed by their top-left cell and enumerates them in the
 * order the supplied comparer gives those references. A single header comes first and a single
 * footer last. Elements that share a top-left cell keep their insertion order. Table header ranges
 * are indexed separately by row so they can be looked up per row.
 */
#region Using Directives

using System.Collections;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Marginals;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid
{
	#region SheetGrid Class

	internal class SheetGrid : IEnumerable<ISheetElement>
	{
		#region Private Fields

		/// <summary>
		/// Several elements can share one top-left cell, so each key holds a list rather than a
		/// single element.
		/// </summary>
		private readonly SortedDictionary<CellReference, List<ISheetElement>> _sheetElements;
		/// <summary>
		/// Only tables with a visible header row are indexed here; one row can hold the header
		/// ranges of several tables.
		/// </summary>
		private readonly Dictionary<int, List<CellRange>> _tableHeaders; // Keyed by row number

		#endregion

		#region Public Properties

		public Header Header
		{
			get { return _header; }
		}

		public Footer Footer
		{
			get { return _footer; }
		}

		#endregion

		#region Constructors

		public SheetGrid(IComparer<CellReference> cellReferenceComparer)
		{
			_sheetElements = new SortedDictionary<CellReference, List<ISheetElement>>(cellReferenceComparer);
			_tableHeaders = new Dictionary<int, List<CellRange>>();
			_header = new Header();
			_footer = new Footer();
		}

		#endregion

		#region Public Methods

		public void StoreElement(IGridElement gridElement)
		{
			CellReference topLeftCellRef = gridElement.TopLeftCellReference;

			List<ISheetElement> value;
			// The list is created the first time a reference is seen; later elements at the same
			// cell are appended to it.
			if (!_sheetElements.TryGetValue(topLeftCellRef, out value))
			{
				value = new List<ISheetElement>();
				_sheetElements[topLeftCellRef] = value;
			}

			value.Add(gridElement);
		}

		/// <summary>
		/// The table is stored as a normal grid element even when its header row is hidden; only
		/// the header index is skipped.
		/// </summary>
		public void StoreTableElement(IGridElementTable gridElementTable)
		{
			StoreElement(gridElementTable);

			// Record a Table header if it's not hidden, so that we can reference it for any Table Column Header.
			if (gridElementTable.IsHeaderRowHidden)
				return;

			// Indexed by the header range's start row; for example, a table whose header spans
			// A3:D3 lands under row 3.
			int headerRowNumber = gridElementTable.HeaderRange.StartCell.RowNumber;
			if (!_tableHeaders.ContainsKey(headerRowNumber))
			{
				_tableHeaders[headerRowNumber] = new List<CellRange>();
			}

			_tableHeaders[headerRowNumber].Add(gridElementTable.HeaderRange);
		}

		/// <summary>
		/// Returns null, not an empty list, when no visible table header starts on the row. The
		/// returned list is the stored one, so changing it changes the index.
		/// </summary>
		public List<CellRange> GetTableHeaderRangeForRow(int rowNumber)
		{
			if (!_tableHeaders.ContainsKey(rowNumber))
				return null;

			return _tableHeaders[rowNumber];
		}

		/// <summary>
		/// Header and footer are yielded even when nothing was stored, so an empty grid still
		/// produces two elements.
		/// </summary>
		public IEnumerator<ISheetElement> GetEnumerator()
		{
			yield return Header;

			foreach (var kvp in _sheetElements)
			{
				List<ISheetElement> elements = kvp.Value;

				foreach (ISheetElement element in elements)
				{
					yield return element;
				}
			}

			yield return Footer;
		}

		#endregion

		#region Private Methods

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region Private Fields

		private readonly Header _header;
		private readonly Footer _footer;

		#endregion
	}

	#endregion
}
