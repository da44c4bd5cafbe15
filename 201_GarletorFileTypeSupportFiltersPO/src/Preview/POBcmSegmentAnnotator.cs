/*
 * Wraps every source and target segment of a pair in encoded start and end markers that carry an
 * id, so the preview output can be traced back to segments. Start markers go before the first
 * child and end markers after the last. Each marker is merged into the adjacent text markup when
 * there is one; otherwise a new text markup is inserted.
 */
using System.Globalization;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.PO.Preview
{
    public class POBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
    {
        private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

        protected override void AnnotateSegmentPair(SegmentPair segmentPair)
        {
            // The source is tagged with the target's id too, so both sides of a pair share one
            // marker id.
            AnnotateSegment(segmentPair.Source, segmentPair.Target.Id);
            AnnotateSegment(segmentPair.Target, segmentPair.Target.Id);
        }

        protected override void AnnotateSegment(Segment segment, string segmentId)
        {
            // Start must run first: in an empty segment it inserts a text markup, and the end step
            // then appends to that same markup, leaving one child that holds both markers.
            AddSegmentStartAnnotation(segment, segmentId);
            AddSegmentEndAnnotation(segment, segmentId);
        }

        private void AddSegmentStartAnnotation(Segment segment, string segmentId)
        {
            // The start marker has the form GARLETOR/{id}/GARLETOR; the end marker adds "/-/" so
            // the two can be told apart once decoded.
            var encodedAnnotation = _annotationTranscoder.Encode(string.Format(CultureInfo.InvariantCulture, "GARLETOR/{0}/GARLETOR", segmentId));

            // Prepending keeps the child count unchanged; a first child that is not text gets a
            // new text markup placed in front of it.
            if (segment.Children.Count > 0)
            {
                var textMarkup = segment.Children.First() as TextMarkup;
                if (textMarkup != null)
                {
                    textMarkup.Text = encodedAnnotation + textMarkup.Text;
                    return;
                }
            }
            var markup = new TextMarkup(encodedAnnotation);
            segment.Insert(0, markup);
        }

        private void AddSegmentEndAnnotation(Segment segment, string segmentId)
        {
            var encodedAnnotation = _annotationTranscoder.Encode(string.Format(CultureInfo.InvariantCulture, "GARLETOR/-/{0}/GARLETOR", segmentId));

            // Last() needs at least one child, which the earlier start step guarantees.
            var lastChild = segment.Children.Last() as TextMarkup;
            if (lastChild != null)
            {
                lastChild.Text = lastChild.Text + encodedAnnotation;
                return;
            }

            var markup = new TextMarkup(encodedAnnotation);
            segment.Insert(segment.Children.Count, markup);
        }
    }
}
