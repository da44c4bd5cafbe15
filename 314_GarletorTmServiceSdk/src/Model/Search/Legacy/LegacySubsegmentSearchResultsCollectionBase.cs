/*
 * Holds the source segment's feature strings and a list of results per fragment.
 */
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.Search.Legacy
{
    public class LegacySubsegmentSearchResultsCollectionBase
    {
        public List<string> SourceSegmentFeatures { get; set; }
        public List<LegacySubsegmentSearchResults> ResultsPerFragment { get; set; }
    }
}
