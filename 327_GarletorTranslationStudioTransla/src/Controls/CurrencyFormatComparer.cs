/*
 * Decides whether two currency formats match by comparing their symbol, category and the
 * comma-joined text of their symbol positions and separators; the currency editor uses it to test
 * an edited list against the culture's defaults.
 */
namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	using System.Collections.Generic;
	using System.Linq;

	using Garletor.LanguagePlatform.Core.Tokenization;

	internal class CurrencyFormatComparer : IEqualityComparer<CurrencyFormat>
	{
		public bool Equals(CurrencyFormat a, CurrencyFormat b)
		{
			// A null Category is turned into an empty string, so formats with a null category and
			// an empty category compare equal.
			static (string, string, string, string) ToTuple(CurrencyFormat f) =>
				(f.Symbol, f.Category ?? string.Empty, JoinValues(f.CurrencySymbolPositions), JoinValues(f.Separators));

			if (a == null && b == null)
				return true;
			else if (a == null || b == null)
				return false;

			var (oa, ob) = (ToTuple(a), ToTuple(b));
			return oa.Item1 == ob.Item1 &&
				   oa.Item2 == ob.Item2 &&
				   oa.Item3 == ob.Item3 &&
				   oa.Item4 == ob.Item4;
		}

		public int GetHashCode(CurrencyFormat format) => (format.Symbol, format.Category, format.Separators, format.CurrencySymbolPositions).GetHashCode();

		/// <summary>
		/// A null sequence joins to an empty string, and values 1 and 2 join to "1,2".
		/// </summary>
		internal static string JoinValues<T>(IEnumerable<T> values) =>
			string.Join(",", (values ?? Enumerable.Empty<T>()).Select(value => value.ToString()).ToArray());
	}
}
