/*
 * Copies auto-localization settings from the core tokenization model into the translation
 * service's model, and returns null when no settings are given. The date and time patterns pass
 * through unchanged, while the enum and other non-string values are sent as strings.
 */
using System;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using CoreLanguageTokenization = Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.BestMatchService.TranslationProvider.Helpers
{
    public class AutoLocalizationSettingsExtractor
    {
        public static AutoLocalizationSettings? ExtractAutoLocalizationSettings(CoreLanguageTokenization.AutoLocalizationSettings? coreAutoLocalizationSettings)
        {
            if (coreAutoLocalizationSettings == null)
                return null;

            return new AutoLocalizationSettings
            {
                LongDatePattern = coreAutoLocalizationSettings.LongDatePattern,
                ShortDatePattern = coreAutoLocalizationSettings.ShortDatePattern,
                LongTimePattern = coreAutoLocalizationSettings.LongTimePattern,
                ShortTimePattern = coreAutoLocalizationSettings.ShortTimePattern,
                UnitSeparationMode = Enum.GetName(coreAutoLocalizationSettings.UnitSeparationMode.GetType(), coreAutoLocalizationSettings.UnitSeparationMode),
                UnitSeparator = coreAutoLocalizationSettings.UnitSeparator.ToString(),
                LocalizationParametersSource = Enum.GetName(coreAutoLocalizationSettings.LocalizationParametersSource.GetType(), coreAutoLocalizationSettings.LocalizationParametersSource),
                DisabledRecognizers = coreAutoLocalizationSettings.DisableAutoSubstitution.ToString(),
            };
        }
    }
}
