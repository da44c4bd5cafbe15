/*
 * Gathers the feedback (TQA) containers that sit in the target segments of one paragraph unit by
 * walking the markup tree as a visitor. Collect hands each target segment to VisitSegment, which
 * records the segment number for the duration of the walk; container visits recurse through
 * VisitChildren, while structure tags, placeholders and text end the descent. Feedback containers
 * are appended to FeedbackContainers in document order, with a parent ahead of any feedback nested
 * in it.
 */
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Garletor.Core.Bcm.BcmModel.Common;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    public class TqaCollector : BcmVisitor
    {
        private readonly ParagraphUnit _paragraphUnit;

        /// <summary>
        /// Non-empty only while a segment's children are being walked; VisitFeedbackContainer uses
        /// it to skip feedback found outside a segment or in a segment whose number is empty.
        /// </summary>
        private string _currentSegmentNumber;

        /// <summary>
        ///     Feedback containers found.
        /// </summary>
        public List<FeedbackContainer> FeedbackContainers { get; } = new List<FeedbackContainer>();

        public TqaCollector(ParagraphUnit paragraphUnit)
        {
            _paragraphUnit = paragraphUnit;
        }

        /// <summary>
        ///     Collect the Feedback containers in the <see cref="_paragraphUnit" />
        /// </summary>
         public void Collect()
        {
            // The list is never cleared, so a second Collect call appends every container again;
            // source segments are never visited.
            foreach (var segmentPair in _paragraphUnit.SegmentPairs)
            {
                var target = segmentPair.Target;
                VisitSegment(target);
            }
        }

        public void VisitChildren(MarkupDataContainer container)
        {
            foreach (var item in container.Children)
            {
                item.AcceptVisitor(this);
            }
        }

        public override void VisitStructure(StructureTag structureTag)
        {
        }

        public override void VisitTagPair(TagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public override void VisitPlaceholderTag(PlaceholderTag tag)
        {
        }

        public override void VisitText(TextMarkup text)
        {
        }

        public override void VisitSegment(Segment segment)
        {
            _currentSegmentNumber = segment.SegmentNumber;
            VisitChildren(segment);
            // Reset to empty rather than null; the IsNullOrEmpty check below treats both as being
            // outside a segment.
            _currentSegmentNumber = string.Empty;
        }

        public override void VisitCommentContainer(CommentContainer commentContainer)
        {
            VisitChildren(commentContainer);
        }

        public override void VisitLockedContentContainer(LockedContentContainer lockedContentContainer)
        {
            VisitChildren(lockedContentContainer);
        }

        public override void VisitRevisionContainer(RevisionContainer revisionContainer)
        {
            VisitChildren(revisionContainer);
        }

        public override void VisitFeedbackContainer(FeedbackContainer feedbackContainer)
        {
            if (!string.IsNullOrEmpty(_currentSegmentNumber))
            {
                AddFeedbackContainer(feedbackContainer);
            }
            // Children are walked after the container is added, so nested feedback follows its
            // parent in the list.
            VisitChildren(feedbackContainer);
        }

        private void AddFeedbackContainer(FeedbackContainer feedbackContainer)
        {
            FeedbackContainers.Add(feedbackContainer);
        }

        public override void VisitParagraph(Paragraph paragraph)
        {
            VisitChildren(paragraph);
        }

        public override void VisitTerminologyContainer(TerminologyAnnotationContainer terminologyAnnotation)
        {
            VisitChildren(terminologyAnnotation);
        }
    }
}
