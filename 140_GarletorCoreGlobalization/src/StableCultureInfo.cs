/*
 * A CultureInfo created from a base culture name whose identity comes from a LanguageBase and
 * LanguageMetadata instead of from the base culture: name, neutrality, LCID, keyboard layout, ISO
 * names and native name. Date and time patterns and day and month names are copied from the
 * metadata, but the separators are always "/" and ":". Number formatting is a clone of the
 * metadata's with fresh arrays, so changing this culture does not touch the metadata. The explicit
 * parent lets a chain of these cultures link to each other instead of to system cultures.
 */
using System.Globalization;
using System.Linq;
using Garletor.Core.Globalization.LanguageMetadata;

namespace Garletor.Core.Globalization
{
    /// <summary>
    /// internal use only - helper class
    /// </summary>
    public class StableCultureInfo : CultureInfo
    {
        private readonly LanguageBase _language;
        private readonly LanguageMetadata.LanguageMetadata _languageMetadata;
        private readonly StableCultureInfo ParentCultureInfo;

        public StableCultureInfo(LanguageBase language, StableCultureInfo parent, LanguageMetadata.LanguageMetadata languageMetadata, string baseLanguageCode, string englishName)
            : base(baseLanguageCode)
        {
            _language = language;
            _languageMetadata = languageMetadata;
            ParentCultureInfo = parent;

            // The base constructor has already created the DateTimeFormat being altered here, so
            // only its listed members change and everything else, such as the calendar, stays from
            // baseLanguageCode.
            AlterDateTimeFormatInfo(DateTimeFormat, _languageMetadata.DateTimeFormat);
            NumberFormat = CloneNumberFormatInfo(_languageMetadata.NumberFormat);
            EnglishName = englishName;
        }

        /// <summary>
        /// Forces all DateSeparator and TimeSeparator values to invariant equivalence to the general purpose en-US.
        /// </summary>
        private static void AlterDateTimeFormatInfo(DateTimeFormatInfo result, DateTimeFormatInfo info)
        {
            result.DateSeparator = @"/";
            result.TimeSeparator = @":";
            result.AMDesignator = info.AMDesignator;
            result.PMDesignator = info.PMDesignator;
            result.FullDateTimePattern = info.FullDateTimePattern;
            result.LongDatePattern = info.LongDatePattern;
            result.LongTimePattern = info.LongTimePattern;
            result.ShortDatePattern = info.ShortDatePattern;
            result.ShortTimePattern = info.ShortTimePattern;
            result.AbbreviatedDayNames = info.AbbreviatedDayNames.ToArray();
            result.AbbreviatedMonthNames = info.AbbreviatedMonthNames.ToArray();
            result.AbbreviatedMonthGenitiveNames = info.AbbreviatedMonthGenitiveNames.ToArray();
            result.DayNames = info.DayNames.ToArray();
            result.MonthGenitiveNames = info.MonthGenitiveNames.ToArray();
            result.MonthNames = info.MonthNames.ToArray();
            result.ShortestDayNames = info.ShortestDayNames.ToArray();
        }

        private static NumberFormatInfo CloneNumberFormatInfo(NumberFormatInfo info)
        {
            // Clone returns a writable copy even from a read-only original, which allows the array
            // properties to be replaced with separate copies.
            NumberFormatInfo result = info.Clone() as NumberFormatInfo;
            result.CurrencyGroupSizes = info.CurrencyGroupSizes.ToArray();
            result.NativeDigits = info.NativeDigits.ToArray();
            result.NumberGroupSizes = info.NumberGroupSizes.ToArray();
            result.PercentGroupSizes = info.PercentGroupSizes.ToArray();
            return result;
        }

        public override string DisplayName => EnglishName;

        public override string EnglishName { get; }

        public override bool IsNeutralCulture => _language.IsNeutral;

        public override int LCID => _languageMetadata.LCID;

        public override int KeyboardLayoutId => _languageMetadata.KeyboardLayoutId;

        public override string NativeName => _languageMetadata.NativeName;

        /// <summary>
        /// Name comes from the language code, not from baseLanguageCode, so it can differ from the
        /// culture used for construction.
        /// </summary>
        public override string Name => _language.LanguageCode;

        /// <summary>
        /// An empty name returns the instance itself, following the CultureInfo convention that the
        /// invariant culture is its own parent; otherwise the parent passed in is returned, which
        /// may be null.
        /// </summary>
        public override CultureInfo Parent => Name.Length > 0 ? ParentCultureInfo : this;

        public override string ThreeLetterISOLanguageName => _languageMetadata.ThreeLetterISOLanguageName;

        public override string ThreeLetterWindowsLanguageName => _languageMetadata.ThreeLetterWindowsLanguageName;

        public override string TwoLetterISOLanguageName => _languageMetadata.TwoLetterISOLanguageName;
    }
}
