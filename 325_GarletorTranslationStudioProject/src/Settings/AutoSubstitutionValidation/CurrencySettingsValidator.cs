/*
 * Checks whether the translation memory's currency group and decimal separators appear as a pair
 * for a target language, and resets both separators when asked.
 */
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.AutoSubstitutionValidation
{
    public class CurrencySettingsValidator : ISpecificAutoSubstitutionSettingsValidator
    {
        private readonly TranslationMemorySettings _tmSettings;
        private readonly SeparatorCombination _searchedSeparator;

        public CurrencySettingsValidator(TranslationMemorySettings tmSettings)
        {
            _tmSettings = tmSettings;
            // The pair is captured at construction, so this instance does not see later edits to
            // the currency settings.
            _searchedSeparator = new SeparatorCombination(tmSettings.CurrencyGroupSeparator.Value, tmSettings.CurrencyDecimalSeparator.Value, false);
        }

        public bool AreSettingsValid(LanguageResourceBundle defaultLanguageResourceBundle,
            LanguageResourceBundle targetLanguageResourceBundle)
        {
            // The target bundle's list is used unless it is null, in which case the default
            // bundle's list is used; the default bundle may be null. The currency pair is looked
            // up in the NumbersSeparators list.
            var separatorsList =  targetLanguageResourceBundle.NumbersSeparators ?? defaultLanguageResourceBundle?.NumbersSeparators;

            var searchedSeparator = separatorsList?.Find(s => s.GroupSeparators.Equals(_searchedSeparator.GroupSeparators)
                                                              && s.DecimalSeparators.Equals(_searchedSeparator.DecimalSeparators));

            // A missing list, or no entry that matches both separators, makes the result false.
            return searchedSeparator != null;
        }

        public void ResetSettings()
        {
            _tmSettings.CurrencyGroupSeparator.Reset();
            _tmSettings.CurrencyDecimalSeparator.Reset();
        }
    }
}
