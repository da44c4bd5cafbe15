using System.Globalization;
using System.Linq;

namespace Garletor.Core.Globalization
{
	/// <summary>
	/// The LCID-based language codes of older Drarovex files (TTX, MultiTerm): the culture name in capitals, such as
	/// "DE-DE". An LCID or code .NET does not know throws CultureNotFoundException.
	/// </summary>
	public static class LegacyDrarovexLanguage
	{
		private const int LocaleCustomUnspecified = 4096;

		/// <summary>
		/// The LCIDs of every neutral and specific culture .NET knows, in ascending order.
		/// </summary>
		public static int[] GetAllLcids()
		{
			return CultureInfo.GetCultures(CultureTypes.NeutralCultures | CultureTypes.SpecificCultures)
				.Select(x => x.LCID)
				.Where(x => x != CultureInfo.InvariantCulture.LCID && x != LocaleCustomUnspecified)
				.Distinct()
				.OrderBy(x => x)
				.ToArray();
		}

		/// <summary>
		/// "EN-US" for 1033, or "EN" without the country.
		/// </summary>
		public static string GetIsoCodeFromLcid(int lcid, bool includeCountry)
		{
			var name = CultureInfo.GetCultureInfo(lcid).Name.ToUpperInvariant();
			var separator = name.IndexOf('-');
			return includeCountry || separator < 0 ? name : name.Substring(0, separator);
		}

		public static string GetEnglishNameFromLcid(int lcid)
		{
			return CultureInfo.GetCultureInfo(lcid).EnglishName;
		}

		public static string GetNativeNameFromLcid(int lcid)
		{
			return CultureInfo.GetCultureInfo(lcid).NativeName;
		}

		/// <summary>
		/// The name of the LCID in the given format, without the country part "(…)" or region code unless asked; null for an
		/// LCID .NET does not know.
		/// </summary>
		public static string GetLocaleInfo(int lcid, LanguageFormat format, bool includeCountry)
		{
			CultureInfo culture;
			try
			{
				culture = CultureInfo.GetCultureInfo(lcid);
			}
			catch (CultureNotFoundException)
			{
				return null;
			}
			if (format == LanguageFormat.ISOCode)
				return GetIsoCodeFromLcid(lcid, includeCountry);
			var name = format == LanguageFormat.NativeName ? culture.NativeName : culture.EnglishName;
			var country = name.IndexOf(" (");
			return includeCountry || country < 0 ? name : name.Substring(0, country);
		}

		/// <summary>
		/// The LCID of a code in any letter case, e.g. 1031 for "DE-DE".
		/// </summary>
		public static int GetLcidFromIsoCode(string isoCode)
		{
			return CultureInfo.GetCultureInfo(isoCode).LCID;
		}
	}
}
