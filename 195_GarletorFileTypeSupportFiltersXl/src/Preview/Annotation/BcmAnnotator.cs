/*
 * Marks each segment so its id survives into the preview: an encoded "GARLETOR/{id}/GARLETOR" text
 * is inserted as the segment's first item, where ParagraphProcessorBase.HandleSegments later finds
 * it, removes it and decodes it.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.Xliff.Preview.Annotation
{
	/// <inheritdoc/>
	internal class BcmAnnotator : AbstractBcmSegmentAnnotator
	{
		private readonly IAnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

		protected override void AnnotateSegment(Segment segment, string segmentId)
		{
			var mark = new TextMarkup(_annotationTranscoder.Encode($"GARLETOR/{segmentId}/GARLETOR"));
			segment.Insert(0, mark);
		}
	}
}
