using System.Globalization;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.NodeTreePreview
{
	public class NodeTreePreviewBcmAnnotator : AbstractBcmSegmentAnnotator
	{
		readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

		protected override void AnnotateSegment(Segment segment, string segmentId)
		{
			AddSegmentStartAnnotation(segment, segmentId, _annotationTranscoder);
			AddSegmentEndAnnotation(segment, segmentId, _annotationTranscoder);
			// This runs after the start and end markers are added, so the extra markers are placed
			// inside the segment's content.
			AddExtraSegmentAnnotationAfterStartTagsAndPlaceholders(segment, segmentId);
		}

		/// <summary>
		/// For structure preview we need to insert segment marker also after
		/// start tags and placeholders to make sure that the segmentation will
		/// work in the visitor based annotator if the start tags and placeholders
		/// are mapped to markers. Placeholders and start tags are treated as
		/// inclusive because it's the content that is important. The visitor code
		/// will then break up the start tag/content causing the two tags to be
		/// rendered separately with a tag meta data dot.
		/// </summary>
		private void AddExtraSegmentAnnotationAfterStartTagsAndPlaceholders(Segment segment, string segmentId)
		{
			// The same start marker is reused after each tag so that content after it is assigned
			// to this segment again.
			var extraAnnotationAfterStartTagAndPlaceholder = _annotationTranscoder.Encode(
				string.Format(CultureInfo.InvariantCulture, "GARLETOR/{0}/GARLETOR", segmentId));
			// The list is taken first because the loop inserts into parents, which would change
			// the collection while it is being enumerated.
			var placeholders = segment.AllSubItems.OfType<PlaceholderTag>().ToList();
			foreach (var placeholder in placeholders)
			{
				var textAfterIdx = placeholder.IndexInParent + 1;
				// When the placeholder is the last child, the marker is appended instead of
				// inserted.
				if (textAfterIdx < placeholder.Parent.Count)
				{
					placeholder.Parent.Insert(textAfterIdx, new TextMarkup(extraAnnotationAfterStartTagAndPlaceholder)
					{
						Parent = placeholder.Parent
					});
				}
				else
				{
					placeholder.Parent.Add(new TextMarkup(extraAnnotationAfterStartTagAndPlaceholder));
				}
			}
			var startTagPairs = segment.AllSubItems.OfType<TagPair>().ToList();
			foreach (var tagPair in startTagPairs)
			{
				// The marker goes at index 0, right after the pair's start tag.
				tagPair.Insert(0, new TextMarkup(extraAnnotationAfterStartTagAndPlaceholder)
				{
					Parent = tagPair
				});
			}
		}

		public static void AddSegmentStartAnnotation(Segment segment, string segmentId, IAnnotationTranscoder transcoder)
		{
			var segStartText = transcoder.Encode(string.Format(CultureInfo.InvariantCulture, "GARLETOR/{0}/GARLETOR", segmentId));
			// First() throws on an empty segment; segments are expected to have at least one
			// child.
			var firstChild = segment.Children.First();
			var textMarkup = firstChild as TextMarkup;
			if (textMarkup != null)
			{
				// The marker is merged into existing leading text so no extra node is created.
				textMarkup.Text = segStartText + textMarkup.Text;
			}
			else
			{
				var textMarkupStart = new TextMarkup(segStartText);
				segment.Insert(0, textMarkupStart);
			}
		}

		public static void AddSegmentEndAnnotation(Segment segment, string segmentId, IAnnotationTranscoder transcoder)
		{
			// The end marker differs from the start marker only by the "-/" part, which is what
			// tells the pairing logic it is an end.
			var segEndText = transcoder.Encode(string.Format(CultureInfo.InvariantCulture, "GARLETOR/-/{0}/GARLETOR", segmentId));
			var lastChild = segment.Children.Last();
			var textMarkup = lastChild as TextMarkup;
			if (textMarkup != null)
			{
				textMarkup.Text += segEndText;
			}
			else
			{
				var textMarkupStart = new TextMarkup(segEndText);
				segment.Insert(segment.Children.Count, textMarkupStart);
			}
		}
	}
}
