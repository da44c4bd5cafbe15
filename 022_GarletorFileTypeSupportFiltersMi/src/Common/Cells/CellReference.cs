using System.Globalization;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells
{
    /// <summary>
    /// CellReference class.
    ///     Examples of valid worksheet cell references ranges: "A1", "XFD1"
    /// </summary>
    internal struct CellReference
    {
        private readonly ColumnReference _columnReference;
        private readonly int _rowNumber;
        private readonly string _fullReference;

        public ColumnReference ColumnReference
        {
            get { return _columnReference; }
        }

        public int RowNumber
        {
            get { return _rowNumber; }
        }

        public string FullReference
        {
            get { return _fullReference; }
        }

        public CellReference(ColumnReference columnReference, int rowNumber)
        {
            _columnReference = columnReference;
            _rowNumber = rowNumber;

            // Built once here, e.g. column "AB" and row 12 give "AB12".
            _fullReference = _columnReference.Name + _rowNumber;
        }

        public CellReference(string columnName, int rowNumber)
            : this(new ColumnReference(columnName), rowNumber)
        {
        }

        public static CellReference FromFullReference(string fullReference)
        {          
            var columnRange = new StringBuilder();
            var rowRange = new StringBuilder();

            foreach (var c in fullReference)
            {
                // Letters go to the column and everything else to the row, so "A1B2" parses as
                // column "AB", row 12.
                if (char.IsLetter(c))
                    columnRange.Append(c);
                else
                    rowRange.Append(c);
            }

            // Invariant culture keeps the parse independent of the machine's locale; an empty or
            // non-numeric row throws.
            var rowNumber = int.Parse(rowRange.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture);

            return new CellReference(columnRange.ToString(), rowNumber);
        }

        /// <summary>
        /// Reads a reference that may name its sheet and be absolute ("Sheet1!$A$1", "'My
        /// sheet'!B2", "C3"); false when what follows the sheet is not a column and a row.
        /// </summary>
        public static bool TryFromFullCellReference(string reference, out CellReference cellReference)
        {
            cellReference = default(CellReference);
            if (string.IsNullOrEmpty(reference))
            {
                return false;
            }

            var cellPart = reference.Substring(reference.LastIndexOf('!') + 1).Replace("$", string.Empty);
            var columnLength = 0;
            while (columnLength < cellPart.Length && char.IsLetter(cellPart[columnLength]))
            {
                columnLength++;
            }

            if (columnLength == 0 || columnLength == cellPart.Length ||
                !int.TryParse(cellPart.Substring(columnLength), NumberStyles.None, CultureInfo.InvariantCulture, out var rowNumber) ||
                rowNumber < 1)
            {
                return false;
            }

            cellReference = new CellReference(cellPart.Substring(0, columnLength).ToUpperInvariant(), rowNumber);
            return true;
        }

        /// <summary>
        /// Orders references by row, then by column: below 0 when this one comes first.
        /// </summary>
        public int Compare(CellReference other)
        {
            return _rowNumber != other._rowNumber
                ? _rowNumber.CompareTo(other._rowNumber)
                : _columnReference.Number.CompareTo(other._columnReference.Number);
        }

        public override string ToString()
        {
            return FullReference;
        }

        public bool Equals(CellReference other)
        {
            // Column equality compares names ordinally, so "a1" does not equal "A1".
            return Equals(_columnReference, other._columnReference) && Equals(_rowNumber, other._rowNumber);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            return obj is CellReference && Equals((CellReference) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (_columnReference.GetHashCode()*397) ^ _rowNumber.GetHashCode();
            }
        }

        public static bool operator ==(CellReference left, CellReference right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(CellReference left, CellReference right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// With no cell read yet in the row, starts at column A; otherwise steps one column right.
        /// </summary>
        public static CellReference Next(CellReference lastReadCellReference, int lastReadRowId)
        {
            if (lastReadCellReference == default(CellReference))
                return new CellReference("A", lastReadRowId);
            else
                return new CellReference(lastReadCellReference.ColumnReference.Next(), lastReadRowId);
        }
    }
}
