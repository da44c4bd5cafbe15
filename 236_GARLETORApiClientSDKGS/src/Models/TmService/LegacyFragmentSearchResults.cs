/*
 * Results of a fragment search: the source fragment and its placeables, the result list with its
 * sort order and count, a source hash, source word counts and a flag for multiple translations.
 */
using Garletor.Core.Bcm.BcmModel;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class LegacyFragmentSearchResults
    {
        public Fragment SourceFragment { get; set; }

        public List<RestPlaceable> DocumentPlaceables { get; set; }

        public bool MultipleTranslations { get; set; }

        public List<LegacyFragmentSearchResult> Results { get; set; }

        public RestSortSpecification SortOrder { get; set; }

        public long SourceHash { get; set; }

        public int Count { get; set; }

        public RestWordCounts SourceWordCounts { get; set; }
    }
}
