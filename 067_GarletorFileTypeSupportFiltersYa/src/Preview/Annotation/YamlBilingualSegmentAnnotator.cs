/*
 * Adds encoded start and end markers to each non-empty segment of every paragraph unit passing
 * through this bilingual processor, for use in the preview. Each unit gets two passes over its
 * source and target items. The first strips deleted revisions and feedback wrappers. The second
 * adds markers whose reference joins the paragraph unit Id and the segment's own Properties.Id,
 * unlike YamlBcmSegmentAnnotator, which reuses the target Id for both sides.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Yaml.Preview.Annotation
{
    internal class YamlBilingualSegmentAnnotator : AbstractBilingualContentProcessor
    {
        private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            foreach (IAbstractMarkupData abstractMarkupData in paragraphUnit.Source.AllSubItems
                .Concat(paragraphUnit.Target.AllSubItems))
            {
                if (abstractMarkupData is ISegment segment)
                {
                    RemoveDeletedRevisions(segment);
                    RemoveFeedbackComments(segment);
                }
            }

            // A second enumeration is used so that every segment is cleaned before any marker is
            // inserted.
            foreach (IAbstractMarkupData abstractMarkupData in paragraphUnit.Source.AllSubItems
                .Concat(paragraphUnit.Target.AllSubItems))
            {
                // Empty segments are skipped, as there is no text to mark.
                if (abstractMarkupData is ISegment segment && segment.Count > 0)
                {
                    string paragraphReference = paragraphUnit.Properties.ParagraphUnitId.Id;
                    // Example: paragraph unit Id "pu1" and segment Id "3" give "pu1DELIMITER3",
                    // carried by both the start and the end marker.
                    string combinedSegmentReference = $"{paragraphReference}DELIMITER{segment.Properties.Id.Id}";
                    AddSegmentStartAnnotation(segment, combinedSegmentReference);
                    AddSegmentEndAnnotation(segment, combinedSegmentReference);
                }
            }

            // The base implementation receives the unit only after it has been cleaned and marked.
            base.ProcessParagraphUnit(paragraphUnit);
        }

        private void AddSegmentStartAnnotation(ISegment segment, string segmentReference)
        {
            var annotationString = _annotationTranscoder.Encode($"GARLETOR/{segmentReference}/GARLETOR");
            // First and Last are safe, as empty segments are skipped above.
            IAbstractMarkupData firstChild = segment.First();
            // The start marker is prefixed to leading text or inserted as a new first text item.
            if (firstChild is IText text)
            {
                text.Properties.Text = annotationString + text.Properties.Text;
            }
            else
            {
                IText newText = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotationString));
                segment.Insert(0, newText);
            }
        }

        private void AddSegmentEndAnnotation(ISegment segment, string segmentReference)
        {
            // The -/ before the reference marks this as an end marker for
            // AnnotationToSigConverter.
            var annotationString = _annotationTranscoder.Encode($"GARLETOR/-/{segmentReference}/GARLETOR");
            IAbstractMarkupData lastChild = segment.Last();
            if (lastChild is IText text)
            {
                text.Properties.Text += annotationString;
            }
            else
            {
                IText newText = ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(annotationString));
                segment.Add(newText);
            }
        }

        private void RemoveDeletedRevisions(ISegment segment)
        {
            // The matches are collected into a list before removal so the sub-item sequence is not
            // changed while it is being read.
            var revisions = segment.AllSubItems.OfType<IRevisionMarker>()
                .Where(marker => marker.Properties.RevisionType == RevisionType.Delete).ToList();
            foreach (IRevisionMarker revision in revisions)
            {
                revision.RemoveFromParent();
            }
        }

        private void RemoveFeedbackComments(ISegment segment)
        {
            var feedbacks = segment.AllSubItems.OfType<FeedbackMarker>().ToList();
            foreach (FeedbackMarker feedback in feedbacks)
            {
                // Only FeedbackComment markers are dropped with their content; other feedback is
                // unwrapped by moving its items into the parent at its own index, and the empty
                // marker is then removed.
                if (feedback.Properties.RevisionType != RevisionType.FeedbackComment)
                {
                    IAbstractMarkupDataContainer parent = feedback.Parent;
                    int indexInParent = feedback.IndexInParent;
                    feedback.MoveAllItemsTo(parent, indexInParent);
                }

                feedback.RemoveFromParent();
            }
        }
    }
}
