using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview
{
    /// <summary>
    /// Annotates content so that the preview has something to refer to when citing segments which are being edited.
    /// </summary>
    internal class XmlPreviewSimpleBilingualSegmentAnnotator : AbstractBilingualSegmentAnnotator
    {
        /// <summary>
        /// Joins the paragraph unit id and the segment id. For example, paragraph "p1" and segment
        /// "3" give "p1DELIMITER3".
        /// </summary>
        private const string IdCombinationFormat = "{0}DELIMITER{1}";

        private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

        /// <summary>
        /// Annotates a segment with start and end markers which can then be used to relate the actual content
        /// in the preview file to the segments.
        /// </summary>
        /// <param name="segment"></param>
        /// <param name="paragraphUnitId"></param>
        protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
        {
            // The start and end markers carry the same reference so the preview can pair them. The
            // end marker differs only by a "/-/" before the reference.
            string segmentReference = string.Format(IdCombinationFormat, paragraphUnitId, segment.Properties.Id.Id);

            // Add a placeholderlookalike at the start of the segment:
            AddSegmentStartAnnotation(segment, segmentReference);

            // Add a placeholdelookalike at the end of the segment:
            AddSegmentEndAnnotation(segment, segmentReference);
        }

        private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
        {
            // The marker goes into the text of the first item when that item is text, so no new
            // item is added before existing content. Otherwise a new text item is inserted at
            // index 0. An empty segment also gets a new item.
            string placeHolderLookAlikeForSegmentStart = _annotationTranscoder.Encode($"GARLETOR/{segmentReference}/GARLETOR");

            var firstMarkupDataEntry = segment.FirstOrDefault() as IText;
            if (firstMarkupDataEntry != null)
            {
                firstMarkupDataEntry.Properties.Text = placeHolderLookAlikeForSegmentStart + firstMarkupDataEntry.Properties.Text;
            }
            else
            {
                IText newText = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(placeHolderLookAlikeForSegmentStart));
                segment.Insert(0, newText);
            }
        }

        private void AddSegmentEndAnnotation(ISegment segment, string segmentReference)
        {
            // This mirrors the start marker: it is appended to the last text item, or added as a
            // new last item. Running it after the start marker means a segment with only one text
            // item carries both markers in that item.
            string placeHolderLookAlikeForSegmentEnd = _annotationTranscoder.Encode($"GARLETOR/-/{segmentReference}/GARLETOR");

            var lastMarkupDataEntry = segment.LastOrDefault() as IText;
            if (lastMarkupDataEntry != null)
            {
                lastMarkupDataEntry.Properties.Text = lastMarkupDataEntry.Properties.Text + placeHolderLookAlikeForSegmentEnd;
            }
            else
            {
                IText newText = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(placeHolderLookAlikeForSegmentEnd));
                segment.Add(newText);
            }
        }
    }
}
