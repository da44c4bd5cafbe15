/*
 * Marks each segment handed in by the base class with a start annotation and then an end
 * annotation under the same segment id. A single AnnotationTranscoder instance, held for the
 * annotator's lifetime, encodes both.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.Common
{
    internal class SimpleXmlBcmAnnotator : AbstractBcmSegmentAnnotator
    {
        private readonly AnnotationTranscoder
            _annotationTranscoder = new AnnotationTranscoder();

        protected override void AnnotateSegment(Segment segment, string segmentId)
        {
            AnnotationHelpers.AddSegmentStartAnnotation(segment, segmentId, _annotationTranscoder);
            AnnotationHelpers.AddSegmentEndAnnotation(segment, segmentId, _annotationTranscoder);
        }
    }
}
