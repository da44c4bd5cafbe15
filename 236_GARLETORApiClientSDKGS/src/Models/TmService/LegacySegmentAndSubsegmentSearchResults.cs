/*
 * Extends the fragment search results with a list of subsegment result collections.
 */
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class LegacySegmentAndSubsegmentSearchResults : LegacyFragmentSearchResults
    {
        public List<LegacySubsegmentFragmentSearchResultsCollection> SubsegmentSearchResults { get; set; }
    }
}
