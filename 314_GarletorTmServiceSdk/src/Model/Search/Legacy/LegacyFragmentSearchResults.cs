/*
 * Legacy result set for a fragment search: the source fragment with its placeables, hash and word
 * counts, the hits with their count, and the sort order applied. No JSON attributes are set, so
 * serializer settings decide how it is written.
 */
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;
using Garletor.TmService.Sdk.Model.Search.Settings;

namespace Garletor.TmService.Sdk.Model.Search.Legacy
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
