/*
 * Declares validators that check auto-substitution settings against a default and a target
 * language resource bundle and can reset those settings. A builder creates a list of these
 * validators from translation memory settings.
 */
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.AutoSubstitutionValidation
{
    public interface ISpecificAutoSubstitutionSettingsValidator
    {
        bool AreSettingsValid(LanguageResourceBundle defaultLanguageResourceBundle, LanguageResourceBundle targetLanguageResourceBundle);
        void ResetSettings();
    }

    public interface ISpecificValidatorBuilder
    {
        List<ISpecificAutoSubstitutionSettingsValidator> Build(Garletor.ProjectApi.Settings.TranslationMemorySettings tmSettings);
    }
}
