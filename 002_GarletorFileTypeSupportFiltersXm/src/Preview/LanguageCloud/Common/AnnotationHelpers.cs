using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.Common
{
	internal static class AnnotationHelpers
	{
		public static void AddSegmentStartAnnotation(Segment segment, string segmentId, IAnnotationTranscoder transcoder)
		{
			// Start marker format "GARLETOR/<id>/GARLETOR"; the end marker adds "-/" so the two
			// can be told apart.
			string annotationString = transcoder.Encode(string.Format("GARLETOR/{0}/GARLETOR", segmentId));
			// First throws on a segment with no children.
			if (segment.Children.First() is TextMarkup firstTextMarkup)
			{
				// Prefixed to existing text rather than added as a new item, so no extra markup
				// child is created.
				firstTextMarkup.Text = annotationString + firstTextMarkup.Text;
			}
			else
			{
				// no text, just place the SIG as the first item in the segment's list of children
				var textMarkup = new TextMarkup(annotationString);
				segment.Insert(0, textMarkup);
			}
		}

		public static void AddSegmentEndAnnotation(Segment segment, string segmentId, IAnnotationTranscoder transcoder)
		{
			string annotationString = transcoder.Encode(string.Format("GARLETOR/-/{0}/GARLETOR", segmentId));
			// Last throws on a segment with no children.
			if (segment.Children.Last() is TextMarkup lastTextMarkup)
			{
				lastTextMarkup.Text += annotationString;
			}
			else
			{
				// no text, just place the SIG as the last item in the segment's list of children
				var textMarkup = new TextMarkup(annotationString);
				// Inserting at Count places the marker after every existing child.
				segment.Insert(segment.Children.Count, textMarkup);
			}
		}
	}
}
