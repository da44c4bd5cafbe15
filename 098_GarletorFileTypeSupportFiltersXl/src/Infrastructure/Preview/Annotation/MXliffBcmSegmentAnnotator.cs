/*
 * Marks a preview segment by inserting a TextMarkup at index 0 that holds the encoded string
 * "GARLETOR/<segmentId>/GARLETOR", so the marker comes before all of the segment's content.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Annotation
{
    internal class MXliffBcmSegmentAnnotator: AbstractBcmSegmentAnnotator
    {
        private readonly IAnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

        protected override void AnnotateSegment(Segment segment, string segmentId)
        {
            TextMarkup annotationMarkup = new TextMarkup(_annotationTranscoder.Encode($"GARLETOR/{segmentId}/GARLETOR"));
            segment.Insert(0, annotationMarkup);
        }
    }
}
