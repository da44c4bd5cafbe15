/*
 * Checks the translation memory's long and short date and time patterns against the formats that
 * language resource bundles list, and resets all four patterns when asked. Each pattern keeps its
 * own flag, which can change only from false to true. Across repeated AreSettingsValid calls, a
 * pattern found in one bundle therefore stays valid while the others are looked up in later
 * bundles.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.AutoSubstitutionValidation
{
    public class DateTimeSettingsValidator : ISpecificAutoSubstitutionSettingsValidator
    {
        private readonly TranslationMemorySettings _tmSettings;
        /// <summary>
        /// Snapshot of the four patterns taken at construction, so later edits to the settings are
        /// not seen.
        /// </summary>
        private readonly AutoSubstitutionDateTimePatterns _dateTimeSettings;

        /// <summary>
        /// Sticky per-pattern results. Once a flag is true it is neither rechecked nor cleared for
        /// the life of the instance.
        /// </summary>
        private bool areLongDatesValid;
        private bool areLongTimesValid;
        private bool areShortDatesValid;
        private bool areShortTimesValid;

        private List<string> _allDatePatterns;
        private List<string> _allTimePatterns;

        public DateTimeSettingsValidator(TranslationMemorySettings tmSettings)
        {
            _tmSettings = tmSettings;
            _dateTimeSettings = new AutoSubstitutionDateTimePatterns
            {
                LongDatePattern = tmSettings.LongDatePattern.Value,
                ShortDatePattern = tmSettings.ShortDatePattern.Value,
                LongTimePattern = tmSettings.LongTimePattern.Value,
                ShortTimePattern = tmSettings.ShortTimePattern.Value
            };
        }
        public bool AreSettingsValid(LanguageResourceBundle defaultLanguageResourceBundle,
            LanguageResourceBundle targetLanguageResourceBundle)
        {
            // Rebuilds the merged pattern lists for this bundle pair before the flags that are
            // still false are rechecked.
            ReadDateTimePatternsFromTm(defaultLanguageResourceBundle, targetLanguageResourceBundle);

            if (!areLongDatesValid)
            {
                areLongDatesValid = _allDatePatterns.Contains(_dateTimeSettings.LongDatePattern);
            }

            if (!areShortDatesValid)
            {
                areShortDatesValid = _allDatePatterns.Contains(_dateTimeSettings.ShortDatePattern);
            }

            if (!areLongTimesValid)
            {
                areLongTimesValid = _allTimePatterns.Contains(_dateTimeSettings.LongTimePattern);
            }

            if (!areShortTimesValid)
            {
                areShortTimesValid = _allTimePatterns.Contains(_dateTimeSettings.ShortTimePattern);
            }

            // Example: if the long date is found in the first bundle and the other three patterns
            // in the second, the first call returns false and the second returns true.
            return areLongDatesValid && areShortDatesValid && areLongTimesValid && areShortTimesValid;
        }

        public void ResetSettings()
        {
            _tmSettings.LongDatePattern.Reset();
            _tmSettings.ShortDatePattern.Reset();
            _tmSettings.LongTimePattern.Reset();
            _tmSettings.ShortTimePattern.Reset();
        }

        private void ReadDateTimePatternsFromTm(LanguageResourceBundle defaultLanguageResourceBundle, LanguageResourceBundle targetLanguageResourceBundle)
        {
            // Each list comes from the target bundle when it is not null, and otherwise from the
            // default bundle, which may itself be null.
            var allLongDatePatterns = targetLanguageResourceBundle.LongDateFormats ?? defaultLanguageResourceBundle?.LongDateFormats;
            var allShortDatePatterns = targetLanguageResourceBundle.ShortDateFormats ?? defaultLanguageResourceBundle?.ShortDateFormats;
            var allLongTimePatterns = targetLanguageResourceBundle.LongTimeFormats ?? defaultLanguageResourceBundle?.LongTimeFormats;
            var allShortTimePatterns = targetLanguageResourceBundle.ShortTimeFormats ?? defaultLanguageResourceBundle?.ShortTimeFormats;

            // Long and short formats are pooled, so a long date pattern matches if it appears
            // among either the long or the short date formats. Union drops duplicates, and missing
            // lists count as empty.
            _allDatePatterns = Merge(allLongDatePatterns, allShortDatePatterns);
            _allTimePatterns = Merge(allLongTimePatterns, allShortTimePatterns);

            List<T> Merge<T>(List<T> l, List<T> m)
            {
                return (l ?? Enumerable.Empty<T>()).Union(m ?? Enumerable.Empty<T>()).ToList();
            }
        }
    }
}
