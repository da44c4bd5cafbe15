/*
 * Describes a span between the From and Into segment positions, together with a length.
 */
namespace Garletor.TmService.Sdk.Model
{
    public class RestSegmentRange
    {
        public RestSegmentPosition From { get; set; }
        public RestSegmentPosition Into { get; set; }
        public int Length { get; set; }
    }
}
