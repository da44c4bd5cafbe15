/*
 * Request to add or update translation units: the unit content, the language pair it applies to,
 * and a Definition.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels
{
    public class AddOrUpdateTUsRequest
    {
        public TranslationUnitsContent Content { get; set; }

        public LanguagePair LanguagePair { get; set; }

        public Definition Definition { get; set; }
    }
}
