using PublicSearchResult = MideLix.API.TranslationResources.Terminology.Search.SearchResult;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Public
{
	/// <summary>
	/// Public API extension methods used to convert objects from the Termbase to their equivalent on the Public API.
	/// </summary>
	public static class SearchResultExtensions
	{
		/// <summary>
		/// Converts an Internal termbase search result to a Public API search result.
		/// </summary>
		/// <param name="searchResult">The internal termbase search result.</param>
		/// <returns>The Public API termbase search result.</returns>
		public static PublicSearchResult ToPublicSearchResult(this SearchResult searchResult)
		{
			// Null maps to null; the language is wrapped in a LanguageAdapter that reads through
			// to it rather than copying it.
			return searchResult == null
					? null
					: new PublicSearchResult
						  {
							  Id = searchResult.Id,
							  Language = new LanguageAdapter(searchResult.Language),
							  Score = searchResult.Score,
							  Text = searchResult.Text
						  };
		}
	}
}
