/*
 * Groups subsegment hits with the source feature start, count and significant feature count,
 * stored as 16-bit values.
 */
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.Search.Legacy
{
    public class LegacySubsegmentSearchResults
    {
        public short SourceFeatureStartIndex { get; set; }

        public short SourceFeatureCount { get; set; }

        public short SignificantFeatureCount { get; set; }

        public List<LegacySubsegmentFragmentSearchResult> Results { get; set; }
    }
}
