/*
 * Wraps the outcome of a fragment search: the source fragment with its placeables, word counts and
 * hash, the list of individual results, the sort order applied and a multiple-translations flag.
 */
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;
using Garletor.TmService.Sdk.Model.Search.Settings;

namespace Garletor.TmService.Sdk.Model.Search.MultiTm
{
    public class RestFragmentSearchResults
    {
        public Fragment SourceFragment { get; set; }

        public List<RestPlaceable> DocumentPlaceables { get; set; }
        
        public bool MultipleTranslations { get; set; }

        public RestWordCounts SourceWordCounts { get; set; }

        public List<RestFragmentSearchResult> Results { get; set; }
        
        public RestSortSpecification SortOrder { get; set; }

        public long SourceHash { get; set; }

        /// <summary>
        /// Count is a plain settable value; nothing here derives it from Results or keeps the two
        /// in step when the list changes.
        /// </summary>
        public int Count { get; set; }
    }
}
