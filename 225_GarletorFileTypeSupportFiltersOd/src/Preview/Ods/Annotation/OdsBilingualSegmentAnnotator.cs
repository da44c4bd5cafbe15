/*
 * Marks segments from the bilingual API in ODS files. Each reference joins the paragraph unit id
 * and the segment id. Start and end markers are encoded with the spreadsheet transcoder, and only
 * paragraph units that have a table cell context are marked.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html.Annotation;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Ods.Annotation
{
	public class OdsBilingualSegmentAnnotator : AbstractBilingualSegmentAnnotator
	{
		private readonly XlsxAnnotationTranscoder annotationTranscoder = new XlsxAnnotationTranscoder();

		protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
		{
			// For example, paragraph unit "pu1" and segment "3" give "pu1DELIMITER3".
			var segmentReference = $"{paragraphUnitId}DELIMITER{segment.Properties.Id.Id}";
			AddSegmentStartAnnotation(segment, segmentReference);
			AddSegmentEndAnnotation(segment, segmentReference);
		}

		protected override bool CanAnnotateParagraphUnit(IParagraphUnit paragraphUnit)
		{
			// for ODS preview, only annotate cells
			return paragraphUnit.Properties.Contexts.Contexts.Any(context => context.ContextType == "x-tm-table-cell");
		}

		private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
		{			
			var annotationText = annotationTranscoder.Encode($"GARLETOR/{segmentReference}/GARLETOR");
			// First() throws on a segment with no items.
			var firstItem = segment.First();
			if (firstItem is IText firstItemAsTextMarkup)
			{
				firstItemAsTextMarkup.Properties.Text = annotationText + firstItemAsTextMarkup.Properties.Text;
			}
			else
			{
				// When the segment starts with a non-text item, a new text item holding the start
				// marker is put before it.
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
				// This appends to the trailing text. Otherwise a new text item holding the end
				// marker is added at the end.
				lastItemAsTextMarkup.Properties.Text += annotationText;
			}
			else
			{
				var annotationMarkup = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotationText));
				segment.Add(annotationMarkup);
			}
		}
	}
}
