/*
 * Whether subsegment search always runs or only when no exact segment match exists.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public enum RestSubsegmentSearchCondition
    {
        AlwaysSearch = 0, // 0x00000000
        SearchIfNoExactSegmentMatch = 1, // 0x00000001
    }
}
