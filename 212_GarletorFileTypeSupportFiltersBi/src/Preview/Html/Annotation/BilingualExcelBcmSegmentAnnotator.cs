/*
 * Marks each non-empty target segment of a BCM paragraph with start and end markers. For segment
 * id 7, the text GARLETOR/7/GARLETOR is encoded by ExcelAnnotationTranscoder and prepended to the
 * first text child. Likewise, GARLETOR/-/7/GARLETOR is encoded and appended to the last text
 * child. When that first or last child is not text, the marker is inserted as its own TextMarkup
 * instead. CanAnnotateParagraphUnit gathers the target paragraph's text with the shared visitor
 * and refuses paragraphs whose text CellProcessingHelpers.IsNumberContent accepts.
 */
using System;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Excel.Html.Annotation;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Preview.Html.Annotation
{
    public class BilingualExcelBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
    {
        private readonly ExcelAnnotationTranscoder _annotationTranscoder = new ExcelAnnotationTranscoder();
        /// <summary>
        /// Reused for every paragraph; CanAnnotateParagraphUnit clears it after reading so text
        /// does not carry over to the next paragraph.
        /// </summary>
        private readonly BcmElementVisitorService _bcmElementVisitor = new BcmElementVisitorService();

        protected override void AnnotateSegmentPair(SegmentPair segmentPair)
        {
            // Empty targets are skipped, which also keeps First and Last in the marker helpers
            // from throwing on an empty child list.
            if (segmentPair.Target.Children.Count == 0)
            {
                return;
            }

            // Only the target side is marked, keyed by the target segment's own id.
            AnnotateSegment(segmentPair.Target, segmentPair.Target.Id);
        }

        protected override void AnnotateSegment(Segment segment, string segmentId)
        {
            AddSegmentStartAnnotation(segment, segmentId);
            AddSegmentEndAnnotation(segment, segmentId);
        }

        protected override bool CanAnnotateParagraphUnit(ParagraphUnit paragraphUnit, FileSkeleton fileSkeleton)
        {
            foreach (var markupData in paragraphUnit.Target)
            {
                markupData.AcceptVisitor(_bcmElementVisitor);
            }

            var text = _bcmElementVisitor.Text;
            _bcmElementVisitor.ClearText();

            return !CellProcessingHelpers.IsNumberContent(text);
        }

        private void AddSegmentStartAnnotation(Segment segment, string segmentId)
        {
            var beginAnnotation = _annotationTranscoder.Encode(string.Format(System.Globalization.CultureInfo.InvariantCulture, "GARLETOR/{0}/GARLETOR", segmentId));
            var firstItem = segment.Children.First() as TextMarkup;
            if (firstItem != null)
            {
                // Append beginning to existing text
                firstItem.Text = beginAnnotation + firstItem.Text;
            }
            else
            {
                // Insert annotation as child item
                var textMarkup = new TextMarkup(beginAnnotation);
                segment.Insert(0, textMarkup);
            }
        }
        private void AddSegmentEndAnnotation(Segment segment, string segmentId)
        {
            var endAnnotation = _annotationTranscoder.Encode(string.Format(System.Globalization.CultureInfo.InvariantCulture, "GARLETOR/-/{0}/GARLETOR", segmentId));
            var lastItem = segment.Children.Last() as TextMarkup;
            if (lastItem != null)
            {
                // Append ending to existing text
                lastItem.Text += endAnnotation;
            }
            else
            {
                // Insert annotation as child item
                var textMarkup = new TextMarkup(endAnnotation);
                // Inserting at Children.Count places the marker after every existing child.
                segment.Insert(segment.Children.Count, textMarkup);
            }
        }
    }
}
