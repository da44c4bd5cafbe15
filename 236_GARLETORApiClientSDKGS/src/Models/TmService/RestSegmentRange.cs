/*
 * A span from one segment position into another, with its length.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestSegmentRange
    {
        public RestSegmentPosition From { get; set; }
        public RestSegmentPosition Into { get; set; }
        public int Length { get; set; }
    }
}
