using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Concordance
{
    /// <summary>
    /// Builds request models for source or target concordance searches.
    /// </summary>
    public interface IConcordanceRequestBuilder
    {
        /// <summary>
        /// Builds a concordance request used for concordance searches in general (segment source concordance search or target concordance search)
        /// </summary>
        /// <param name="settings">The concordance serach settings</param>
        /// <param name="searchText">The search text if it is a target concordance serach or the search language is not auto and we have a segment pair</param>
        /// <param name="languagePair">The source and the target languages</param>
        /// <returns>The request model</returns>
        TranslationRequestV2 BuildConcordanceRequest(SearchSettings settings, string searchText, LanguagePair languagePair, string profileId);
    }
}
