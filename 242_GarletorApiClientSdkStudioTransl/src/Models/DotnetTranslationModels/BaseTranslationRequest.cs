/*
 * Pairs the text to search with the source and target LanguagePair.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class BaseTranslationRequest
    {
        public string SearchText { get; set; }

        public LanguagePair LanguagePair { get; set; }
    }
}
