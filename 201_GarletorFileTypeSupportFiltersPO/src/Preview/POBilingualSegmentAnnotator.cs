/*
 * Prepares bilingual paragraph units for preview. It first strips deleted revisions and feedback
 * markers from every source and target segment. Then, if CanAnnotateParagraphUnit allows it, it
 * wraps each segment in encoded start and end markers whose id joins the paragraph unit id and the
 * segment id. Finally it passes the unit to the base processor. Markers merge into neighbouring
 * text items, or are added as new text items.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.PO.Preview
{
    public class POBilingualSegmentAnnotator : AbstractBilingualContentProcessor
    {
        /// <summary>
        /// For example, unit id "u1" and segment id "3" give "u1DELIMITER3".
        /// </summary>
        private const string IdCombinationFormat = "{0}DELIMITER{1}";

        private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // The cleanup pass finishes before any marker is placed, so markers sit against the
            // segment's final first and last children.
            foreach (var child in paragraphUnit.Source.AllSubItems.Concat(paragraphUnit.Target.AllSubItems))
            {
                var segment = child as ISegment;
                if (segment != null)
                {
                    RemoveDeletedRevisions(segment);
                    RemoveFeedbackComments(segment);
                }
            }

            if (CanAnnotateParagraphUnit(paragraphUnit))
            {
                foreach (var child in paragraphUnit.Source.AllSubItems.Concat(paragraphUnit.Target.AllSubItems))
                {
                    var segment = child as ISegment;
                    if (segment != null)
                    {
                        string paragraphUnitId = paragraphUnit.Properties.ParagraphUnitId.Id;
                        AnnotateSegment(segment, paragraphUnitId);
                    }
                }
            }


            // The base call comes last, so later processors receive the cleaned and annotated
            // unit.
            base.ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// Override hook; by default every paragraph unit is annotated.
        /// </summary>
        protected virtual bool CanAnnotateParagraphUnit(IParagraphUnit paragraphUnit)
        {
            return true;
        }

        protected void AnnotateSegment(ISegment segment, string paragraphUnitId)
        {
            string combinationIdSegment = string.Format(CultureInfo.InvariantCulture, IdCombinationFormat, paragraphUnitId, segment.Properties.Id.Id);
            AddSegmentStartAnnotation(segment, combinationIdSegment);
            AddSegmentEndAnnotation(segment, combinationIdSegment);
        }

        private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
        {
            var encodedAnnotation =_annotationTranscoder.Encode(string.Format(CultureInfo.InvariantCulture, "GARLETOR/{0}/GARLETOR", segmentReference));

            // In an empty segment there is no first child, so a new text item goes at index 0. The
            // end step then finds it as the last child and appends to it.
            IAbstractMarkupData firstChild = segment.Count > 0 ? segment.First() : null;
            var text = firstChild as IText;
            if (text != null)
            {
                text.Properties.Text = encodedAnnotation + text.Properties.Text;
                return;
            }

            IText newText = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(encodedAnnotation));
            segment.Insert(0, newText);
        }

        private void AddSegmentEndAnnotation(ISegment segment, string segmentReference)
        {
            var encodedAnnotation = _annotationTranscoder.Encode(string.Format(CultureInfo.InvariantCulture, "GARLETOR/-/{0}/GARLETOR", segmentReference));

            // In a segment whose last child is a tag or other non-text item, a separate text item
            // is appended after it.
            IAbstractMarkupData lastChild = segment.Count > 0 ? segment.Last() : null;
            var text = lastChild as IText;
            if (text != null)
            {
                text.Properties.Text = text.Properties.Text + encodedAnnotation;
                return;
            }
            var newText = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(encodedAnnotation));
            segment.Add(newText);
        }

        private void RemoveDeletedRevisions(ISegment segment)
        {
            var revisionsMarkers = segment.AllSubItems.OfType<IRevisionMarker>();
            // The list is copied first because RemoveFromParent changes the tree being enumerated.
            // Each delete marker is removed whole, together with its content.
            foreach (var marker in revisionsMarkers.Where(marker => marker.Properties.RevisionType == RevisionType.Delete).ToList())
            {
                marker.RemoveFromParent();
            }
        }

        private void RemoveFeedbackComments(ISegment segment)
        {
            var feedbackMarkers = segment.AllSubItems.OfType<FeedbackMarker>().ToList();
            foreach (var marker in feedbackMarkers.ToList())
            {
                // For other feedback, the marker's content is moved into its parent at the
                // marker's position before the marker is removed, so only the wrapper disappears.
                // Added feedback is dropped together with its content.
                if (marker.Properties.RevisionType != RevisionType.FeedbackAdded)
                {
                    var parent = marker.Parent;
                    int index = marker.IndexInParent;
                    marker.MoveAllItemsTo(parent, index);
                }
                marker.RemoveFromParent();
            }
        }
    }
}
