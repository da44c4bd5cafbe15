/*
 * Subsegment search condition; AlwaysSearch is 0, so it is the default.
 */
namespace Garletor.TmService.Sdk.Model.Search
{
    public enum RestSubsegmentSearchCondition
    {
        AlwaysSearch,
        SearchIfNoExactSegmentMatch
    }
}
