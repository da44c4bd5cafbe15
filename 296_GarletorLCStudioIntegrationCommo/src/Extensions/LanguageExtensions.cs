using System;
using System.Globalization;
using System.Linq;
using Garletor.LanguageCloud.Common.Domain;

namespace Garletor.LCStudioIntegration.Common.Extensions
{
    /// <summary>
    /// The cloud names a language by the three-letter Windows name of its culture, in lower case
    /// ("enu" for en-US, "eng" for en-GB, "deu" for de-DE, "frc" for fr-CA).
    /// </summary>
    public static class LanguageExtensions
    {
        /// <summary>
        /// The culture name (lower case) of a cloud language code, e.g. "de-de" for "deu"; a
        /// specific culture is taken before a neutral one. Null when no culture has the code.
        /// </summary>
        public static string GetLCLocale(this string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }

            CultureInfo culture = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Concat(CultureInfo.GetCultures(CultureTypes.NeutralCultures))
                .FirstOrDefault(c => string.Equals(c.ThreeLetterWindowsLanguageName, code, StringComparison.OrdinalIgnoreCase));
            return culture?.Name.ToLowerInvariant();
        }

        /// <summary>
        /// The culture of a cloud language, or null when its code names none.
        /// </summary>
        public static CultureInfo GetCulture(this Language language)
        {
            string locale = language?.Code.GetLCLocale();
            return locale == null ? null : CultureInfo.GetCultureInfo(locale);
        }
    }
}
