/*
 * Segment search results extended with a collection of subsegment search results.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestSegmentAndSubsegmentSearchResults : RestSearchResults
    {
        public RestSubsegmentSearchResultsCollection SubsegmentSearchResults { get; set; }
    }
}
