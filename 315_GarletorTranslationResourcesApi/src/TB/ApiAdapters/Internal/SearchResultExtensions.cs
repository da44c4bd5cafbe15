/*
 * Copies a public search result into a new internal one, returning null for null input; the
 * Language is wrapped in a LanguageAdapter rather than copied.
 */
using PublicSearch = MideLix.API.TranslationResources.Terminology.Search;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
    internal static class SearchResultExtensions
    {
        public static SearchResult ToInternalSearchResult(this PublicSearch.SearchResult searchResult)
        {
            if (searchResult == null)
                return null;

            return new SearchResult
            {
                Id = searchResult.Id,
                Language = new LanguageAdapter(searchResult.Language),
                Score = searchResult.Score,
                Text = searchResult.Text
            };
        }
    }
}
