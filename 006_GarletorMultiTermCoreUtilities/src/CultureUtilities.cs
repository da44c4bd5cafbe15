using System.Globalization;

namespace Garletor.MultiTerm.Core.Utilities
{
	public static class CultureUtilities
	{
		public static bool IsRightToLeft(string locale)
		{
			// An unknown or empty locale is taken as left-to-right.
			try
			{
				return !string.IsNullOrEmpty(locale) && new CultureInfo(locale).TextInfo.IsRightToLeft;
			}
			catch (CultureNotFoundException)
			{
				return false;
			}
		}

		/// <summary>
		/// The culture of an ISO code such as "de-DE"; null for an empty or unknown code.
		/// </summary>
		public static CultureInfo GetCultureInfoFromIsoCode(this string isoCode)
		{
			try
			{
				return string.IsNullOrEmpty(isoCode) ? null : CultureInfo.GetCultureInfo(isoCode);
			}
			catch (CultureNotFoundException)
			{
				return null;
			}
		}

		/// <summary>
		/// True when Russian text holds the letter ё (or Ё), which term lookup treats as е.
		/// </summary>
		public static bool NeedsNormalisation(this string text)
		{
			return !string.IsNullOrEmpty(text) && (text.IndexOf('ё') >= 0 || text.IndexOf('Ё') >= 0);
		}

		/// <summary>
		/// Russian text with ё written as е (and Ё as Е).
		/// </summary>
		public static string NormaliseRussian(this string text)
		{
			return text?.Replace('ё', 'е').Replace('Ё', 'Е');
		}
	}
}
