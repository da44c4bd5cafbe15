/*
 * Maps a search result to its original, non-repaired form.
 */
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Editor.Util;

internal interface ISearchResultService
{
		SearchResult GetOriginalNonRepairedSearchResult(SearchResult searchResult);
}
