/*
 * Wraps every segment of a BCM segment pair in encoded start and end markers that carry the
 * segment id. AnnotateSegmentPair first pads an empty source or target with one space and then
 * hands the pair to the base annotator. AnnotateSegment puts the start marker before the first
 * child and the end marker after the last one. A marker is merged into a neighbouring text markup
 * when there is one; otherwise it becomes a new text markup.
 */
using System.Globalization;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.Preview
{
	public class GDFBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
	{
		private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

		protected override void AnnotateSegmentPair(SegmentPair segmentPair)
		{
			// An empty segment gets a single space so it has at least one child; Children.Last()
			// in AddSegmentEndAnnotation throws on an empty sequence.
			void AddSpaceIfEmpty(Segment segment)
			{
				if (segment.Count == 0)
				{
					segment.Add(new TextMarkup(" "));
				}
			}

			AddSpaceIfEmpty(segmentPair.Source);
			AddSpaceIfEmpty(segmentPair.Target);

			base.AnnotateSegmentPair(segmentPair);
		}

		protected override void AnnotateSegment(Segment segment, string segmentId)
		{
			// The start marker goes in first. For id "7" and a single text child "abc", the text
			// becomes Encode("GARLETOR/7/GARLETOR") + "abc" + Encode("GARLETOR/-/7/GARLETOR").
			AddSegmentStartAnnotation(segment, segmentId);
			AddSegmentEndAnnotation(segment, segmentId);
		}

		private void AddSegmentStartAnnotation(Segment segment, string segmentId)
		{
			var annotation =
				_annotationTranscoder.Encode(string.Format(CultureInfo.InvariantCulture, "GARLETOR/{0}/GARLETOR", segmentId));

			// FirstOrDefault returns null when there are no children, and null fails the
			// TextMarkup test, so a new text markup is inserted at the front instead.
			var markupData = segment.Children.FirstOrDefault();
            if (markupData is TextMarkup tm)
			{
				tm.Text = annotation + tm.Text;
			}
			else
			{
				var textMarkup = new TextMarkup(annotation);
				segment.Insert(0, textMarkup);
			}
		}

		private void AddSegmentEndAnnotation(Segment segment, string segmentId)
		{
			var annotation =
				_annotationTranscoder.Encode(string.Format(CultureInfo.InvariantCulture, "GARLETOR/-/{0}/GARLETOR", segmentId));

			// Unlike the start marker, Last() requires at least one child. Because the start
			// marker has already been added, a segment always has one here.
			var markupData = segment.Children.Last();
            if (markupData is TextMarkup tm)
			{
				tm.Text = tm.Text + annotation;
			}
			else
			{
				var textMarkup = new TextMarkup(annotation);
				segment.Insert(segment.Children.Count, textMarkup);
			}
		}
	}
}
