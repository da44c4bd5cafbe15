/*
 * A point within a segment, given as an Index and a Position.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestSegmentPosition
    {
        public int Index { get; set; }
        public int Position { get; set; }
    }
}
