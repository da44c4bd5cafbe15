/*
 * Marks ODS segments with encoded start and end markers that carry the segment id. The markers use
 * the spreadsheet transcoder and no placeholder markers are added. Only paragraph units that lie
 * in a table cell context are marked.
 */
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html.Annotation;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Ods.Annotation
{
	public class OdsBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
	{
		private readonly XlsxAnnotationTranscoder annotationTranscoder = new XlsxAnnotationTranscoder();

		protected override void AnnotateSegment(Segment segment, string segmentId)
		{
			AddSegmentStartAnnotation(segment, segmentId);
			AddSegmentEndAnnotation(segment, segmentId);
		}

		protected override bool CanAnnotateParagraphUnit(ParagraphUnit paragraphUnit, FileSkeleton fileSkeleton)
		{
			// for ODS preview, only annotate cells
			return fileSkeleton.ContextDefinitions.Where(context => paragraphUnit.StructureContextId == context.Id ||
			                                                        paragraphUnit.ContextList?.Contains(context.Id) == true)
				.Any(context => context.TypeId == "x-tm-table-cell");
		}

		private void AddSegmentStartAnnotation(Segment segment, string segmentId)
		{
			var annotationText = annotationTranscoder.Encode($"GARLETOR/{segmentId}/GARLETOR");
			// First() throws on an empty segment, so a segment with no children cannot be marked.
			var firstItem = segment.Children.First();
			if (firstItem is TextMarkup firstItemAsTextMarkup)
			{
				// A leading text item takes the start marker as a prefix, so no extra item is
				// added.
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
			var annotationText = annotationTranscoder.Encode($"GARLETOR/-/{segmentId}/GARLETOR");

			var lastItem = segment.Children.Last();
			if (lastItem is TextMarkup lastItemAsTextMarkup)
			{
				lastItemAsTextMarkup.Text += annotationText;
			}
			else
			{
				var annotationMarkup = new TextMarkup(annotationText);
				// Inserting at Children.Count appends the end marker after the last item.
				segment.Insert(segment.Children.Count, annotationMarkup);
			}
		}	
	}
}
