/*
 * Marks each segment in the preview by putting an encoded text item in front of its content. The
 * marker identifies the segment through its paragraph unit id and its segment id.
 */
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;


namespace Garletor.FileTypeSupport.Filters.Xliff.Preview.Annotation
{
	/// <summary>
	/// Segment annotator implemented according to the filter's previous implementation using transcoders to encode annotation data.
	/// </summary>
	internal class BilingualSegmentAnnotator : AbstractBilingualSegmentAnnotator
	{
		private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();
		private const string IdCombinationFormat = "{0}DELIMITER{1}";

		protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
		{
			// For paragraph "p1" and segment "3", this gives "p1DELIMITER3", which is wrapped as
			// "GARLETOR/p1DELIMITER3/GARLETOR" before encoding.
			var segmentIdentifier = string.Format(IdCombinationFormat, paragraphUnitId, segment.Properties.Id.Id);
			var garletorAnnotation = _annotationTranscoder.Encode($"GARLETOR/{segmentIdentifier}/GARLETOR");
			AddSegmentAnnotation(segment, garletorAnnotation);
		}

		private void AddSegmentAnnotation(ISegment segment, string startAnnotation)
		{
			var annotationProperties = PropertiesFactory.CreateTextProperties(startAnnotation);
			var annotationData = ItemFactory.CreateText(annotationProperties);
			// Inserting at index 0 places the marker before all existing segment content.
			segment.Insert(0, annotationData);
		}
	}
}
