/*
 * Extends the legacy fragment results with one subsegment result collection per entry.
 */
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.Search.Legacy
{
    public class LegacySegmentAndSubsegmentSearchResults: LegacyFragmentSearchResults
    {
        public List<LegacySubsegmentFragmentSearchResultsCollection> SubsegmentSearchResults { get; set; }
    }
}
