/*
 * Wraps a decimal cell value so that a number parsed in one culture is written back in invariant
 * form. For example, "1.234,5" read with de-DE parses to 1234.5, and ToString gives "1234.5".
 * Equality and hashing come from decimal, so 1.0 and 1.00 compare equal even though ToString keeps
 * their different scales.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Cells
{
	using System;
	using System.Globalization;

	internal struct CellNumber
	{
		private readonly decimal _value;

		private CellNumber(decimal value)
		{
			_value = value;
		}

		public static bool TryParse(string input, CultureInfo cultureInfo, out CellNumber cellNumber)
		{
			// When the parse fails, the out value stays the default, which holds zero.
			cellNumber = default(CellNumber);

			decimal value;
			if (decimal.TryParse(input, NumberStyles.Any, cultureInfo, out value))
			{
				cellNumber = new CellNumber(value);
				return true;
			}

			return false;
		}

		public override string ToString()
		{
			return _value.ToString(CultureInfo.InvariantCulture);
		}

		public bool Equals( CellNumber other)
		{
			return _value.Equals(other._value);
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			return obj is CellNumber && Equals((CellNumber)obj);
		}

		public override int GetHashCode()
		{
			return _value.GetHashCode();
		}

		public static bool operator ==(CellNumber left, CellNumber right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(CellNumber left, CellNumber right)
		{
			return !left.Equals(right);
		}
	}
}
