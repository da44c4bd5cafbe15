/*
 * Builds the sorted list of language items for the file-based translation memory wizard. Recently
 * used language codes are read from settings and fed to a selectable flag list. Flags that repeat
 * a recently used language outside the first category are dropped. Each remaining flag becomes a
 * LanguageItem tied to the group for its category, and the result is sorted by name.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Common.FlagsControls.SelectAware;
using Garletor.MultiSelectComboBox.API;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard.GeneralFileBased
{
    internal static class LanguageItemsProvider
    {
        /// <summary>
        /// Adds all system languages sorted by language name.
        /// </summary>
        /// <returns> The language items.</returns>
        internal static List<LanguageItem> AddAllLanguagesSorted()
        {
            var allLanguages = GetAllLanguageGroups();
            // The ordinal comparison is case-sensitive and compares character codes, so "Zulu"
            // sorts before "afrikaans".
            allLanguages.Sort((lhs, rhs) => string.Compare(lhs.Name, rhs.Name, System.StringComparison.Ordinal));

            return allLanguages;
        }

        /// <summary>
        /// Adds all language groups.
        /// </summary>
        private static List<LanguageItem> GetAllLanguageGroups()
        {
            var recentlyUsed = RecentlyUsedLanguages.FromString(new RecentlyUsedLanguagesSettings().RecentlyUsedLanguagesCodes);
            var supportedFlags = new SelectableSupportedFlagsList(recentlyUsed);

            var languageItemGroups = supportedFlags.FlagCategories.Select(c => new LanguageItemGroup(c)).ToList();

            // Indexing [0] throws if there are no flag categories. Flags in this first category
            // are never removed as duplicates.
            var flagCategory = supportedFlags.FlagCategories[0];
            // The flags are copied so that the removals below do not change supportedFlags itself.
            var flags = new List<SelectableFlag>(supportedFlags);

            RemoveDuplicateFlagEntries(flags, recentlyUsed, flagCategory);

            // First throws if no group matches a flag's category.
            return flags.Select(selectableFlag => new LanguageItem(selectableFlag, languageItemGroups.First(g => g.HasCategory(selectableFlag.Category))))
                .ToList();
        }

        private static void RemoveDuplicateFlagEntries(ICollection<SelectableFlag> flags, IEnumerable<Language> languages, FlagCategory category)
        {
            // we need to check the country version flags for duplicates
            // and remove the country version we already added from the language list
            foreach (var language in languages)
            {
                // At most one flag is removed for each recently used language: the first one whose
                // ISO code matches case-insensitively.
                var duplicate = flags
                    .FirstOrDefault(a => string.Equals(a.IsoCode, language.IsoAbbreviation, System.StringComparison.InvariantCultureIgnoreCase) && a.Category.Criteria != category.Criteria);
                if (duplicate != null)
                {
                    flags.Remove(duplicate);
                }
            }
        }
    }
}
