/*
 * Wraps each segment of a spreadsheet paragraph unit in encoded start and end marker text so the
 * segment can be found again in the rendered preview. CanAnnotateParagraphUnit decides which
 * paragraph units get markers. AnnotateSegment then adds the start marker before the end marker,
 * both built from the same segment id and encoded by one shared transcoder.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html.Annotation
{
    using Garletor.Core.Bcm.BcmModel;
    using Garletor.Core.Bcm.BcmModel.Skeleton;
    using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
    using System.Linq;

    public class XlsxBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
    {
        /// <summary>
        /// A single transcoder per annotator encodes both the start and end markers, so the two are
        /// encoded the same way.
        /// </summary>
        private readonly XlsxAnnotationTranscoder _annotationTranscoder = new XlsxAnnotationTranscoder();

        protected override void AnnotateSegment(Segment segment, string segmentId)
        {
            AddSegmentStartAnnotation(segment, segmentId);
            AddSegmentEndAnnotation(segment, segmentId);
        }

        protected override bool CanAnnotateParagraphUnit(ParagraphUnit paragraphUnit, FileSkeleton fileSkeleton)
        {
            // Collects the skeleton contexts this paragraph unit refers to, either as its
            // structure context or through its context list. A null context list adds none.
            var contexts = fileSkeleton.ContextDefinitions.Where(context =>
                paragraphUnit.StructureContextId == context.Id || (paragraphUnit.ContextList?.Contains(context.Id) ?? false)).ToList();
            // Only units with CellDataType metadata of "s" or "inlineStr", or with a comment
            // context, are annotated. Any other unit returns false.
            var runOverInlineString = contexts.SelectMany(context => context.Metadata).Any(meta => meta.Key == "CellDataType" && meta.Value is "s" or "inlineStr");
            var hasComment = contexts.Any(c => c.TypeId == "garletor:comment");
            return runOverInlineString || hasComment;
        }

        private void AddSegmentStartAnnotation(Segment segment, string segmentId)
        {
            // For segment id "12" the text before encoding is GARLETOR/12/GARLETOR. The segment
            // must have at least one child, otherwise First throws.
            var startOfSegment = _annotationTranscoder.Encode($"GARLETOR/{segmentId}/GARLETOR");
            var firstChild = segment.Children.First();

            if (firstChild is TextMarkup textMarkup)
            {
                textMarkup.Text = $"{startOfSegment}{textMarkup.Text}";
            }
            else
            {
                var newText = new TextMarkup(startOfSegment);
                segment.Insert(0, newText);
            }
        }

        private void AddSegmentEndAnnotation(Segment segment, string segmentId)
        {
            var endOfSegment = _annotationTranscoder.Encode($"GARLETOR/-/{segmentId}/GARLETOR");
            var lastChild = segment.Children.Last();

            if (lastChild is TextMarkup textMarkup)
            {
                textMarkup.Text = $"{textMarkup.Text}{endOfSegment}";
            }
            else
            {
                var newText = new TextMarkup(endOfSegment);
                segment.Insert(segment.Children.Count, newText);
            }
        }
    }
}
