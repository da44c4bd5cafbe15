using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells
{
    /// <summary>
    /// The CellRange class.
    ///     Examples of valid relative worksheet cell ranges: "A1:B5", "A1:XFD1"
    /// </summary>
    internal struct CellRange
    {
        public const char Separator = ':';

        private readonly CellReference _startCell;
        private readonly CellReference _endCell;

        public CellReference StartCell
        {
            get { return _startCell; }
        }

        public CellReference EndCell
        {
            get { return _endCell; }
        }

        public int HeaderRowNumber
        {
            // The first row of the range is treated as the header row.
            get { return _startCell.RowNumber; }
        }

        public CellRange(CellReference startCell, CellReference endCell)
        {
            _startCell = startCell;
            _endCell = endCell;
        }

        /// <summary>
        /// Expects a valid cell range input (eg."A1:XFD2")
        /// </summary>
        public static CellRange Parse(string input)
        {
            // Only the first two parts are used; a single reference with no separator throws on
            // parts[1].
            var parts = input.Split(Separator);
            var begin = CellReference.FromFullReference(parts[0]);
            var end = CellReference.FromFullReference(parts[1]);
            return new CellRange(begin, end);
        }

        /// <summary>
        /// Reads a range of two references ("A1:B5", "$A$1:$B$5", "Sheet1!A1:B5"); false for
        /// anything else.
        /// </summary>
        public static bool TryParse(string input, out CellRange cellRange)
        {
            cellRange = default(CellRange);
            var parts = input?.Split(Separator);
            if (parts == null || parts.Length != 2 ||
                !CellReference.TryFromFullCellReference(parts[0], out var begin) ||
                !CellReference.TryFromFullCellReference(parts[1], out var end))
            {
                return false;
            }

            cellRange = new CellRange(begin, end);
            return true;
        }

        public bool Contains(CellReference cellReference)
        {
            return cellReference.RowNumber >= _startCell.RowNumber && cellReference.RowNumber <= _endCell.RowNumber &&
                   cellReference.ColumnReference >= _startCell.ColumnReference && cellReference.ColumnReference <= _endCell.ColumnReference;
        }

        public IEnumerable<ColumnReference> Columns()
        {
            // Columns are compared by number, so "Z" to "AB" yields Z, AA, AB.
            for (var ci = _startCell.ColumnReference; ci <= _endCell.ColumnReference; ci = ci.Next())
                yield return ci;
        }

        public IEnumerable<int> Rows()
        {
            for (var rowId = _startCell.RowNumber; rowId <= _endCell.RowNumber; ++rowId)
                yield return rowId;
        }

        /// <summary>
        /// Column-major order: every row of column A before moving to column B.
        /// </summary>
        public IEnumerable<CellReference> CellReferences()
        {
            var firstRow = _startCell.RowNumber;
            var lastRow = _endCell.RowNumber;

            foreach (var col in Columns())
                for (var rowId = firstRow; rowId <= lastRow; ++rowId)
                    yield return new CellReference(col, rowId);
        }

        public IEnumerable<CellReference> CellReferencesByRow(int rowNumber)
        {
            // A row outside the range yields nothing rather than throwing.
            if (_startCell.RowNumber > rowNumber || _endCell.RowNumber < rowNumber)
            {
                yield break;
            }
            var colStart = _startCell.ColumnReference;
            var colEnd = _endCell.ColumnReference;
            for (var col = colStart; col <= colEnd; col = col.Next())
            {
                yield return new CellReference(col, rowNumber);
            }
        }

        public override string ToString()
        {
            return _startCell + ":" + _endCell;
        }

        public bool Equals(CellRange other)
        {
            return _startCell.Equals(other._startCell) && _endCell.Equals(other._endCell);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            return obj is CellRange && Equals((CellRange) obj);
        }

        /// <summary>
        /// Enumerates every cell of both ranges, so cost grows with the area of each range.
        /// </summary>
        public bool IsIntersecting(CellRange cellRangeInterval)
        {
            var cr = CellReferences();
            var otherCr = cellRangeInterval.CellReferences();
            return cr.Intersect(otherCr).Any();
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 keeps A1:B2 and B2:A1 from hashing alike.
                return (_startCell.GetHashCode()*397) ^ _endCell.GetHashCode();
            }
        }

        public static bool operator ==(CellRange left, CellRange right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(CellRange left, CellRange right)
        {
            return !left.Equals(right);
        }
    }
}
