/*
 * Builds language lists for the wizard from language directions. It gives the distinct source
 * languages, the target languages paired with a chosen source, and LanguageItem wrappers. The
 * wrappers are found by matching ISO codes against a list of selectable flags taken once at
 * construction.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Platform.UI.FlagsControls;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard.GeneralFileBased
{
    /// <summary>
    /// This is the clone of LanguageItemsProvider from translation memory wizard and the purpose of this 
    /// is to provide target language for translation memory wizard.
    /// </summary>
    public class LanguageItemsProviderFromDirection
    {
        private readonly List<ISelectableFlag> _allFlags;

        public LanguageItemsProviderFromDirection(ISelectableSupportedFlagsList selectableFlags)
        {
            // Copies the flags into its own list, and all lookups use this copy.
            _allFlags = new List<ISelectableFlag>(selectableFlags);
        }

        internal List<Language> GetSourceLanguagesFromData(ILanguageDirection[] languageDirections)
        {
            // Duplicates collapse through the hash set, so a source used by several directions
            // appears once; the list order follows the set, not the input.
            var sourceSet = new HashSet<Language>();
            foreach (ILanguageDirection direction in languageDirections)
            {
                sourceSet.Add(direction.SourceLanguage);
            }
            return new List<Language>(sourceSet);
        }

        internal List<Language> GetTargetLanguagesFromData(ILanguageDirection[] languageDirections, LanguageItem sourceLanguage)
        {
            var targetSet = new HashSet<Language>();
            foreach (ILanguageDirection direction in languageDirections)
            {
                // Matches each direction's source culture name to the item's ISO code, ignoring
                // case. For example, directions en-US to de-DE, en-US to fr-FR and de-DE to en-US,
                // with source en-US, give de-DE and fr-FR.
                if (string.Equals(direction.SourceLanguage.CultureInfo.Name, sourceLanguage.IsoCode, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    targetSet.Add(direction.TargetLanguage);
                }
            }
            return new List<Language>(targetSet);
        }

        internal List<LanguageItem> GetLanguageInfoList(List<Language> input)
        {
            var languageInfoList = new List<LanguageItem>();
            // A null list yields an empty list rather than an exception.
            if (input == null)
            {
                return languageInfoList;
            }

            languageInfoList.AddRange(input.Select(lang => GetLanguageInfo(lang.CultureInfo.Name)));

            return languageInfoList;
        }

        private static System.Func<ISelectableFlag, bool> AreEqual(string languageCode)
        {
            return ((selectableFlag) => string.Equals(languageCode, selectableFlag.IsoCode, System.StringComparison.InvariantCultureIgnoreCase));
        }

        internal LanguageItem GetLanguageInfo(string languageCode)
        {
            // Single throws unless exactly one flag has the code, so every language passed in must
            // appear once in the flag list.
            ISelectableFlag flag = _allFlags.Single(AreEqual(languageCode));
            return new LanguageItem(flag, new LanguageItemGroup(flag.Category));
        }
    }
}
