/*
 * Marks each segment with encoded text carrying its id, so the id survives rendering and
 * BcmSegmentIdExtractor can find it and strip it again. The start marker is prepended to a leading
 * text child, or else inserted as new text markup at position 0. The end marker, which adds "-/"
 * before the id, is appended the same way at the end.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Visio.Preview
{
    public class VisioBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
    {
        private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

        protected override void AnnotateSegment(Segment segment, string segmentId)
        {
            AddSegmentStartAnnotation(segment, segmentId);
            AddSegmentEndAnnotation(segment, segmentId);
        }

        private void AddSegmentStartAnnotation(Segment segment, string segmentId)
        {
            var value = _annotationTranscoder.Encode($"GARLETOR/{segmentId}/GARLETOR");

            // First throws on a segment with no children, so each segment must hold at least one
            // child.
            var textUnit = segment.Children.First();
            if (textUnit is TextMarkup textMarkup)
            {
                textMarkup.Text = value + textMarkup.Text;
            }
            else
            {
                var innerText = new TextMarkup(value);
                segment.Insert(0, innerText);
            }
        }

        private void AddSegmentEndAnnotation(Segment segment, string segmentId)
        {
            var endValue = _annotationTranscoder.Encode($"GARLETOR/-/{segmentId}/GARLETOR");

            var textUnit = segment.Children.Last();
            if (textUnit is TextMarkup textMarkup)
            {
                textMarkup.Text += endValue;
            }
            else
            {
                var innerText = new TextMarkup(endValue);
                // Inserting at the current count appends after the last child. If the start step
                // inserted a new text markup before a non-text child, Last still returns that
                // original child, so the end marker lands after it.
                segment.Insert(segment.Children.Count, innerText);
            }
        }
    }
}
