/*
 * Represents a worksheet column by its letter name and its 1-based number, converting between the
 * two in base 26 with no zero digit. A column built from a name computes its number on the first
 * read of Number and caches it. A column built from a number derives its name at once. Equality
 * and hashing use the name, while the ordering operators compare numbers.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Common
{
    internal struct ColumnReference
    {
        private const char A = 'A';
        private const int LetterRange = 26; //A-Z

        private readonly string _name;
        private int? _number;

        public string Name
        {
            get { return _name; }
        }

        public int Number
        {
            // The cache is written into the struct instance being read, so a copy taken before the
            // first read computes the number again.
            get { return _number ?? (_number = ComputeNumberFromName(_name)).Value; }
        }

        public ColumnReference(int number)
        {
            _number = number;
            _name = ComputeNameFromNumber(number);
        }

        public ColumnReference(string name)
        {
            _name = name;
            _number = null;
        }

        public ColumnReference Next()
        {
            return new ColumnReference(Number + 1);
        }

        private static string ComputeNameFromNumber(int columnNumber)
        {
            var dividend = columnNumber;
            var columnName = string.Empty;
            while (dividend > 0)
            {
                // Subtracting one before the modulo lets 26 map to Z without needing a zero digit.
                // For example, 28 gives modulo 1 ('B') and leaves 1, which gives 'A', so 28
                // becomes "AB". Zero or negative numbers give an empty name.
                var modulo = (dividend - 1) % LetterRange;
                columnName = Convert.ToChar(A + modulo) + columnName;
                dividend = (dividend - modulo) / LetterRange;
            }
            return columnName;
        }

        private static int ComputeNumberFromName(string columnName)
        {
            var sum = 0;
            var i = 1;
            for (var ci = columnName.Length - 1; ci >= 0; ci--)
            {
                var ch = columnName[ci];
                // Reads the letters right to left with place values 1, 26, 676 and so on; "AB" is
                // 2×1 + 1×26 = 28.
                sum += (ch - A + 1) * i;
                i *= LetterRange;
            }
            return sum;
        }

        public bool Equals(ColumnReference other)
        {
            // The comparison is ordinal, so "a" and "A" are not equal.
            return string.Equals(_name, other._name, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            return obj is ColumnReference && Equals((ColumnReference) obj);
        }

        public override int GetHashCode()
        {
            return _name.GetHashCode();
        }

        public static bool operator ==(ColumnReference left, ColumnReference right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ColumnReference left, ColumnReference right)
        {
            return !left.Equals(right);
        }

        public static bool operator <(ColumnReference left, ColumnReference right)
        {
            return left.Number < right.Number;
        }

        public static bool operator >(ColumnReference left, ColumnReference right)
        {
            return left.Number > right.Number;
        }

        public static bool operator <=(ColumnReference left, ColumnReference right)
        {
            return left.Number <= right.Number;
        }

        public static bool operator >=(ColumnReference left, ColumnReference right)
        {
            return left.Number >= right.Number;
        }
    }
}
