/*
 * Holds one worksheet cell as a column plus a row number and keeps its text form, such as "B3",
 * which is built once in the constructor. FromFullReference parses that text back into a cell.
 * Next steps one column to the right on a given row, and starts at column A when it is given the
 * default value. Equality compares the column name and the row, which matches the hash.
 */
using System.Globalization;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Common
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

            // The text is cached so that ToString and FullReference return it without rebuilding
            // it; column "B" with row 3 gives "B3".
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

            // Letters go to the column part and every other character goes to the row part, so
            // "AB12" becomes column "AB" and row 12; a character such as '$' lands in the row text
            // and makes int.Parse throw FormatException.
            foreach (var c in fullReference)
            {
                if (char.IsLetter(c))
                    columnRange.Append(c);
                else
                    rowRange.Append(c);
            }

            var rowNumber = int.Parse(rowRange.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture);

            return new CellReference(columnRange.ToString(), rowNumber);
        }

        public override string ToString()
        {
            return FullReference;
        }

        public bool Equals(CellReference other)
        {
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

        public static CellReference Next(CellReference lastReadCellReference, int lastReadRowId)
        {
            // A default CellReference has a null column name and row 0, and it equals only another
            // default value; in that case the row starts at column A. Otherwise, given B3 and row
            // 4, the result is C4.
            if (lastReadCellReference == default(CellReference))
                return new CellReference("A", lastReadRowId);
            else
                return new CellReference(lastReadCellReference.ColumnReference.Next(), lastReadRowId);
        }
    }
}
