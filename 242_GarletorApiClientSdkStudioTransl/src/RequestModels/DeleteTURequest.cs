/*
 * Request to delete a translation unit, given by a language pair and a Definition; it carries no
 * content.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels
{
    public class DeleteTURequest
    {
        public LanguagePair LanguagePair { get; set; }
        public Definition Definition { get; set; }
    }
}
