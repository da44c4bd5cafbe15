using System.Globalization;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Email.Preview
{
	public class EmailBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
	{
		private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

		protected override void AnnotateSegment(Segment segment, string segmentId)
		{
			// Start is added before end; for a segment with a single text child both markers go
			// into that same text, e.g. start + text + end.
			AddSegmentStartAnnotation(segment, segmentId);
			AddSegmentEndAnnotation(segment, segmentId);
		}

		/// <summary>
		/// Creates a text markup which contains a start segment marker
		/// and puts it in front of the passed in segment.
		/// </summary>
		private void AddSegmentStartAnnotation(Segment segment, string segmentId)
		{
			string markerText = _annotationTranscoder.Encode(
				string.Format(CultureInfo.InvariantCulture,
					"GARLETOR/{0}/GARLETOR",
					segmentId));

			// Assumes the segment has at least one child; First and Last throw on an empty
			// segment.
			var firstMarkup = segment.Children.First();

			var text = firstMarkup as TextMarkup;
			if (text != null)
			{
				// When the first child is text, the marker is merged into it instead of adding a
				// new node.
				text.Text = markerText + text.Text;
			}
			else
			{
				var marker = new TextMarkup(markerText);
				segment.Insert(0, marker);
			}
		}

		/// <summary>
		/// Creates a text markup with contains an end marker
		/// and puts it behind the passed in segment.
		/// </summary>
		private void AddSegmentEndAnnotation(Segment segment, string segmentId)
		{
			string markerText = _annotationTranscoder.Encode(
				string.Format(CultureInfo.InvariantCulture,
					"GARLETOR/-/{0}/GARLETOR",
					segmentId));

			var lastMarkup = segment.Children.Last();

			var text = lastMarkup as TextMarkup;
			if (text != null)
			{
				// Appending after existing text keeps the end marker behind all segment content.
				text.Text += markerText;
			}
			else
			{
				var marker = new TextMarkup(markerText);
				segment.Insert(segment.Children.Count, marker);
			}
		}
	}
}
