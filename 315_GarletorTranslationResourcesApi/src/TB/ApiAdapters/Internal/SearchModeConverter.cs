/*
 * Maps each public search mode (Normal, Fuzzy, FullText) onto the internal mode of the same name.
 */
using System;
using PublicSearch = MideLix.API.TranslationResources.Terminology.Search;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
    public static class SearchModeConverter
    {
        public static SearchMode ConvertToInternalSearchMode(PublicSearch.SearchMode searchMode)
        {
            switch (searchMode)
            {
                case PublicSearch.SearchMode.Normal:
                    return SearchMode.Normal;
                case PublicSearch.SearchMode.Fuzzy:
                    return SearchMode.Fuzzy;
                case PublicSearch.SearchMode.FullText:
                    return SearchMode.FullText;
                // Any other value, such as an integer cast to the enum, throws
                // ArgumentOutOfRangeException naming the parameter.
                default:
                    throw new ArgumentOutOfRangeException("searchMode");
            }
        }
    }
}
