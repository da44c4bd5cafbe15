using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
    /// <summary>
    /// One page of term search results; TotalCount can be larger than Terms.Count when the search
    /// is paged.
    /// </summary>
    public class SearchTermsResponse
    {
        /// <summary>
        /// Returns the total number of terms that the search term would return
        /// assuming no pagination restrictions
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// Holds at most the requested PageSize terms, starting at the request's StartIndex.
        /// </summary>
        public List<SearchTermDocument> Terms { get; set; }
    }
}
