/*
 * Groups subsegment matches for one run of source features, given by a start index and a count,
 * together with a significant-feature count.
 */
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.Search.MultiTm
{
    public class RestSubsegmentFragmentSearchResults
    {
        public short SourceFeatureStartIndex { get; set; }

        public short SourceFeatureCount { get; set; }

        public short SignificantFeatureCount { get; set; }

        public List<RestSubsegmentFragmentSearchResult> Results { get; set; }
    }
}
