/*
 * Checks whether the translation memory's number group and decimal separators appear as a pair in
 * a target language's NumbersSeparators, and resets both separators when asked.
 */
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.AutoSubstitutionValidation
{
    public class NumberSettingsValidator : ISpecificAutoSubstitutionSettingsValidator
    {
        private readonly TranslationMemorySettings _tmSettings;
        private readonly SeparatorCombination _searchedSeparator;

        public NumberSettingsValidator(TranslationMemorySettings tmSettings)
        {
            _tmSettings = tmSettings;

            // The pair is fixed at construction, so this instance does not see later edits to the
            // number settings.
            _searchedSeparator = new SeparatorCombination(tmSettings.NumberGroupSeparator.Value, tmSettings.NumberDecimalSeparator.Value, false);
        }

        public bool AreSettingsValid(LanguageResourceBundle defaultLanguageResourceBundle,
            LanguageResourceBundle targetLanguageResourceBundle)
        {
            // The target bundle's list is preferred. The default bundle, which may be null, is
            // used only when the target's list is null. A missing list, or no entry that matches
            // both the group and decimal separators, makes the result false.
            var separatorsList = targetLanguageResourceBundle.NumbersSeparators ?? defaultLanguageResourceBundle?.NumbersSeparators;

            var searchedSeparator = separatorsList?.Find(s => s.GroupSeparators.Equals(_searchedSeparator.GroupSeparators)
                                                     && s.DecimalSeparators.Equals(_searchedSeparator.DecimalSeparators));

            return searchedSeparator != null;
        }

        public void ResetSettings()
        {
            _tmSettings.NumberGroupSeparator.Reset();
            _tmSettings.NumberDecimalSeparator.Reset();
        }
    }
}
