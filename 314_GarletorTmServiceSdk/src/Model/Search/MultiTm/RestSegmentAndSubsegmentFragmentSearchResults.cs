/*
 * Adds per-segment subsegment result collections to the ordinary fragment search results, so one
 * response carries both kinds.
 */
using Garletor.TmService.Sdk.Model.Search.MultiTm;

namespace Garletor.TmService.Sdk.Model.Search.MultiTm
{
    public class RestSegmentAndSubsegmentFragmentSearchResults : RestFragmentSearchResults
    {
        public RestSubsegmentFragmentSearchResultsCollection[] SubsegmentSearchResults { get; set; }
    }
}
