/*
 * Marks segments in the bilingual document model for the node-tree preview. For each segment the
 * base annotator hands over, AnnotateSegment wraps the segment text in encoded start and end
 * markers. It then adds further copies of the start marker right after every placeholder and at
 * the front of every tag pair's content. All markers are encoded by the one AnnotationTranscoder
 * the instance holds.
 */
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Extensions;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.XmlNodeTreePreview
{
	internal class NodeTreePreviewBcmAnnotator : AbstractBcmSegmentAnnotator
	{
		private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

		protected override void AnnotateSegment(Segment segment, string segmentId)
		{
			Filters.Xml.Preview.LanguageCloud.Common.AnnotationHelpers.AddSegmentStartAnnotation(
                segment, segmentId, _annotationTranscoder);
			Filters.Xml.Preview.LanguageCloud.Common.AnnotationHelpers.AddSegmentEndAnnotation(
                segment, segmentId, _annotationTranscoder);

			AddExtraSegmentAnnotationAfterStartTagsAndPlaceholders(segment, segmentId);
		}

		private void AddExtraSegmentAnnotationAfterStartTagsAndPlaceholders(Segment segment, string segmentId)
		{
			// Same start-marker text as the segment's own start marker, encoded once and reused
			// for every extra insertion.
			var encodedSegmentStarterPlus = _annotationTranscoder.Encode(string.Format("GARLETOR/{0}/GARLETOR", segmentId));

			// ToList takes a snapshot, so the inserts below do not alter the sequence being
			// enumerated.
			var placeholderTags = segment.AllSubItems.OfType<PlaceholderTag>().ToList();
			foreach (var placeholderTag in placeholderTags)
			{
				// Slot just after the placeholder: a placeholder at index 2 of a parent with 3
				// children gives 3, which is not less than 3, so the marker is appended instead.
				var indexInParent = placeholderTag.IndexInParent + 1;
				if (indexInParent < placeholderTag.Parent.Count)
				{
					placeholderTag.Parent.InsertAt(indexInParent, new TextMarkup(encodedSegmentStarterPlus));
				}
				else
				{
					placeholderTag.Parent.Add(new TextMarkup(encodedSegmentStarterPlus));
				}
			}

			var startTagPairs = segment.AllSubItems.OfType<TagPair>().ToList();
			foreach (var startTag in startTagPairs)
			{
				// Index 0 puts the marker as the first child inside the tag pair, ahead of its
				// content.
				startTag.InsertAt(0, new TextMarkup(encodedSegmentStarterPlus));
			}
		}
	}
}
