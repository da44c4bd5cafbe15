/*
 * Chooses which auto-substitution validators apply to a translation memory's settings. It adds one
 * validator each for number separators, currency separators and date/time patterns, in that order,
 * and only when the matching settings have a value, so the list holds zero to three validators.
 */
using System.Collections.Generic;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.AutoSubstitutionValidation
{
    public class SpecificValidatorBuilder : ISpecificValidatorBuilder
    {
        public List<ISpecificAutoSubstitutionSettingsValidator> Build(TranslationMemorySettings tmSettings)
        {
            // When nothing is set, the list stays empty and
            // GeneralAutoSubstitutionSettingsValidator returns early.
            var returned = new List<ISpecificAutoSubstitutionSettingsValidator>();

            // if the project has NumberGroupSeparator or NumberDecimalSeparator set we need to check these settings
            if (!string.IsNullOrEmpty(tmSettings.NumberGroupSeparator.Value)
                || !string.IsNullOrEmpty(tmSettings.NumberDecimalSeparator.Value))
            {
                returned.Add(new NumberSettingsValidator(tmSettings));
            }

            // A separator made only of a space counts as set, because only null or empty values
            // are skipped here. The date and time patterns below also skip values that are only
            // whitespace.
            if (!string.IsNullOrEmpty(tmSettings.CurrencyGroupSeparator.Value)
                || !string.IsNullOrEmpty(tmSettings.CurrencyDecimalSeparator.Value))
            {
                returned.Add(new CurrencySettingsValidator(tmSettings));
            }

            // if the project has LongDatePattern, ShortDatePattern, LongTimePattern or ShortTimePattern set we need to check these settings
            if (!string.IsNullOrWhiteSpace(tmSettings.LongDatePattern.Value)
                || !string.IsNullOrWhiteSpace(tmSettings.ShortDatePattern.Value)
                || !string.IsNullOrWhiteSpace(tmSettings.LongTimePattern.Value)
                || !string.IsNullOrWhiteSpace(tmSettings.ShortTimePattern.Value))
            {
                returned.Add(new DateTimeSettingsValidator(tmSettings));
            }

            return returned;
        }
    }
}
