/*
 * Marks each segment handed over by the base annotator with a start and an end annotation tied to
 * that segment's ID, both encoded through the same transcoder.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Filters.Xml.Preview.Common;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.FileTypePreviewComponents
{
	internal class AemBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
	{
		/// <summary>
		/// Created once per annotator and reused for every segment that annotator handles.
		/// </summary>
		private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

		protected override void AnnotateSegment(Segment segment, string segmentId)
		{
			AnnotationHelpers.AddSegmentStartAnnotation(segment, segmentId, _annotationTranscoder);
			AnnotationHelpers.AddSegmentEndAnnotation(segment, segmentId, _annotationTranscoder);
		}
	}
}
