/*
 * Subsegment results for one range of source features, given by a start index and a count, along
 * with a significant feature count.
 */
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class LegacySubsegmentSearchResults
    {
        public short SourceFeatureStartIndex { get; set; }

        public short SourceFeatureCount { get; set; }

        public short SignificantFeatureCount { get; set; }

        public List<LegacySubsegmentFragmentSearchResult> Results { get; set; }
    }
}
