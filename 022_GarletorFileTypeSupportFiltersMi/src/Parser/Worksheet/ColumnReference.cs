/*
 * Converts between column letters and 1-based column numbers in bijective base 26, where A is 1, Z
 * is 26 and AA is 27. A value built from a number computes its name at once. A value built from a
 * name parses its number on the first read of Number and keeps it in _number. Equality and hashing
 * compare names ordinally, while the ordering operators compare numbers.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	using System;

	internal struct ColumnReference
	{
		private const char A = 'A';

		private const int LetterRange = 'Z' - 'A' + 1;

		private readonly string _name;

		private int? _number;

		public string Name => _name;

		public int Number => _number ?? (int)(_number = ComputeNumberFromName(_name));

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
			int remaining = columnNumber;
			string name = string.Empty;
			while (remaining > 0)
			{
				// Subtracting 1 maps each letter to 0–25. For 28, digit 1 gives B and remaining
				// becomes 27 / 26 = 1; digit 0 then gives A, so the name is AB. Zero or a negative
				// number gives an empty name.
				int digit = (remaining - 1) % LetterRange;
				name = Convert.ToChar(A + digit) + name;
				remaining = (remaining - digit) / LetterRange;
			}
			return name;
		}

		private static int ComputeNumberFromName(string columnName)
		{
			int number = 0;
			int placeValue = 1;
			for (int index = columnName.Length - 1; index >= 0; index--)
			{
				char c = columnName[index];
				// Each uppercase letter counts 1–26 times its place value, so AB gives 2 + 1 * 26
				// = 28, and an empty name gives 0.
				number += (c - A + 1) * placeValue;
				placeValue *= LetterRange;
			}
			return number;
		}

		public bool Equals(ColumnReference other)
		{
			return string.Equals(_name, other._name, StringComparison.Ordinal);
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			return obj is ColumnReference && Equals((ColumnReference)obj);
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
