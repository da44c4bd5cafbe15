/*
 * Marks the start and end of every segment in a BCM document with encoded text markers for the
 * preview. Annotate walks all files, paragraph units and segment pairs twice. The first pass
 * strips deleted revisions and feedback wrappers from each target, and the second wraps the
 * source, and any non-empty target, in markers carrying the target segment's Id. End markers put
 * -/ before the Id, which is how AnnotationToSigConverter tells them from start markers.
 */
using System;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Extensions;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;

namespace Garletor.FileTypeSupport.Filters.Yaml.Preview.Annotation
{
    public class YamlBcmSegmentAnnotator
    {
        private readonly AnnotationTranscoder _annotationTranscoder = new AnnotationTranscoder();
        /// <summary>
        /// Set by Annotate and modified in place; it keeps pointing at the last annotated document.
        /// </summary>
        public Document Document { get; private set; }

        public void Annotate(Document document)
        {
            Document = document;

            // All pairs are cleaned before any marker is added.
            ForEachSegment(PreProcessSegment);
            ForEachSegment(AnnotateSegment);
        }

        private void PreProcessSegment(SegmentPair segmentPair)
        {
            RemoveDeletedRevisions(segmentPair.Target);
            RemoveFeedbackComments(segmentPair.Target);
        }

        private void AnnotateSegment(SegmentPair segmentPair)
        {
            // The source is always marked with the target's Id, so both sides of a pair share one
            // marker id; a target without children is left unmarked.
            AnnotateSegment(segmentPair.Source, segmentPair.Target.Id);
            if (segmentPair.Target.Children.Count > 0)
            {
                AnnotateSegment(segmentPair.Target, segmentPair.Target.Id);
            }
        }

        private void AnnotateSegment(Segment segment, string segmentId)
        {
            AddSegmentStartAnnotation(segment, segmentId);
            AddSegmentEndAnnotation(segment, segmentId);
        }

        private void ForEachSegment(Action<SegmentPair> action)
        {
            foreach (File file in Document.Files)
            {
                foreach (ParagraphUnit paragraphUnit in file.ParagraphUnits)
                {
                    foreach (SegmentPair segmentPair in paragraphUnit.SegmentPairs)
                    {
                        action(segmentPair);
                    }
                }
            }
        }

        private void AddSegmentStartAnnotation(Segment segment, string segmentId)
        {
            string segmentReference = _annotationTranscoder.Encode($"GARLETOR/{segmentId}/GARLETOR");

            // First throws on a segment with no children, so the source must hold at least one
            // item. Leading text gets the marker prefixed; otherwise a new text item is inserted
            // at index 0.
            MarkupData firstChild = segment.Children.First();
            if (firstChild is TextMarkup textMarkup)
            {
                textMarkup.Text = segmentReference + textMarkup.Text;
            }
            else
            {
                var newTextMarkup = new TextMarkup(segmentReference);
                segment.Insert(0, newTextMarkup);
            }
        }

        private void AddSegmentEndAnnotation(Segment segment, string segmentId)
        {
            string segmentReference = _annotationTranscoder.Encode($"GARLETOR/-/{segmentId}/GARLETOR");

            // The end marker is appended to trailing text or added as a new last item.
            MarkupData lastChild = segment.Children.Last();
            if (lastChild is TextMarkup textMarkup)
            {
                textMarkup.Text += segmentReference;
            }
            else
            {
                var newTextMarkup = new TextMarkup(segmentReference);
                segment.Insert(segment.Children.Count, newTextMarkup);
            }
        }

        private void RemoveDeletedRevisions(Segment segment)
        {
            // ToList takes a snapshot so removing the matches does not change the sequence being
            // enumerated.
            var revisions = segment.AllSubItems.OfType<RevisionContainer>()
                .Where(revisionContainer => revisionContainer.RevisionType == RevisionType.Delete).ToList();
            foreach (RevisionContainer revision in revisions)
            {
                revision.RemoveFromParent();
            }
        }

        private void RemoveFeedbackComments(Segment segment)
        {
            var feedbacks = segment.AllSubItems.OfType<FeedbackContainer>().ToList();
            foreach (FeedbackContainer feedback in feedbacks)
            {
                // Non-comment feedback is unwrapped: its content moves into the parent at the
                // feedback's position before the empty wrapper is removed. Comment feedback is
                // removed together with its content.
                if (feedback.FeedbackType != FeedbackType.Comment)
                {
                    MarkupDataContainer parent = feedback.Parent;
                    int indexInParent = feedback.IndexInParent;
                    feedback.MoveToContainer(parent, 0, indexInParent, feedback.Count);
                }

                feedback.RemoveFromParent();
            }
        }
    }
}
