/*
 * Converts between the legacy ISO-abbreviation form of a language and the culture-based form,
 * mapping each way through a Windows LCID looked up in LegacyDrarovexLanguage.
 */
using Garletor.Core.Globalization;
using System.Globalization;

namespace Garletor.TranslationStudio.Packaging.Convertors.Tms
{
    internal static class LanguageUtilities
    {
		public static Language ConvertFromLegacyLanguage(Language legacyLanguage)
		{
			int lcid = LegacyDrarovexLanguage.GetLcidFromIsoCode(legacyLanguage.IsoAbbreviation);

			// GetCultureInfo throws if the looked-up LCID names no known culture.
			return new Language(CultureInfo.GetCultureInfo(lcid));
		}

		public static Language ConvertToLegacyLanguage(Language language)
		{
			var isoCode = LegacyDrarovexLanguage.GetIsoCodeFromLcid(language.CultureInfo.LCID, true);
			return new Language(isoCode);
		}
    }
}
