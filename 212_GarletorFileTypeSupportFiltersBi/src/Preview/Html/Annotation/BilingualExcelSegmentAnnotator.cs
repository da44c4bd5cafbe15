/*
 * Bilingual API counterpart of the BCM annotator, applied to each paragraph unit in three steps.
 * First it runs the base RemoveDeletedRevisions and RemoveFeedbackComments helpers on every target
 * segment. Then, unless the target text counts as number content, it wraps each non-empty segment
 * in encoded start and end markers built from the paragraph unit id and segment id. Finally it
 * forwards the paragraph unit to Output.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Services;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Excel.Html.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Preview.Html.Annotation
{
    public class BilingualExcelSegmentAnnotator : AbstractBilingualSegmentAnnotator
    {
        private readonly ExcelAnnotationTranscoder _annotationTranscoder = new ExcelAnnotationTranscoder();
        private readonly MarkupDataElementVisitorService _markupDataVisitor = new MarkupDataElementVisitorService();

        /// <summary>
        /// For paragraph unit id pu1 and segment id 3 this gives pu1DELIMITER3, so the start marker
        /// text is GARLETOR/pu1DELIMITER3/GARLETOR before encoding.
        /// </summary>
        private const string IdCombinationFormat = "{0}DELIMITER{1}";

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            foreach (var markupData in paragraphUnit.Target.AllSubItems)
            {
                var segment = markupData as ISegment;
                if (segment != null)
                {
                    // This pass covers every segment, including those in paragraphs later left
                    // unannotated. It runs before the number check, so that check reads the
                    // content left after these helpers.
                    RemoveDeletedRevisions(segment);
                    RemoveFeedbackComments(segment);
                }
            }

            if (CanAnnotateParagraphUnit(paragraphUnit))
            {
                foreach (var markupData in paragraphUnit.Target.AllSubItems)
                {
                    var segment = markupData as ISegment;

                    // Empty segments are skipped, so First and Last in the marker helpers always
                    // find an item.
                    if (segment == null || segment.Count <= 0)
                    {
                        continue;
                    }

                    var paragraphUnitId = paragraphUnit.Properties.ParagraphUnitId.Id;
                    AnnotateSegment(segment, paragraphUnitId);
                }
            }

            // With no Output set, the paragraph unit is processed but not passed further down the
            // chain.
            if (Output != null)
            {
                Output.ProcessParagraphUnit(paragraphUnit);
            }
        }

        protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
        {
            var combinedId = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                           IdCombinationFormat, paragraphUnitId, segment.Properties.Id.Id);

            AddSegmentStartAnnotation(segment, combinedId);
            AddSegmentEndAnnotation(segment, combinedId);
        }

        protected override bool CanAnnotateParagraphUnit(IParagraphUnit paragraphUnit)
        {
            foreach (var markupData in paragraphUnit.Target)
            {
                markupData.AcceptVisitor(_markupDataVisitor);
            }

            var text = _markupDataVisitor.Text;
            // The visitor is a shared field, so its text is cleared after each read to keep
            // paragraphs from mixing.
            _markupDataVisitor.ClearText();

            return !CellProcessingHelpers.IsNumberContent(text);
        }

        private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
        {
            var startingAnnotation = _annotationTranscoder.Encode(string.Format(System.Globalization.CultureInfo.InvariantCulture, "GARLETOR/{0}/GARLETOR", segmentReference));
            var firstItem = segment.First() as IText;
            if (firstItem != null)
            {
                // Append beginning to existing text
                firstItem.Properties.Text = startingAnnotation + firstItem.Properties.Text;
            }
            else
            {
                // Insert annotation as child item
                var textMarkup = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(startingAnnotation));
                // When the first child is not an IText, the marker becomes a new text item at
                // index 0 instead of being merged.
                segment.Insert(0, textMarkup);
            }
        }

        private void AddSegmentEndAnnotation(ISegment segment, string segmentReference)
        {
            var endingAnnotation = _annotationTranscoder.Encode(string.Format(System.Globalization.CultureInfo.CurrentCulture, "GARLETOR/-/{0}/GARLETOR", segmentReference));
            var lastItem = segment.Last() as IText;
            if (lastItem != null)
            {
                // Append ending to existing text
                lastItem.Properties.Text += endingAnnotation;
            }
            else
            {
                // Insert annotation as child item
                var textMarkup = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(endingAnnotation));
                // Add places the end marker after every existing child.
                segment.Add(textMarkup);
            }
        }
    }
}
