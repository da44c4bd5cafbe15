/*
 * Does the same segment marking as the BCM ODP annotator, but on the bilingual API's segments. It
 * builds each reference from the paragraph unit id and the segment id. The start, end and
 * post-placeholder markers are added in that order, and each is encoded by the shared transcoder.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html.Annotation;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Odp.Annotation
{
	internal class OdpBilingualSegmentAnnotator : AbstractBilingualSegmentAnnotator
	{
		private readonly AnnotationTranscoder annotationTranscoder = new AnnotationTranscoder();
		protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
		{
			// For example, paragraph unit "pu1" and segment "3" give "pu1DELIMITER3". The
			// reference is therefore unique across paragraph units, not only within one.
			var segmentReference = $"{paragraphUnitId}DELIMITER{segment.Properties.Id.Id}";
			AddSegmentStartAnnotation(segment, segmentReference);
			AddSegmentEndAnnotation(segment, segmentReference);
			AddExtraSegmentAnnotationAfterPlaceholders(segment, segmentReference);
		}

		private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
		{
			var annotationText = annotationTranscoder.Encode($"GARLETOR/{segmentReference}/GARLETOR");
			// First() throws if the segment has no items.
			var firstItem = segment.First();
			if (firstItem is IText firstItemAsTextMarkup)
			{
				firstItemAsTextMarkup.Properties.Text = annotationText + firstItemAsTextMarkup.Properties.Text;
			}
			else
			{
				// When the segment does not begin with text, a new text item holding the marker is
				// put at position 0.
				var annotationMarkup = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotationText));
				segment.Insert(0, annotationMarkup);
			}
		}

		private void AddSegmentEndAnnotation(ISegment segment, string segmentReference)
		{
			var annotationText = annotationTranscoder.Encode($"GARLETOR/-/{segmentReference}/GARLETOR");

			var lastItem = segment.Last();
			if (lastItem is IText lastItemAsTextMarkup)
			{
				// This appends to an existing trailing text item rather than adding a separate
				// item.
				lastItemAsTextMarkup.Properties.Text += annotationText;
			}
			else
			{
				var annotationMarkup = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotationText));
				segment.Add(annotationMarkup);
			}
		}
		private void AddExtraSegmentAnnotationAfterPlaceholders(ISegment segment, string segmentReference)
		{
			var annotationText = annotationTranscoder.Encode($"GARLETOR/{segmentReference}/GARLETOR");
			// The matches are materialized before the loop because the inserts below change the
			// parents that AllSubItems walks.
			var containers = segment.AllSubItems.OfType<IPlaceholderTag>().Where(pl =>
				pl.Properties.TagContent.StartsWith("<contentcontrol") ||
				pl.Properties.TagContent.StartsWith("<emptyContentControl") ||
				pl.Properties.TagContent.StartsWith("<field")).ToList();
			foreach (var container in containers)
			{
				// If the placeholder is the last child, the index equals Count and Add appends
				// instead.
				var indexInParent = container.IndexInParent + 1;
				if (indexInParent < container.Parent.Count)
				{
					container.Parent.Insert(indexInParent, ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotationText)));
				}
				else
				{
					container.Parent.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotationText)));
				}
			}
		}
	}
}
