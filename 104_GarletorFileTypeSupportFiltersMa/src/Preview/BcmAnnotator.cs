/*
 * Marks where each segment starts and ends by wrapping it in encoded marker text. AnnotateSegment
 * builds a start marker and an end marker from the segment id and runs them through the annotation
 * transcoder. AddSegmentAnnotation then puts the start marker before the segment's content and the
 * end marker after it. AddExtraSegmentAnnotationAfterPlaceholders then adds another copy of the
 * start marker after each placeholder whose definition metadata has the link-reference key.
 */
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Markdown.Preview
{
	internal class BcmAnnotator : AbstractBcmSegmentAnnotator
	{
		private readonly IAnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

		protected override void AnnotateSegment(Segment segment, string segmentId)
		{
			var startAnnotation = _annotationTranscoder.Encode(
                string.Format(CultureInfo.InvariantCulture, "GARLETOR/{0}/GARLETOR", segmentId));

			var endAnnotation = _annotationTranscoder.Encode(
                string.Format(CultureInfo.InvariantCulture, "GARLETOR/-/{0}/GARLETOR", segmentId));

			AddSegmentAnnotation(segment, startAnnotation, endAnnotation);

			AddExtraSegmentAnnotationAfterPlaceholders(segment, startAnnotation);
		}

		private void AddExtraSegmentAnnotationAfterPlaceholders(Segment segment, string startAnnotation)
		{
			// The matching placeholders are collected into a list before the loop, because the
			// loop inserts new items into the same tree that AllSubItems walks.
			var placeholderTags = segment.AllSubItems.OfType<PlaceholderTag>()
				.Where(pl => pl.Definition.Metadata.ContainsKey("Is link reference placeholder")).ToList();

			foreach (var placeholderTag in placeholderTags)
			{
				// The marker goes right after the placeholder. If the placeholder is the last
				// child, the index equals Count and the marker is appended instead. For example, a
				// placeholder at index 2 of 3 children gives index 3, so Add is used.
				var index = placeholderTag.IndexInParent + 1;
				if (index < placeholderTag.Parent.Count)
				{
					// Each insertion gets its own TextMarkup instance, even though every copy
					// carries the same start annotation text.
					var startTextMarkup = new TextMarkup(startAnnotation);
					placeholderTag.Parent.Insert(index, startTextMarkup);
				}
				else
				{
					placeholderTag.Parent.Add(new TextMarkup(startAnnotation));
				}
			}
		}

		private void AddSegmentAnnotation(Segment segment, string startAnnotation, string endAnnotation)
		{
			var startTextMarkup = new TextMarkup(startAnnotation);
			// Inserting at index 0 puts the start marker before all existing content. Add puts the
			// end marker after the last item.
			segment.Insert(0, startTextMarkup);

			var endTextMarkup = new TextMarkup(endAnnotation);
			segment.Add(endTextMarkup);
		}
	}
}
