/*
 * Contract that maps a translation response to concordance search results, with a flag for
 * target-only searches.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Concordance
{
    public interface IConcordanceResponseBuilder
    {
        SearchResults BuildConcordanceResults(TranslationResponseV2 response, bool targetOnly);
    }
}
