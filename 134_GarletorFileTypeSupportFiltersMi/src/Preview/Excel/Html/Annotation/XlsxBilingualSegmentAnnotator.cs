/*
 * Adds encoded start and end markers to each segment of a bilingual spreadsheet paragraph unit, so
 * preview text can be traced back to its segment. Each marker carries a reference that joins the
 * paragraph unit id and the segment id. CanAnnotateParagraphUnit selects units by cell data type
 * or comment context, and AnnotateSegment inserts the start marker and then the end marker.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html.Annotation
{
    using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using System.Linq;

    internal class XlsxBilingualSegmentAnnotator : AbstractBilingualSegmentAnnotator
    {
        private readonly XlsxAnnotationTranscoder _annotationTranscoder = new XlsxAnnotationTranscoder();

        protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
        {          
            // For paragraph unit "pu1" and segment id "3" the reference is "pu1DELIMITER3", so a
            // single marker names both ids.
            var segmentReference = $"{paragraphUnitId}DELIMITER{segment.Properties.Id.Id}";

            AddSegmentStartAnnotation(segment, segmentReference);
            AddSegmentEndAnnotation(segment, segmentReference);
        }

        protected override bool CanAnnotateParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Returns true when any context has CellDataType metadata of "s" or "inlineStr", or
            // when any context is a comment. Other units get no markers.
            var runOverInlineString = paragraphUnit.Properties.Contexts.Contexts
                .SelectMany(context => context.MetaData)
                .Any(meta => meta.Key == "CellDataType" && meta.Value is "s" or "inlineStr");
            var hasComment = paragraphUnit.Properties.Contexts.Contexts.Any(c => c.ContextType == "garletor:comment");
            return runOverInlineString || hasComment;
        }

        private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
        {
            var startOfSegment = _annotationTranscoder.Encode($"GARLETOR/{segmentReference}/GARLETOR");
            var firstChild = segment.First();

            // When the first item is text, the marker is joined onto it and no extra item is
            // added. Otherwise a new text item is placed at index 0. An empty segment makes First
            // throw.
            if (firstChild is IText text)
            {
                text.Properties.Text = $"{startOfSegment}{text.Properties.Text}";
            }
            else
            {
                var newText = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(startOfSegment));
                segment.Insert(0, newText);
            }
        }

        private void AddSegmentEndAnnotation(ISegment segment, string segmentReference)
        {
            var endOfSegment = _annotationTranscoder.Encode(
                $"GARLETOR/-/{segmentReference}/GARLETOR");
            var lastChild = segment.Last();

            if (lastChild is IText text)
            {
                text.Properties.Text = $"{text.Properties.Text}{endOfSegment}";
            }
            else
            {
                var newText = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(endOfSegment));
                segment.Add(newText);
            }
        }
    }
}
