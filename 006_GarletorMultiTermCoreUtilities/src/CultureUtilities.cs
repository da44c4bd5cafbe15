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
	}
}
