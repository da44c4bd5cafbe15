/*
 * Wraps a segment's content in start and end marker strings built from the segment id and encoded
 * by the given transcoder. Each marker is merged into the adjacent text child when there is one;
 * otherwise it becomes a new text child.
 */
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.Common
{
	// ReSharper disable once InconsistentNaming
	internal static class AnnotationHelpers
	{
		public static void AddSegmentStartAnnotation(Segment segment, string segmentId, IAnnotationTranscoder transcoder)
		{
			var annotationText = transcoder.Encode($"GARLETOR/{segmentId}/GARLETOR");
			// Prepending to an existing leading text child keeps the child count unchanged.
			// Otherwise a new child is inserted at index 0, which also covers an empty segment.
			if (segment.Children.FirstOrDefault() is TextMarkup existingTextMarkup)
			{
				existingTextMarkup.Text = annotationText + existingTextMarkup.Text;
			}
			else
			{
				var textMarkup = new TextMarkup(annotationText);
				segment.Insert(0, textMarkup);
			}
		}

		public static void AddSegmentEndAnnotation(Segment segment, string segmentId, IAnnotationTranscoder transcoder)
		{
			var annotationText = transcoder.Encode($"GARLETOR/-/{segmentId}/GARLETOR");
			if (segment.Children.LastOrDefault() is TextMarkup existingTextMarkup)
			{
				existingTextMarkup.Text += annotationText;
			}
			else
			{
				var textMarkup = new TextMarkup(annotationText);
				segment.Insert(segment.Children.Count, textMarkup);
			}
		}
	}
}
