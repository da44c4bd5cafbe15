/*
 * Marks each segment of a BCM model with encoded start and end markers so the rendered preview can
 * later be split back into segments. AnnotateSegment prepends the start marker to the first child
 * and appends the end marker to the last child. It then repeats the start marker after each
 * content-control or field placeholder. Markers merge into an existing TextMarkup where one is in
 * place, and become a new TextMarkup otherwise.
 */
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Extensions;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Odt.Annotation
{
    public class OdtBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
    {
        private readonly AnnotationTranscoder annotationTranscoder = new AnnotationTranscoder();

        protected override void AnnotateSegment(Segment segment, string segmentId)
        {
            // The start marker uses the form GARLETOR/id/GARLETOR and the end marker the form
            // GARLETOR/-/id/GARLETOR, so for id 5 the markers are "GARLETOR/5/GARLETOR" and
            // "GARLETOR/-/5/GARLETOR" before encoding.
            AddSegmentStartAnnotation(segment, segmentId);
            AddSegmentEndAnnotation(segment, segmentId);
            AddExtraSegmentAnnotationAfterPlaceholders(segment, segmentId);
        }

        private void AddSegmentStartAnnotation(Segment segment, string segmentId)
        {
            var annotation = annotationTranscoder.Encode(string.Format("GARLETOR/{0}/GARLETOR", segmentId));

            // Children.First throws on a segment with no children, so the segment must hold at
            // least one item; the same holds for Last below.
            var mdElem = segment.Children.First();
            var td = mdElem as TextMarkup;
            if (td != null)
            {
                td.Text = annotation + td.Text;
            }
            else
            {
                var textMarkup = new TextMarkup(annotation);
                segment.Insert(0, textMarkup);
            }
        }

        private void AddSegmentEndAnnotation(Segment segment, string segmentId)
        {
            var annotation = annotationTranscoder.Encode(string.Format("GARLETOR/-/{0}/GARLETOR", segmentId));

            var mdElem = segment.Children.Last();
            var td = mdElem as TextMarkup;
            if (td != null)
            {
                td.Text += annotation;
            }
            else
            {
                var textMarkup = new TextMarkup(annotation);
                segment.Insert(segment.Children.Count, textMarkup);
            }
        }

        private void AddExtraSegmentAnnotationAfterPlaceholders(Segment segment, string segmentId)
        {
            var annotation = annotationTranscoder.Encode(string.Format("GARLETOR/{0}/GARLETOR", segmentId));

            // ToList takes a snapshot of the matches before any insert, so adding TextMarkup to
            // parents cannot disturb the AllSubItems enumeration. The new markers are TextMarkup,
            // not placeholders, so they are never matched themselves.
            var placeholderList = segment.AllSubItems
                .OfType<PlaceholderTag>()
                .Where(pl => pl.Definition.TagContent.StartsWith("<contentcontrol") || pl.Definition.TagContent.StartsWith("<field")).ToList();

            foreach (var ph in placeholderList)
            {
                // A placeholder at index 2 in a parent of 5 items gets its marker inserted at 3.
                // In a parent of 3 items, 3 is past the end, so the marker is appended instead.
                var annotationIndex = ph.IndexInParent + 1;
                if (annotationIndex < ph.Parent.Count)
                {
                    ph.Parent.InsertAt(annotationIndex, new TextMarkup(annotation));
                }
                else
                {
                    ph.Parent.Add(new TextMarkup(annotation));
                }
            }
        }
    }
}
