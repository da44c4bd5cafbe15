using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.Html.Annotation
{
    /// <summary>
    /// A segment annotator that adds encoded segment start and end markers to the segments of the BCM object-model.
    /// </summary>
    public class PptxBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
    {
        private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();
        /// <summary>
        /// Mirrors the bilingual API annotator, but works on the BCM model, where segmentId is used
        /// as given with no paragraph prefix.
        /// </summary>
        protected override void AnnotateSegment(Segment segment, string segmentId)
        {
            AddSegmentStartAnnotation(segment, segmentId);
            AddSegmentEndAnnotation(segment, segmentId);

            // The placeholders need the extra treatment afterwards
            AddExtraSegmentAnnotationAfterPlaceholders(segment, segmentId);
        }

        private void AddSegmentStartAnnotation(Segment segment, string segmentId)
        {
            string markStart = _annotationTranscoder.Encode($"GARLETOR/{segmentId}/GARLETOR");
            // First() and Last() throw if the segment has no children.
            MarkupData firstChildElement = segment.Children.First();

            if (firstChildElement is TextMarkup firstChildTextElement)
            {
                firstChildTextElement.Text = markStart + firstChildTextElement.Text;
            }
            else
            {
                var segmentMarker = new TextMarkup(markStart);
                segment.Insert(0, segmentMarker);
            }
        }

        private void AddSegmentEndAnnotation(Segment segment, string segmentId)
        {
            string markEnd = _annotationTranscoder.Encode($"GARLETOR/-/{segmentId}/GARLETOR");
            MarkupData lastChildElement = segment.Children.Last();
            if (lastChildElement is TextMarkup lastChildTextElement)
            {
                lastChildTextElement.Text += markEnd;
            }
            else
            {
                var segmentMarker = new TextMarkup(markEnd);
                // Inserting at Children.Count appends the marker as the final child.
                segment.Insert(segment.Children.Count, segmentMarker);
            }
        }

        /// <summary>
        /// The annotation put at the beginning of the segments is not sufficient since some placeholders are implemented as 
        /// field tags invisible to the diasgnotic interim bcm. To make the placeholders consistent with others, we want to add
        /// further annotations that opens the segment at after field tags.
        /// </summary>
        /// <param name="segment"></param>
        /// <param name="segmentId"></param>
        private void AddExtraSegmentAnnotationAfterPlaceholders(Segment segment, string segmentId)
        {
            string markStart = _annotationTranscoder.Encode($"GARLETOR/{segmentId}/GARLETOR");

            // ToList is needed so the parents can be modified while looping over the matched
            // placeholders.
            var placeholders = segment
                .AllSubItems
                .OfType<PlaceholderTag>()
                .Where(pl => 
                    pl.Definition.TagContent.StartsWith("<contentcontrol")
                    || pl.Definition.TagContent.StartsWith("<emptyContentControl")
                    || pl.Definition.TagContent.StartsWith("<field"))
                .ToList();

            foreach (var placeholder in placeholders)
            {
                var index = placeholder.IndexInParent + 1;
                if (index < placeholder.Parent.Count )
                {
                    placeholder.Parent.InsertAt(index, new TextMarkup(markStart));
                }
                else 
                {
                    placeholder.Parent.Add(new TextMarkup(markStart));
                }
            }
        }
    }
}
