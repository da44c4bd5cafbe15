/*
 * Marks each segment of an ODP document so that preview text can be mapped back to it. The marks
 * are encoded start and end markers that carry the segment id. A start marker is also repeated
 * after content control and field placeholders. Segments are processed start marker first, then
 * end marker, then the extra markers.
 */
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Extensions;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Odp.Annotation
{
	public class OdpBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
	{
		private readonly AnnotationTranscoder annotationTranscoder = new AnnotationTranscoder();
		protected override void AnnotateSegment(Segment segment, string segmentId)
		{
			AddSegmentStartAnnotation(segment, segmentId);
			AddSegmentEndAnnotation(segment, segmentId);
			AddExtraSegmentAnnotationAfterPlaceholders(segment, segmentId);
		}
		
		private void AddSegmentStartAnnotation(Segment segment, string segmentId)
		{
			var annotationText = annotationTranscoder.Encode($"GARLETOR/{segmentId}/GARLETOR");
			// First() throws on a segment with no children, so the segment must not be empty.
			var firstItem = segment.Children.First();
			if (firstItem is TextMarkup firstItemAsTextMarkup)
			{
				// A leading text item takes the marker as a prefix, so no extra item is added.
				firstItemAsTextMarkup.Text = annotationText + firstItemAsTextMarkup.Text;
			}
			else
			{
				var annotationMarkup = new TextMarkup(annotationText);
				segment.Insert(0, annotationMarkup);
			}
		}

		private void AddSegmentEndAnnotation(Segment segment, string segmentId)
		{
			// The "-" before the id is what tells an end marker apart from a start marker.
			var annotationText = annotationTranscoder.Encode($"GARLETOR/-/{segmentId}/GARLETOR");

			var lastItem = segment.Children.Last();
			if (lastItem is TextMarkup lastItemAsTextMarkup)
			{
				lastItemAsTextMarkup.Text += annotationText;
			}
			else
			{
				var annotationMarkup = new TextMarkup(annotationText);
				// Inserting at Children.Count appends after the last item.
				segment.Insert(segment.Children.Count, annotationMarkup);
			}
		}
		
		private void AddExtraSegmentAnnotationAfterPlaceholders(Segment segment, string segmentId)
		{
			var annotationText = annotationTranscoder.Encode($"GARLETOR/{segmentId}/GARLETOR");
			// ToList fixes the set of matches before any inserts, so adding items cannot change
			// the sequence while it is being enumerated.
			var containers = segment.AllSubItems.OfType<PlaceholderTag>().Where(pl =>
				pl.Definition.TagContent.StartsWith("<contentcontrol") ||
				pl.Definition.TagContent.StartsWith("<emptyContentControl") || 
				pl.Definition.TagContent.StartsWith("<field")).ToList();
			foreach (var container in containers)
			{
				// The marker goes right after the placeholder. For example, a placeholder at index
				// 2 of a three-item parent gives 3, which is not less than 3, so the marker is
				// appended.
				var indexInParent = container.IndexInParent+1;
				if (indexInParent < container.Parent.Count)
				{
					container.Parent.InsertAt(indexInParent,new TextMarkup(annotationText));
				}
				else
				{
					container.Parent.Add(new TextMarkup(annotationText));
				}
			}
		}		
	}
}
