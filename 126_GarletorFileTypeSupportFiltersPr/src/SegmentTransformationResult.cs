/*
 * Holds a segment's rendered HTML together with an error code.
 */
namespace Garletor.FileTypeSupport.Filters.PreviewCommon
{
    public class SegmentTransformationResult
    {
        public string Html { get; set; }
        public string ErrorCode { get; set; }
    }
}
