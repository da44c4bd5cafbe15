using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Concordance
{
    /// <summary>
    /// Runs a concordance search against the given service.
    /// </summary>
    public interface IConcordanceSearcher
    {
        /// <summary>
        /// Performs a concordance search
        /// </summary>
        /// <param name="settings">The concordance search settings</param>
        /// <param name="searchText">The searched text if it is a target concordance search or we have a segment pair</param>
        /// <param name="languagePair">The source and the target languages</param>
        /// <param name="translationBFFService">The translation BFF service used to connect to the proxy</param>
        /// <returns>Returns the concordance search results</returns>
        SearchResults Search(SearchSettings settings, string searchText, LanguagePair languagePair, string profileId, ITranslationBFFService translationBFFService);
    }
}
