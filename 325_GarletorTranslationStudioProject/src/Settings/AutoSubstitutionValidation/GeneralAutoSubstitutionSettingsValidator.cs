/*
 * Runs the validators built by an ISpecificValidatorBuilder over a list of target language
 * bundles, reports which auto-substitution settings were not accepted, and can reset only those.
 * Each bundle filters out the validators it accepts. A validator therefore stays in
 * InvalidSettings only if it failed for every target bundle that was checked.
 */
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.AutoSubstitutionValidation
{
    public class GeneralAutoSubstitutionSettingsValidator
    {
        private readonly ISpecificValidatorBuilder _validatorBuilder;

        public GeneralAutoSubstitutionSettingsValidator(ISpecificValidatorBuilder validatorBuilder)
        {
            _validatorBuilder = validatorBuilder;
        }

        public AutoSubstitutionValidationResult CheckAutoSubstitutionSettings(
            TranslationMemorySettings tmSettings,
            List<LanguageResourceBundle> targetLanguageResourceBundles,
            LanguageResourceBundle defaultLanguageResourceBundle = null)
        {
            if (tmSettings == null)
            {
                // Null settings, or a builder that returns no validators, give a result with
                // neither property assigned here.
                return new AutoSubstitutionValidationResult();
            }

            var validators = _validatorBuilder.Build(tmSettings);
            if (validators is null || validators.Count == 0)
            {
                return new AutoSubstitutionValidationResult();
            }

            // If the bundle list is null or empty, nothing is filtered, and every built validator
            // is returned as invalid.
            if (targetLanguageResourceBundles != null)
            {
                foreach (var targetBundle in targetLanguageResourceBundles)
                {
                    // Stops early once every validator has been accepted by some earlier bundle.
                    if (validators.Count == 0)
                    {
                        return new AutoSubstitutionValidationResult();
                    }

                    // Example: with Number and DateTime validators, bundle A accepts only Number
                    // and bundle B accepts DateTime. After A only DateTime remains, and after B
                    // the list is empty. If B was the last bundle, that empty list is returned.
                    var tmpValidators = new List<ISpecificAutoSubstitutionSettingsValidator>();

                    foreach (var v in validators)
                    {
                        if (!v.AreSettingsValid(defaultLanguageResourceBundle, targetBundle))
                        {
                            // this validator is not valid; add it to the returned invalid validators
                            tmpValidators.Add(v);
                        }
                    }

                    validators = tmpValidators;
                }
            }
            
            return new AutoSubstitutionValidationResult
            {
                InvalidSettings = validators,
                TranslationMemorySettings = tmSettings,
            };
        }

        public void ResetInvalid(AutoSubstitutionValidationResult validationResult)
        {
            // Each listed validator resets only the settings it checked, and all of these resets
            // happen inside one BeginEdit/EndEdit pair.
            if (validationResult.InvalidSettings.Count > 0)
            {
                // as other changes have also been made on settings, we need to delay updating controls until after all settings
                // have been properly reset
                validationResult.TranslationMemorySettings.BeginEdit();
                foreach (var setting in validationResult.InvalidSettings)
                {
                    setting.ResetSettings();
                }
                validationResult.TranslationMemorySettings.EndEdit();
            }
        }
    }
}
