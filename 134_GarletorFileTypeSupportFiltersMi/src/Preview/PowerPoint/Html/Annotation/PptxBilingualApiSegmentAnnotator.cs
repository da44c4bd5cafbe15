/*
 * Marks where each segment of a bilingual segment starts and ends by adding encoded marker text
 * built from the paragraph unit id and segment id. The marker is merged into the first or last
 * text item when there is one, and otherwise added as a new text item. A further start marker is
 * then placed after each content-control or field placeholder anywhere inside the segment. The
 * three steps run in a fixed order from AnnotateSegment, and each one changes the segment in
 * place.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.Html.Annotation
{
    class PptxBilingualApiSegmentAnnotator : AbstractBilingualSegmentAnnotator
    {
        private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();
        protected override void AnnotateSegment(ISegment segment, string paragraphUnitId)
        {
            // Joins the two ids with the literal text DELIMITER; for example, paragraph unit "p1"
            // and segment id "3" give "p1DELIMITER3".
            var segmentReference = $"{paragraphUnitId}DELIMITER{segment.Properties.Id.Id}";

            AddSegmentStartAnnotation(segment, segmentReference);
            AddSegmentEndAnnotation(segment, segmentReference);
            // Runs last, after both outer markers exist. The extra start markers go inside the
            // segment, so they do not change what First and Last return above.
            AddExtraSegmentAnnotationAfterPlaceholders(segment, segmentReference);
        }

        private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
        {
            string markStart = _annotationTranscoder.Encode($"GARLETOR/{segmentReference}/GARLETOR");
            var firstChildElement = segment.First();
            if (firstChildElement is IText firstChildTextElement)
            {
                // Prepending to existing text keeps the segment's item count and order unchanged;
                // a separate marker item is only created when the first child is not text.
                firstChildTextElement.Properties.Text = markStart + firstChildTextElement.Properties.Text;
            }
            else
            {
                var segmentMarker = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(markStart));
                segment.Insert(0, segmentMarker);
            }
        }

        private void AddSegmentEndAnnotation(ISegment segment, string segmentReference)
        {
            // The end marker differs from the start marker only by the "-/" after the first
            // GARLETOR, which is what tells the two apart.
            string markEnd = _annotationTranscoder.Encode($"GARLETOR/-/{segmentReference}/GARLETOR");
            var lastChildElement = segment.Last();
            if (lastChildElement is IText lastChildTextElement)
            {
                lastChildTextElement.Properties.Text += markEnd;
            }
            else
            {
                var segmentMarker = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(markEnd));
                segment.Add(segmentMarker);
            }
        }

        /// <summary>
        /// The annotation put at the beginning of the segments is not sufficient since some placeholders are implemented as 
        /// field tags invisible to the diasgnotic interim bcm. To make the placeholders consistent with others, we want to add
        /// further annotations that opens the segment at after field tags.
        /// </summary>
        /// <param name="segment"></param>
        /// <param name="segmentReference"></param>
        private void AddExtraSegmentAnnotationAfterPlaceholders(ISegment segment, string segmentReference)
        {
            string markStart = _annotationTranscoder.Encode($"GARLETOR/{segmentReference}/GARLETOR");
            // ToList takes a snapshot first, so inserting marker items into the parents below does
            // not disturb the enumeration of AllSubItems.
            var placeholders = segment
                .AllSubItems
                .OfType<IPlaceholderTag>()
                .Where(pl =>
                    pl.Properties.TagContent.StartsWith("<contentcontrol")
                    || pl.Properties.TagContent.StartsWith("<emptyContentControl")
                    || pl.Properties.TagContent.StartsWith("<field"))
                .ToList();

            foreach (var placeholder in placeholders)
            {
                // Targets the slot right after the placeholder. For example, a placeholder at
                // index 2 of a parent with 3 children gives 3, which is not below Count, so the
                // marker is appended with Add instead.
                var index = placeholder.IndexInParent + 1;
                if (index < placeholder.Parent.Count)
                {
                    placeholder.Parent.Insert(index, ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(markStart)));
                }
                else
                {
                    placeholder.Parent.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(markStart)));
                }
            }
        }
    }
}
