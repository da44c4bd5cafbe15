/*
 * Pairs a cell reference with the relative path of its worksheet and gives the pair value equality
 * over both parts. The same cell address on two different worksheets therefore compares unequal.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells
{
    using System;

    internal struct ExtendedCellReference
    {
        private readonly CellReference _reference;
        private readonly string _worksheetRelativePath;

        public CellReference Reference
        {
            get { return _reference; }
        }

        public string WorksheetRelativePath
        {
            get { return _worksheetRelativePath; }
        }

        public ExtendedCellReference(CellReference reference, string worksheetRelativePath)
            : this()
        {
            _reference = reference;
            _worksheetRelativePath = worksheetRelativePath;
        }

        /// <summary>
        /// The string form is parsed with CellReference.FromFullReference before delegating to the
        /// main constructor.
        /// </summary>
        public ExtendedCellReference(string cellReference, string worksheetRelativePath)
            : this(CellReference.FromFullReference(cellReference), worksheetRelativePath)
        {
        }

        #region Overrides

        public bool Equals(ExtendedCellReference other)
        {
            // The path comparison is ordinal, so paths that differ only in letter case make the
            // references unequal.
            return _reference.Equals(other._reference) && string.Equals(_worksheetRelativePath, other._worksheetRelativePath, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            // A null argument returns false at once, and any boxed value of another type fails the
            // type check before unboxing.
            return obj is ExtendedCellReference && Equals((ExtendedCellReference) obj);
        }

        public override int GetHashCode()
        {
            // The two hashes are combined by multiplying by 397 and then XOR. The unchecked block
            // makes overflow wrap instead of throwing.
            unchecked
            {
                return (_reference.GetHashCode()*397) ^ _worksheetRelativePath.GetHashCode();
            }
        }

        public static bool operator ==(ExtendedCellReference left, ExtendedCellReference right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ExtendedCellReference left, ExtendedCellReference right)
        {
            return !left.Equals(right);
        }

        #endregion
    }
}
